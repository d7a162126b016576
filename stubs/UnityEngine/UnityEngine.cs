// A stand-in of the Unity engine, not Unity: headless, one frame at a time,
// with only the members that the scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A GameObject leaves the scene with its children; a component leaves its object.
		public static void Destroy(Object o)
		{
			// Removal happens at once, unlike Unity, which delays destruction until after the
			// current frame's update loop.
			if (o is Component c)
				c.gameObject.comps.Remove(c);
			else if (o is GameObject g)
			{
				GameObject.scene.Remove(g);
				foreach (var t in g.transform.kids)
					Destroy(t.gameObject);
				}
			}

		public static void DontDestroyOnLoad(Object o)
		{
			((o as Component)?.gameObject ?? (GameObject)o).keep = true;
			}

		// Copy the object with its children and components, point fields that referred inside the original at the copies.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copy = Copy(original, null, map);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in map.Values.OfType<Component>())
				foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.GetValue(c) is Object o && map.TryGetValue(o, out var to))
						f.SetValue(c, to);
			foreach (var b in map.Values.OfType<MonoBehaviour>().ToArray())
				b.Send("Awake");
			return copy;
			}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(g.name) { tag = g.tag };
			map[g] = copy;
			map[g.transform] = copy.transform;
			if (parent != null)
				copy.transform.parent = parent;
			copy.transform.local = g.transform.local;
			foreach (var c in g.comps)
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.comps.Add(k);
				map[c] = k;
				}
			foreach (var t in g.transform.kids)
				Copy(t.gameObject, copy.transform, map);
			return copy;
			}

		public static T[] FindObjectsOfType<T>()
		{
			return GameObject.scene.SelectMany(o => o.comps.OfType<T>()).ToArray();
			}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new();
		internal List<Component> comps = new();
		internal bool keep;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add(this);
			}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			comps.Add(c);
			return c;
			}

		public Component GetComponent(string type) => comps.Find(c => c.GetType().Name == type);
		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public Animation animation => GetComponent<Animation>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
		public static GameObject Find(string name) => scene.Find(o => o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => gameObject.animation;
		public Collider collider => gameObject.collider;
		public Renderer renderer => gameObject.renderer;
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal static List<(MonoBehaviour script, IEnumerator routine, float at)> routines = new();

		// Run to the first yield, then resume after its WaitForSeconds of game time.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((this, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}

		// Call a message by name, with its one argument where it takes one; an IEnumerator runs as a coroutine.
		internal void Send(string message, object arg = null)
		{
			var m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m?.Invoke(this, m.GetParameters().Length > 0 ? new[] { arg } : null) is IEnumerator routine)
				StartCoroutine(routine);
			}
	}

	public class Transform : Component
	{
		internal List<Transform> kids = new();
		internal Vector3 local;
		Transform above;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return above; }
			// The local offset is kept, so the world position shifts with the new parent, and a
			// null parent throws. Unity keeps the world position and accepts null.
			set { above = value; value.kids.Add(this); }
		}

		// World position, following the parent.
		public Vector3 position
		{
			// The parent's rotation is ignored here; Unity also applies the parent's rotation and
			// scale.
			get { return above == null ? local : above.position + local; }
			set { local = above == null ? value : value - above.position; }
		}

		public Vector3 forward => rotation.forward;
		public Transform Find(string name) => kids.Find(t => t.gameObject.name == name);
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

		// Move along the object's own axes.
		public void Translate(Vector3 v)
		{
			position = position + new Vector3(forward.z, 0, -forward.x) * v.x + Vector3.up * v.y + forward * v.z;
			}

		public void LookAt(Vector3 target, Vector3 up)
		{
			float d = Vector3.Distance(target, position);
			if (d > 0)
				rotation = new Quaternion { forward = (target - position) * (1 / d) };
			}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
		public static float Distance(Vector3 a, Vector3 b)
		{
			var d = a - b;
			return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			}
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	// Holds just the direction faced.
	public struct Quaternion
	{
		internal Vector3 forward;
		public static Quaternion identity => new Quaternion { forward = Vector3.forward };
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public enum WrapMode { Default, Once, Loop }
	public enum ScaleMode { StretchToFill }

	public class AnimationState
	{
		public float speed = 1;
		public WrapMode wrapMode;
		public int layer;
	}

	// No motion: a clip lasts 1 s divided by its speed; a Once clip stops at its end, a Loop clip plays on.
	public class Animation : Component
	{
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states;
		string clip;
		float start;

		public AnimationState this[string name]
		{
			get
			{
				states ??= new();
				return states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
				}
		}

		public void Play(string name) { clip = name; start = Time.time; }
		public void CrossFade(string name, float fade = 0) => Play(name);
		public void Rewind(string name) { start = Time.time; }
		public void Stop() { clip = null; }
		public bool isPlaying => clip != null && ((this[clip].wrapMode == WrapMode.Default ? wrapMode : this[clip].wrapMode) == WrapMode.Loop || Time.time - start < 1 / this[clip].speed);
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class SphereCollider : Collider { }
	public class Renderer : Component { public bool enabled = true; }
	public class ParticleEmitter : Component { public bool emit; }
	public class Collision { public Collider collider; }
	public class Texture2D : Object { }
	public class GUISkin : Object { }

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Looks straight down, the screen's centre under it, 20 pixels to a unit.
	public class Camera : Component
	{
		/// <summary>
		/// Returns the first Camera of any tag, while Unity returns the first enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray { origin = transform.position + new Vector3((p.x - Screen.width / 2) / 20, 0, (p.y - Screen.height / 2) / 20), direction = new Vector3(0, -1, 0) };
			}
	}

	// The flat ground y = 0.
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			float t = -ray.origin.y / ray.direction.y;
			hit = new RaycastHit { point = ray.origin + ray.direction * t };
			return t >= 0 && t <= distance;
			}
	}

	public static class Input
	{
		public static bool down, up;
		public static Dictionary<string, float> axes = new();
		/// <summary>
		/// The button name is ignored, so every button reads the same shared flag.
		/// </summary>
		public static bool GetButtonDown(string button) => down;
		public static bool GetButtonUp(string button) => up;
		/// <summary>
		/// An axis that was never set reads 0 here, unlike Unity, which throws for an axis it does
		/// not know.
		/// </summary>
		public static float GetAxis(string axis) => axes.GetValueOrDefault(axis);
	}

	public class Event
	{
		public static Event current = new Event();
		public Vector2 mousePosition;
	}

	public static class Screen
	{
		public static int width = 800, height = 450;
		public static bool fullScreen;
	}

	public static class Time
	{
		/// <summary>
		/// The frame step is fixed at one sixtieth of a second, where Unity measures each frame's
		/// real length.
		/// </summary>
		public static float deltaTime = 1 / 60f, time;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static float value => (float)random.NextDouble();
	}

	// The frame's draws are kept as text lines: texture name or label text, and the rect.
	public static class GUI
	{
		public static GUISkin skin;
		public static List<string> lines = new();
		public static void DrawTexture(Rect r, Texture2D t, ScaleMode mode = ScaleMode.StretchToFill) => lines.Add(t.name + " " + r);
		public static void Label(Rect r, string text) => lines.Add(text + " " + r);
	}

	public static class Application
	{
		// The host builds level n in code; level 2's streaming progress (levels are local).
		public static Action<int> build;
		public static float progress = 1;
		static int next = -1, frames;
		static HashSet<MonoBehaviour> started = new();

		public static void LoadLevel(int level) { next = level; }
		/// <summary>
		/// The level argument is ignored; only the shared progress value decides.
		/// </summary>
		public static bool CanStreamedLevelBeLoaded(int level) => progress >= 1;
		public static float GetStreamProgressForLevel(int level) => progress;

		// One frame: Start, a pending level load, Update, due coroutines, LateUpdate, contacts, OnGUI.
		public static void Frame()
		{
			Time.time = ++frames * Time.deltaTime;
			Starts();
			if (next >= 0)
			{
				GameObject.scene.RemoveAll(o => !o.keep);
				build(next);
				next = -1;
				Starts();
				}
			Send("Update");
			foreach (var r in MonoBehaviour.routines.ToArray())
				if (r.at <= Time.time + 0.001f && MonoBehaviour.routines.Remove(r) && GameObject.scene.Contains(r.script.gameObject) && r.script.gameObject.comps.Contains(r.script))
					r.script.StartCoroutine(r.routine);
			Send("LateUpdate");

			// Any two non-trigger colliders on different objects whose spheres overlap.
			var colliders = Object.FindObjectsOfType<Collider>().Where(c => !c.isTrigger).ToArray();
			var contacts = from a in colliders from b in colliders
				where a.gameObject != b.gameObject && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius
				select (a, b);
			// OnCollisionEnter is sent on every frame that two spheres overlap, not only on the
			// first as in Unity, and it comes after LateUpdate and needs no Rigidbody.
			foreach (var (a, b) in contacts.ToArray())
				foreach (var s in a.gameObject.comps.OfType<MonoBehaviour>().ToArray())
					s.Send("OnCollisionEnter", new Collision { collider = b });
			GUI.lines.Clear();
			Send("OnGUI");
			}

		static void Starts()
		{
			foreach (var s in Object.FindObjectsOfType<MonoBehaviour>())
				if (started.Add(s))
					s.Send("Start");
			}

		static void Send(string message)
		{
			foreach (var s in Object.FindObjectsOfType<MonoBehaviour>())
				s.Send(message);
			}
	}
}
