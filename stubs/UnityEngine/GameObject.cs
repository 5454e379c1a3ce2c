// Stand-in for the Unity engine's GameObject and components: objects that a host sets up, with the
// engine's lookups and messages. Not the engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		static readonly List<GameObject> all = new List<GameObject>();
		readonly List<Component> components = new List<Component>();

		public string name;

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			all.Add(this);
		}

		public bool activeSelf { get; private set; }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		// The active object of that name, the newest where several have it.
		public static GameObject Find(string name)
		{
			return all.FindLast(go => go.activeSelf && go.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Call(component, "Awake", null);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		// Calls the method of that name on every component, private ones too, as the engine
		// delivers its messages.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				Call(component, methodName, value);
			}
		}

		static void Call(Component component, string methodName, object value)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component
	{
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class SphereCollider : Component
	{
		public float radius = 0.5f;
	}
}
