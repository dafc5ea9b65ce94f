// Stand-in for the bird-flock asset's FlockController (outside code that can't be had here): it
// holds the number of birds the flock is to have, and draws nothing.
using UnityEngine;

public class FlockController : MonoBehaviour
{
	public int _childAmount;
}
