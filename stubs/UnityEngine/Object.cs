// Stand-in for Unity's UnityEngine (Unity is an engine that can't be had here and is not rebuilt):
// only the members that the scripts of src/ and the example host call, written from how they use
// them. It draws nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// The first component of that type on an active object, else null.
		/// </summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject gameObject in GameObject.all)
			{
				if (!gameObject.activeSelf) continue;
				foreach (Component component in gameObject.components)
				{
					if (type.IsInstanceOfType(component)) return component;
				}
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GUIText guiText => GetComponent<GUIText>();

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found) return found;
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			return all.Find(g => g.activeSelf && g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return all.FindAll(g => g.activeSelf && g.tag == tag).ToArray();
		}

		/// <summary>
		/// Calls the method of that name that takes one value on every component of this object,
		/// the value converted to its parameter type. No component with such a method is an error.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component component in components)
			{
				foreach (MethodInfo method in component.GetType().GetMethods(FrameLoop.Members))
				{
					ParameterInfo[] parameters = method.GetParameters();
					if (method.Name != methodName || parameters.Length != 1) continue;
					object argument = Convert.ChangeType(value, parameters[0].ParameterType, CultureInfo.InvariantCulture);
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, new[] { argument }, null);
					received = true;
					break;
				}
			}
			if (!received) throw new MissingMethodException(name, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => GetComponent<Renderer>();
		public Light light => GetComponent<Light>();
		public Camera camera => GetComponent<Camera>();
		public GUIText guiText => GetComponent<GUIText>();

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			FrameLoop.Invoke(this, methodName, time);
		}

		public void StartCoroutine(string methodName)
		{
			FrameLoop.StartCoroutine(this, methodName);
		}
	}
}
