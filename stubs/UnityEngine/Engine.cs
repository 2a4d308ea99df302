// A plain stand-in for the Unity engine, not the engine itself: objects, messages by name, frames,
// coroutines, Invoke, Destroy, scene loads and Instantiate, written from what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The stand-in's own members for the host: scene builders, frames, clicks and a fresh start.
	public static class Engine
	{
		public static string scene;
		public static float frame = 0.02f, time;
		public static List<GameObject> objects = new List<GameObject>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<(MonoBehaviour b, string m, float t)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(Object o, float t)> destroys = new List<(Object, float)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		internal static AsyncOperation loading;
		internal static GameObject drawing;
		internal static float angle;

		public static void Reset()
		{
			objects.Clear(); builders.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); touching.Clear();
			PlayerPrefs.ints.Clear(); Input.held.Clear(); Input.down.Clear();
			loading = null; scene = null; time = 0; Time.timeScale = 1;
		}

		public static void Scene(string name, Action build) => builders[name] = build;

		public static void Load(string name)
		{
			var kept = objects.Where(g => g.keep).Select(g => g.transform.root).ToList();
			foreach (var g in objects.ToList()) if (!g.aside && !kept.Contains(g.transform.root)) Kill(g);
			scene = name;
			builders[name]();
		}

		public static List<T> Live<T>() => objects.Where(g => g.live).SelectMany(g => g.comps.OfType<T>())
			.Where(c => !(c is Behaviour b) || b.enabled).ToList();

		public static void Press(GameObject g) => SendAll(g, "OnMouseDown");

		public static void Release(GameObject g)
		{
			SendAll(g, "OnMouseUp");
			SendAll(g, "OnMouseUpAsButton");
		}

		public static void Step()
		{
			time += Time.deltaTime;
			foreach (var b in Live<MonoBehaviour>()) if (!b.started) { b.started = true; Send(b, "Start"); }
			var now = new HashSet<(Collider2D, Collider2D)>();
			foreach (var r in Live<Rigidbody2D>())
			{
				var t = r.transform;
				// Velocity only moves the body here: no gravity and no collision with solid
				// colliders, where a Unity Rigidbody2D falls under gravity and is stopped by
				// colliders.
				t.position = Transform.Move(t.position, r.velocity, Time.deltaTime);
				t.angle += r.angularVelocity * Time.deltaTime;
				var a = r.GetComponent<Collider2D>();
				if (a) foreach (var c in Live<Collider2D>()) if (c.isTrigger && a.Overlaps(c))
				{
					now.Add((a, c));
					// Only OnTriggerEnter2D is sent, and only for a moving body's collider against
					// a trigger; Unity also sends OnTriggerStay2D and OnTriggerExit2D.
					if (!touching.Contains((a, c))) { SendAll(a.gameObject, "OnTriggerEnter2D", c); SendAll(c.gameObject, "OnTriggerEnter2D", a); }
				}
			}
			touching = now;
			foreach (var b in Live<MonoBehaviour>()) Send(b, "Update");
			foreach (var i in invokes.Where(i => Due(i.t)).ToList()) { invokes.Remove(i); if (i.b) Send(i.b, i.m); }
			foreach (var c in coroutines.ToList()) if (c.owner && c.owner.gameObject.live && c.Ready) c.Next();
			coroutines.RemoveAll(c => c.done || !c.owner);
			foreach (var b in Live<MonoBehaviour>()) Send(b, "LateUpdate");
			foreach (var b in Live<MonoBehaviour>()) { drawing = b.gameObject; angle = 0; Send(b, "OnGUI"); }
			foreach (var d in destroys.Where(d => Due(d.t)).ToList()) { destroys.Remove(d); Kill(d.o); }
			Input.down.Clear();
			// A load finishes on the fourth Step after it starts, at 0.25 progress a frame
			// whatever the scene; in Unity the time depends on the scene.
			if (loading != null && (loading.progress += 0.25f) >= 1)
			{
				Load(loading.scene);
				loading.isDone = true;
				loading = null;
			}
		}

		internal static bool Due(float t) => t <= time + 1e-4f;

		internal static void Kill(Object o)
		{
			if (o is Component c) { c.dead = true; c.gameObject.comps.Remove(c); return; }
			foreach (var g in ((GameObject)o).tree)
			{
				g.dead = true;
				objects.Remove(g);
				foreach (var k in g.comps) k.dead = true;
			}
		}

		internal static void Wake(GameObject root)
		{
			foreach (var g in root.tree) if (g.live) foreach (var b in g.comps.OfType<MonoBehaviour>().ToList())
				if (!b.awoke) { b.awoke = true; Send(b, "Awake"); }
		}

		static void SendAll(GameObject g, string name, object arg = null)
		{
			foreach (var b in g.comps.OfType<MonoBehaviour>().ToList()) Send(b, name, arg);
		}

		static void Send(MonoBehaviour b, string name, object arg = null)
		{
			var m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try
			{
				if (m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator e) b.StartCoroutine(e);
			}
			catch (TargetInvocationException x) { Console.WriteLine(x.InnerException); }
		}
	}

	public class Object
	{
		public string name;
		internal bool dead;

		public static implicit operator bool(Object o) => o != null && !o.dead;

		public static void Destroy(Object o, float t = 0) => Engine.destroys.Add((o, Engine.time + t));

		/// <summary>
		/// Only a GameObject is accepted here; Unity also takes a component and keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).keep = true;

		/// <summary>
		/// The original must be a GameObject here, where Unity can also copy a component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			foreach (var g in ((GameObject)original).tree)
			{
				map[g] = (Object)g.MemberwiseClone();
				foreach (var c in g.comps) map[c] = (Object)c.MemberwiseClone();
			}
			foreach (var o in map.Values)
				for (var t = o.GetType(); t != null; t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(o) is Object v && map.TryGetValue(v, out var copy)) f.SetValue(o, copy);
			foreach (var g in map.Values.OfType<GameObject>())
			{
				g.comps = g.comps.Select(c => (Component)map[c]).ToList();
				g.played = new List<string>();
				Engine.objects.Add(g);
			}
			foreach (var b in map.Values.OfType<MonoBehaviour>()) b.awoke = b.started = false;
			var root = (GameObject)map[original];
			root.prefab = false;
			root.transform.parent = null;
			root.transform.position = position;
			root.transform.rotation = rotation;
			Engine.Wake(root);
			return root;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true, prefab;
		public List<string> played = new List<string>();
		public string drawn;
		internal bool keep;
		internal List<Component> comps = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => !dead && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool aside => transform.root.gameObject.prefab;
		internal bool live => activeInHierarchy && !aside;
		internal List<GameObject> tree => Engine.objects.Where(g => g.transform.IsChildOf(transform)).ToList();
		string path => transform.parent == null ? name : transform.parent.gameObject.path + "/" + name;

		public void SetActive(bool value)
		{
			activeSelf = value;
			// Only Awake is sent on activation; Unity also sends OnEnable and OnDisable.
			if (value) Engine.Wake(this);
		}

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

		public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component, new()
		{
			foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) comps.Add((Component)Activator.CreateInstance(r.type));
			comps.Add(new T());
			foreach (var c in comps) c.gameObject = this;
			if (transform != null) Engine.Wake(this);
			return (T)comps.Last();
		}

		public static GameObject Find(string path) => Engine.objects.FirstOrDefault(g => g.live && ("/" + g.path).EndsWith("/" + path));

		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.live && g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoke, started;

		public void Invoke(string name, float delay) => Engine.invokes.Add((this, name, Engine.time + delay));

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			c.Next();
			if (!c.done) Engine.coroutines.Add(c);
			return c;
		}

		public static void print(object message) => Console.WriteLine(message);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		float until;

		internal bool Ready => routine.Current is WaitForSeconds ? Engine.Due(until) : !(routine.Current is Coroutine c) || c.done;

		internal void Next()
		{
			try
			{
				if (routine.MoveNext())
				{
					if (routine.Current is WaitForSeconds w) until = Engine.time + w.seconds;
					return;
				}
			}
			catch (Exception x) { Console.WriteLine(x); }
			done = true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal Type type;

		public RequireComponent(Type type) => this.type = type;
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public float angle;
		public Transform parent;

		public Transform root => parent == null ? this : parent.root;
		float worldAngle => angle + (parent == null ? 0 : parent.worldAngle);

		public Vector3 position
		{
			get => parent == null ? localPosition : Move(parent.position, parent.TransformDirection(localPosition), 1);
			set => localPosition = parent == null ? value : Turn(Move(value, parent.position, -1), -parent.worldAngle);
		}

		public Quaternion rotation
		{
			// z holds the angle in degrees here, where a Unity Quaternion's z is a quaternion
			// component.
			get => new Quaternion { z = worldAngle };
			set => angle = value.z - (parent == null ? 0 : parent.worldAngle);
		}

		public bool IsChildOf(Transform t) => this == t || parent != null && parent.IsChildOf(t);

		public Vector3 TransformDirection(Vector3 direction) => Turn(direction, worldAngle);

		public void Translate(float x, float y, float z) => position = Move(position, TransformDirection(new Vector3(x, y, z)), 1);

		internal static Vector3 Move(Vector3 p, Vector3 d, float k) => new Vector3(p.x + d.x * k, p.y + d.y * k, p.z + d.z * k);

		static Vector3 Turn(Vector3 v, float degrees)
		{
			double r = degrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
			return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Every Step is a fixed 0.02 s times timeScale, where Unity measures the real frame time.
		/// </summary>
		public static float deltaTime => Engine.frame * timeScale;
	}

	public class AsyncOperation
	{
		public bool isDone;
		public float progress;
		internal string scene;
	}

	public static class Application
	{
		public static void LoadLevel(string name) => LoadLevelAsync(name).progress = 1;

		public static AsyncOperation LoadLevelAsync(string name) => Engine.loading = new AsyncOperation { scene = name };
	}
}
