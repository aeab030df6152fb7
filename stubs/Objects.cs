// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): only the members that the scripts and the host call. No scene rotates a parent, so
// rotations are kept local.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t)
		{
			// Only a GameObject can be destroyed in this stub: a component passed in fails the
			// cast, whereas Unity would remove just that component.
			Engine.Destroy((GameObject)obj, t);
		}

		// Resources.Load builds a fresh copy of a prefab on each load, so that copy is the instance.
		public static T Instantiate<T>(T original) where T : Object
		{
			// Returns the original itself, whereas Unity returns a new copy.
			return original;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal bool kept;
		bool active = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		internal void Remove()
		{
			destroyed = true;
			Engine.objects.Remove(this);
			transform.SetParent(null);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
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
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }
		public int childCount => children.Count;

		public Vector3 eulerAngles
		{
			get => localEulerAngles;
			set => localEulerAngles = value;
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// The local position is kept as it is, whereas Unity's SetParent by default changes it to
		/// keep the world position.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public void Translate(Vector3 translation)
		{
			Translate(translation, Space.Self);
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			if (relativeTo == Space.Self)
			{
				// Unity turns about z, then x, then y.
				Vector3 e = localEulerAngles * (float)(Math.PI / 180);
				Turn(ref translation.x, ref translation.y, e.z);
				Turn(ref translation.y, ref translation.z, e.x);
				Turn(ref translation.z, ref translation.x, e.y);
			}
			localPosition = localPosition + translation;
		}

		static void Turn(ref float a, ref float b, float angle)
		{
			float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
			(a, b) = (a * c - b * s, a * s + b * c);
		}
	}
}
