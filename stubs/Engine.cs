// Stand-in for the engine's object model (UnityEngine): objects, components, the transform
// hierarchy, behaviours with their messages, coroutines and the frame loop the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and the rotation argument is ignored; Unity's
			// Instantiate takes any Object and applies the rotation.
			GameObject copy = Engine.Clone((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			return copy;
		}

		/// <summary>Takes effect at the end of the frame, or t seconds on.</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			// Only a GameObject can be passed here, and a component fails the cast; Unity's
			// Destroy also removes a single component.
			Engine.timers.Add(((GameObject)obj, Engine.now + t));
		}

		internal Object Copy() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, destroyed, asset;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Sync(this);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Here the world position is only the parent's position plus the local offset; Unity
			// also applies the parents' rotation and scale.
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
	}

	public class Behaviour : Component
	{
		bool enabledSelf = true;
		internal bool awake, started, live;

		public bool enabled
		{
			get { return enabledSelf; }
			set { enabledSelf = value; Engine.Sync(gameObject); }
		}

		/// <summary>Calls the named message of the script, found on its class or a base class.</summary>
		internal void Send(string message)
		{
			for (Type t = GetType(); t != typeof(Behaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (c.Step()) Engine.coroutines.Add(c);
			return c;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wakeAt;
		internal int frame;

		/// <summary>Runs to the next yield; false once the routine has ended.</summary>
		internal bool Step()
		{
			if (!routine.MoveNext()) return false;
			frame = Engine.frameCount;
			// Only WaitForSeconds delays a routine here, and any other yielded value waits one
			// frame; in Unity, yielding a Coroutine waits until that coroutine ends.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			wakeAt = wait == null ? 0 : Engine.now + wait.seconds - 1e-6;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The host's side of the engine: scenes, frames and the simulated clock.</summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene;
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(GameObject obj, double at)> timers = new List<(GameObject, double)>();
		internal static double now;
		internal static int frameCount;
		internal static string levelToLoad;

		/// <summary>Unloads the scene and builds the named one through its registered builder.</summary>
		public static void Load(string name)
		{
			foreach (GameObject g in objects.ToArray()) Kill(g);
			coroutines.Clear();
			timers.Clear();
			scene = name;
			scenes[name]();
			Wake();
		}

		public static void Frame()
		{
			frameCount++;
			now += Time.deltaTime;
			Wake();
			// FixedUpdate runs exactly once per frame here; Unity runs it on its own fixed step,
			// zero or several times per frame.
			foreach (Behaviour b in Behaviours()) if (b.live) b.Send("FixedUpdate");
			foreach (Behaviour b in Behaviours()) if (b.live) b.Send("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.gameObject.destroyed) coroutines.Remove(c);
				else if (c.frame < frameCount && now >= c.wakeAt && !c.Step()) coroutines.Remove(c);
			}
			foreach (var t in timers.ToArray())
			{
				if (now >= t.at - 1e-6)
				{
					timers.Remove(t);
					Kill(t.obj);
				}
			}
			Input.acceleration = Vector3.zero;
			Input.key = KeyCode.None;
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				Load(name);
			}
		}

		public static void Run(float seconds)
		{
			for (double end = now + seconds - 1e-6; now < end; ) Frame();
		}

		/// <summary>Awake and OnEnable for what became live, then Start once for each.</summary>
		static void Wake()
		{
			foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToArray()) Sync(g);
			foreach (Behaviour b in Behaviours())
			{
				if (b.live && !b.started)
				{
					b.started = true;
					b.Send("Start");
				}
			}
		}

		static List<Behaviour> Behaviours()
		{
			return objects.ToArray().SelectMany(g => g.components.OfType<Behaviour>()).ToList();
		}

		internal static void Sync(GameObject g)
		{
			bool active = g.activeInHierarchy;
			foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
			{
				if (active && !b.awake)
				{
					b.awake = true;
					b.Send("Awake");
				}
				bool live = active && b.enabled;
				if (live != b.live)
				{
					b.live = live;
					b.Send(live ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in g.transform.children.ToArray()) Sync(child.gameObject);
		}

		static void Kill(GameObject g)
		{
			if (g.destroyed) return;
			g.destroyed = true;
			Sync(g);
			foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
			g.transform.parent = null;
			objects.Remove(g);
		}

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.activeSelf = original.activeSelf;
			Transform t = copy.transform, o = original.transform;
			t.localPosition = o.localPosition;
			t.localScale = o.localScale;
			t.eulerAngles = o.eulerAngles;
			t.parent = parent;
			foreach (Component c in original.components.Skip(1))
			{
				Component k = (Component)c.Copy();
				k.gameObject = copy;
				copy.components.Add(k);
				if (k is Behaviour b) b.awake = b.started = b.live = false;
			}
			foreach (Transform child in o.children) Clone(child.gameObject, t);
			return copy;
		}
	}
}
