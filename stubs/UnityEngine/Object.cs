// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and scripts.
// It draws nothing; Engine.cs calls the scripts in the engine's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		public HideFlags hideFlags { get; set; }
		internal bool destroyed, doomed;

		// A destroyed object converts to false, as in the engine.
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static Object Instantiate(Object original)
		{
			// A component passed as the original throws InvalidCastException here; Unity copies
			// the component's object and returns the copied component.
			return Engine.Copy((GameObject)original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = Engine.Copy((GameObject)original);
			// The rotation is ignored, unlike Unity.
			copy.transform.position = position;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			obj.doomed = true;
			Engine.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? ((Component)target).gameObject;
			Engine.Root(go).kept = true;
		}
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, asset;

		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform here; in Unity only UI objects do.
			transform = new RectTransform { gameObject = this };
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public T GetComponent<T>()
		{
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return new Component[] { transform }.Concat(components).OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// Used by the start as a scene file would: the new component gets no Awake until the scene wakes.
		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
				return transform;
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (asset || was == activeInHierarchy)
				return;
			if (value)
				Engine.Enable(this);
			else
				Engine.Disable(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// position and localPosition never update each other here, unlike Unity, where they are
		/// linked through the parent.
		/// </summary>
		public Vector3 position, localPosition, localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();
		Transform m_Parent;

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				m_Parent?.children.Remove(this);
				m_Parent = value;
				value?.children.Add(this);
			}
		}
	}

	public class RectTransform : Transform
	{
		public Rect rect;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Begin(this, null, routine);
		}

		public void StartCoroutine(string methodName)
		{
			Engine.Begin(this, methodName, (IEnumerator)Engine.Call(this, methodName, true));
		}

		public void StopCoroutine(string methodName)
		{
			foreach (var r in Engine.routines.Where(r => r.owner == this && r.name == methodName))
				r.done = true;
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Routine { owner = this, name = methodName, until = Engine.now + time });
		}
	}
}
