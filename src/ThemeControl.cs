/*
 * Each frame activates NatureTheme when the stored theme is exactly "1", the default, and
 * deactivates it for any other value set through SetTheme.
 */
using UnityEngine;

public class ThemeControl : MonoBehaviour {
	
	public GameObject NatureTheme;
	private string Theme="1";
	
	// Update is called once per frame
	void Update () {
		if (Theme.Equals("1"))
		{
			NatureTheme.SetActive(true);
		}
		else 
		{
			NatureTheme.SetActive(false);
		}
	}
	
	public void SetTheme(string stheme)
	{
		Theme=stheme;
	}
}
