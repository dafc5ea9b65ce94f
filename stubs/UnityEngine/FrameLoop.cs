// Stand-in for Unity's player loop (part of the UnityEngine stand-in, see Object.cs): the host
// calls it to run frames of the scene it has built.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each frame: Awake and then Start for the behaviours of active objects that have not had them,
	/// Update on active objects in creation order, then the due Invokes and the coroutines, which
	/// resume once a frame. Game time advances by Time.deltaTime a frame.
	/// </summary>
	public static class FrameLoop
	{
		public const int FramesPerSecond = 50;
		internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		private static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		private static readonly List<(MonoBehaviour behaviour, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();
		private static readonly List<(IEnumerator routine, int frame)> coroutines = new List<(IEnumerator, int)>();
		private static int frame;

		private static double Now => (double)frame / FramesPerSecond;

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
			{
				frame++;
				List<MonoBehaviour> live = new List<MonoBehaviour>();
				foreach (GameObject gameObject in GameObject.all)
				{
					if (!gameObject.activeSelf) continue;
					foreach (Component component in gameObject.components)
					{
						if (component is MonoBehaviour behaviour) live.Add(behaviour);
					}
				}
				foreach (MonoBehaviour behaviour in live)
				{
					if (awoken.Add(behaviour)) Call(behaviour, "Awake");
				}
				foreach (MonoBehaviour behaviour in live)
				{
					if (behaviour.enabled && started.Add(behaviour)) Call(behaviour, "Start");
				}
				foreach (MonoBehaviour behaviour in live)
				{
					if (behaviour.gameObject.activeSelf && behaviour.enabled && started.Contains(behaviour)) Call(behaviour, "Update");
				}
				foreach (var invoke in invokes.ToArray())
				{
					if (invoke.time > Now) continue;
					invokes.Remove(invoke);
					if (invoke.behaviour.gameObject.activeSelf) Call(invoke.behaviour, invoke.method);
				}
				foreach (var coroutine in coroutines.ToArray())
				{
					if (coroutine.frame < frame && !coroutine.routine.MoveNext()) coroutines.Remove(coroutine);
				}
			}
		}

		/// <summary>
		/// Forgets every object, Invoke and coroutine, so that a new scene can be built.
		/// </summary>
		public static void Clear()
		{
			GameObject.all.Clear();
			awoken.Clear();
			started.Clear();
			invokes.Clear();
			coroutines.Clear();
			frame = 0;
		}

		internal static void Invoke(MonoBehaviour behaviour, string method, float delay)
		{
			invokes.Add((behaviour, method, Now + delay));
		}

		internal static void StartCoroutine(MonoBehaviour behaviour, string method)
		{
			IEnumerator routine = (IEnumerator)Call(behaviour, method);
			if (routine.MoveNext()) coroutines.Add((routine, frame));
		}

		private static object Call(MonoBehaviour behaviour, string method)
		{
			MethodInfo found = behaviour.GetType().GetMethod(method, Members, null, Type.EmptyTypes, null);
			return found?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
