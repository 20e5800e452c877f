// Stand-in for the Unity engine's player loop, scenes and resources: it runs the scripts'
// Awake, OnEnable, Start and Update, coroutines and Invoke in fixed frames of Engine.Step seconds.
// Engine itself is the stand-in's handle for the start and the tests; the engine has no such class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 0.02f;
		public const int ScreenWidth = 1280, ScreenHeight = 720;
		public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator it;
			public object wait;
			public double until;
			public int frame;
			public bool done;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>(), invokes = new List<Routine>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		// Seeded, so that a run repeats.
		internal static System.Random random = new System.Random(1);
		internal static double now;
		static int frame;
		static bool loading;

		/// <summary>The live objects of the loaded scenes, hidden ones too.</summary>
		public static IEnumerable<GameObject> Objects
		{
			get { return objects.ToList(); }
		}

		/// <summary>
		/// A fresh player: no objects, scenes, resources, prefs, time or held keys, and every static
		/// field that holds an engine object cleared, as a new run of the player starts.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			doomed.Clear();
			scenes.Clear();
			assets.Clear();
			Held.Clear();
			PlayerPrefs.values.Clear();
			now = 0;
			frame = 0;
			random = new System.Random(1);
			foreach (var t in typeof(Engine).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
				foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsInitOnly && !f.IsLiteral && typeof(Object).IsAssignableFrom(f.FieldType))
						f.SetValue(null, null);
		}

		public static void AddScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>Makes the object an asset for Resources.Load: it leaves the scene and is never woken.</summary>
		public static void AddResource(string name, GameObject asset)
		{
			foreach (var o in Tree(asset))
			{
				objects.Remove(o);
				o.asset = true;
			}
			assets[name] = asset;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
				Frame();
		}

		public static void Frame()
		{
			frame++;
			now += Step;
			foreach (var b in Scripts())
				if (!b.started && Live(b))
				{
					b.started = true;
					Call(b, "Start", false);
				}
			foreach (var b in Scripts())
				if (Live(b))
					Call(b, "Update", false);
			foreach (var r in routines.ToList())
				if (!r.done && r.frame < frame && Ready(r))
					Next(r);
			routines.RemoveAll(r => r.done);
			foreach (var r in invokes.Where(r => r.until <= now + 1e-6).ToList())
			{
				invokes.Remove(r);
				if (r.owner)
					Call(r.owner, r.name, true);
			}
			foreach (var o in doomed.ToList())
				Kill(o);
			doomed.Clear();
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList();
		}

		// Checked at each call, since an earlier script of the frame may hide or destroy the object.
		static bool Live(MonoBehaviour b)
		{
			return b.gameObject.activeInHierarchy && !b.gameObject.doomed && !b.destroyed;
		}

		static bool Ready(Routine r)
		{
			if (r.wait is WaitForSeconds)
				return now >= r.until - 1e-6;
			var w = r.wait as WaitWhile;
			// Any other yielded value, an IEnumerator too, waits one frame here; Unity runs a
			// yielded IEnumerator as a nested coroutine and waits for it.
			return w == null || !w.predicate();
		}

		internal static void Begin(MonoBehaviour owner, string name, IEnumerator it)
		{
			var r = new Routine { owner = owner, name = name, it = it };
			routines.Add(r);
			Next(r);
		}

		static void Next(Routine r)
		{
			r.frame = frame;
			bool more;
			try
			{
				more = r.it.MoveNext();
			}
			catch
			{
				r.done = true;
				// The exception leaves Frame and skips the rest of that frame; Unity logs a
				// coroutine's exception and goes on.
				throw;
			}
			if (!more)
			{
				r.done = true;
				return;
			}
			r.wait = r.it.Current;
			if (r.wait is WaitForSeconds w)
				r.until = now + w.seconds;
		}

		/// <summary>Calls a script's method by name, whatever its access, as the engine sends messages.</summary>
		internal static object Call(MonoBehaviour b, string name, bool required)
		{
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m == null && required)
				throw new MissingMethodException(b.GetType().Name, name);
			return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			return new[] { root }.Concat(root.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
		}

		internal static GameObject Root(GameObject o)
		{
			return o.transform.parent == null ? o : Root(o.transform.parent.gameObject);
		}

		/// <summary>Awake (once) and OnEnable for every script that the object's activation shows.</summary>
		internal static void Enable(GameObject root)
		{
			if (loading)
				return;
			foreach (var o in Tree(root).Where(o => o.activeInHierarchy).ToList())
				foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
				{
					if (!b.awoken)
					{
						b.awoken = true;
						Call(b, "Awake", false);
					}
					Call(b, "OnEnable", false);
				}
		}

		internal static void Disable(GameObject root)
		{
			// No OnDisable is sent here, unlike Unity, which calls it on each script that goes
			// inactive.
			var hidden = Tree(root).SelectMany(o => o.components).ToList();
			foreach (var r in routines.Where(r => hidden.Contains(r.owner)))
				r.done = true;
		}

		static void Kill(Object obj)
		{
			// No OnDestroy is sent here, unlike Unity.
			obj.destroyed = true;
			var go = obj as GameObject;
			if (go == null)
				return;
			Disable(go);
			foreach (var o in Tree(go).ToList())
			{
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
				objects.Remove(o);
			}
			go.transform.parent = null;
		}

		internal static void Load(string name)
		{
			foreach (var o in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
				Kill(o);
			var before = objects.ToList();
			loading = true;
			try
			{
				scenes[name]();
			}
			finally
			{
				loading = false;
			}
			foreach (var o in objects.Except(before).Where(o => o.transform.parent == null).ToList())
				Enable(o);
		}

		/// <summary>
		/// Instantiate: copies the object with its children and components; a copied field that
		/// points into the copied hierarchy points at the copy.
		/// </summary>
		internal static GameObject Copy(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			var copy = Clone(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				for (var t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			if (copy.activeSelf)
				Enable(copy);
			return copy;
		}

		static GameObject Clone(GameObject o, Transform parent, Dictionary<Object, Object> map)
		{
			var c = new GameObject(o.name) { activeSelf = o.activeSelf };
			map[o] = c;
			map[o.transform] = c.transform;
			c.transform.parent = parent;
			c.transform.position = o.transform.position;
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localScale = o.transform.localScale;
			((RectTransform)c.transform).rect = ((RectTransform)o.transform).rect;
			foreach (var comp in o.components)
				map[comp] = c.AddComponent(comp.GetType());
			foreach (var child in o.transform.children)
				Clone(child.gameObject, c.transform, map);
			return c;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o && map.TryGetValue(o, out var copy))
				return copy;
			if (v is Array a)
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++)
					b.SetValue(Remap(a.GetValue(i), map), i);
				return b;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				var b = (IList)Activator.CreateInstance(v.GetType());
				foreach (var x in list)
					b.Add(Remap(x, map));
				return b;
			}
			return v;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitWhile
	{
		internal readonly Func<bool> predicate;

		public WaitWhile(Func<bool> predicate)
		{
			this.predicate = predicate;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed here; in Unity it is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.Step; } }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Engine.assets.TryGetValue(path, out var asset);
			return asset;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			// Loads at once, within the call; Unity completes the load in the next frame.
			Engine.Load(sceneName);
		}
	}
}

namespace UnityEngine.Events
{
}
