// Stand-in for the Unity engine's objects and components (not Unity itself): game objects with a
// name and components, found while they live; only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Removal happens at once here, whereas Unity defers destruction to the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			var component = obj as Component;
			if (component != null)
				component.gameObject.components.Remove(component);
			else if (obj is GameObject)
				GameObject.live.Remove((GameObject)obj);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (var gameObject in GameObject.live)
				foreach (var component in gameObject.components)
					if (type.IsInstanceOfType(component))
						return component;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			live.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			// Unlike Unity, this does not call Awake when the component is added.
			var component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (var component in components)
				if (component is T)
					return component as T;
			return null;
		}

		public static GameObject Find(string name)
		{
			return live.Find(g => g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Host.coroutines.Add(routine);
		}
	}

	public class Camera : MonoBehaviour
	{
		/// <summary>
		/// Any Camera qualifies here, while Unity's Camera.main also needs the MainCamera tag.
		/// </summary>
		public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class TextAsset : Object
	{
		public byte[] bytes;
	}

	// A blank texture: the stand-in draws nothing, so only its name is kept.
	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public int[] triangles;
		public Color[] colors;
	}
}
