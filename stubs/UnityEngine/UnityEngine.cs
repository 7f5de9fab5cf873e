// A plain stand-in for the Unity engine, the game's host, which is not rebuilt here: written from the
// Wrecking Ball scripts' calls, it holds only what they and the host's part (example/) use. Engine runs
// one frame in Unity's order over the scene; physics is plain spheres; the GUI is recorded as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable 660, 661 //Object's == is Unity's null check, not a new equality

namespace UnityEngine
{
	public enum KeyCode { Escape, Mouse0, Mouse1 }
	public enum ForceMode { Force, Impulse }
	public enum ScaleMode { StretchToFill }
	public enum ScreenOrientation { LandscapeLeft }

	//--------------------------------------
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	}

	//--------------------------------------
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float half = angle * (float)Math.PI / 360f;
			Vector3 a = axis * ((float)Math.Sin(half) / axis.magnitude);
			return new Quaternion(a.x, a.y, a.z, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	//--------------------------------------
	public struct Rect
	{
		public Rect(float x, float y, float width, float height) {} //nothing is laid out
	}

	//--------------------------------------
	public class Object
	{
		internal bool destroyed;

		public static Object Instantiate(Object original)
		{
			// Unity clones any Object, but here the original must be a Transform. A GameObject
			// argument throws an InvalidCastException.
			return Copy((Transform)original, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Transform copy = Copy((Transform)original, null);
			Move(copy, position - copy.position);
			copy.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Only GameObjects can be destroyed here, unlike Unity, which also destroys single
			// components. The object stays in the scene until the end of the frame.
			Engine.doomed.Add((GameObject)obj);
		}

		static Transform Copy(Transform original, Transform parent)
		{
			GameObject g = new GameObject();
			g.tag = original.gameObject.tag;
			g.transform.position = original.position;
			g.transform.rotation = original.rotation;
			foreach(Component c in original.gameObject.components)
			{
				if(c != original) g.Add((Component)c.MemberwiseClone());
			}
			if(parent != null) g.transform.parent = parent;
			foreach(Transform child in original) Copy(child, g.transform);
			return g.transform;
		}

		static void Move(Transform t, Vector3 by)
		{
			t.position = t.position + by;
			foreach(Transform child in t) Move(child, by);
		}

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Alive(a) ? (object)a == b : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
	}

	public class Texture : Object {}
	public class GUISkin : Object {}

	//--------------------------------------
	public class GameObject : Object
	{
		public string tag;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject()
		{
			transform = AddComponent<Transform>();
			Engine.roots.Add(transform);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

		internal Component Add(Component c)
		{
			c.gameObject = this;
			c.started = false;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component c in components) if(c is T) return (T)c;
			return null;
		}
	}

	//--------------------------------------
	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	/// <summary>
	/// Frame never checks enabled, so a disabled script still gets Update and OnGUI, unlike in
	/// Unity.
	/// </summary>
	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour {}
	public class Camera : Behaviour {}

	//--------------------------------------
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public Transform parent
		{
			get { return parentTransform; }
			// Unlike Unity, a null parent throws instead of unparenting, and the old parent's
			// children list keeps the transform.
			set { Engine.roots.Remove(this); value.children.Add(this); parentTransform = value; }
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	//--------------------------------------
	public class Rigidbody : Component
	{
		public Vector3 velocity; //unit mass, no gravity

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			// The velocity changes at once, not in the next physics step as in Unity.
			velocity = velocity + (mode == ForceMode.Impulse ? force : force * Time.deltaTime);
		}
	}

	public class Collider : Component
	{
		public float radius = 0.5f; //every collider is a sphere
		public bool isTrigger;
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 impactForceSum;
	}

	//--------------------------------------
	public static class Screen
	{
		public const int width = 1280, height = 720;
		public static ScreenOrientation orientation;
	}

	public static class Time
	{
		/// <summary>
		/// Unity's deltaTime varies from frame to frame. Here every frame, fixed or not, is 0.02 s.
		/// </summary>
		public const float deltaTime = 0.02f;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
	}

	//--------------------------------------
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Unity returns the build index. Here the name is parsed, so a non-numeric name throws.
		/// </summary>
		public static int loadedLevel { get { return int.Parse(loadedLevelName); } } //levels are named by build index

		public static void LoadLevel(int index) { LoadLevel(index.ToString()); }
		public static void LoadLevel(string name) { Engine.level = name; }
		public static void Quit() { Engine.quit = true; }
	}

	//--------------------------------------
	public static class GUI
	{
		public static GUISkin skin;
		public static bool changed;

		public static void Box(Rect position, string text) { Label(position, text); }
		public static void Label(Rect position, string text) { if(text != "") Engine.gui.Add(text); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) {}

		/// <summary>
		/// Instead of a mouse click, the command's caption presses the button. The click is cleared
		/// on use, so only the first button drawn with that caption returns true in a frame.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			Engine.gui.Add("[" + text + "]");
			if(text != Engine.click) return false;
			Engine.click = null;
			return true;
		}
	}

	public class GUILayoutOption {}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) {}
		public static void EndArea() {}
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			// The n-th slider drawn in the frame takes the commanded value, clamped to its range.
			// The other sliders return their value unchanged.
			if(++Engine.sliders != Engine.slide) return value;
			GUI.changed = true;
			return Math.Min(Math.Max(Engine.slideValue, leftValue), rightValue);
		}
	}

	//--------------------------------------
	// The host's side: the scene, one frame in Unity's order, and this frame's input and GUI.
	public static class Engine
	{
		public static List<Transform> roots = new List<Transform>();
		public static List<string> gui = new List<string>();
		public static Action<string> builder;
		public static string click;
		public static KeyCode? key;
		public static int slide;
		public static float slideValue;
		public static bool quit;
		internal static string level;
		internal static int sliders;
		internal static List<GameObject> doomed = new List<GameObject>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static List<GameObject> All()
		{
			List<GameObject> all = new List<GameObject>();
			foreach(Transform t in roots.ToArray()) Add(all, t);
			return all;
		}

		static void Add(List<GameObject> all, Transform t)
		{
			all.Add(t.gameObject);
			foreach(Transform child in t) Add(all, child);
		}

		//--------------------------------------
		public static void Frame()
		{
			foreach(Component c in Scripts()) if(!c.started) { c.started = true; Call(c, "Start", null); }
			foreach(Component c in Scripts()) Call(c, "FixedUpdate", null);
			Physics();
			foreach(Component c in Scripts()) Call(c, "Update", null);
			gui.Clear();
			sliders = 0;
			foreach(Component c in Scripts()) { GUI.changed = false; Call(c, "OnGUI", null); }

			foreach(GameObject g in doomed) Kill(g.transform);
			doomed.Clear();
			if(level != null)
			{
				foreach(Transform t in roots.ToArray()) Kill(t);
				Application.loadedLevelName = level;
				level = null;
				builder(Application.loadedLevelName);
			}
			click = null;
			key = null;
			slide = 0;
		}

		static List<Component> Scripts()
		{
			List<Component> scripts = new List<Component>();
			foreach(GameObject g in All()) scripts.AddRange(g.components.FindAll(c => c is MonoBehaviour));
			return scripts;
		}

		static void Call(Component c, string message, object arg) //by name, private methods too
		{
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m != null) m.Invoke(c, arg == null ? null : new object[] { arg });
		}

		static void Send(Collider to, string message, object arg)
		{
			foreach(Component c in to.gameObject.components.ToArray()) Call(c, message, arg);
		}

		static void Kill(Transform t)
		{
			(t.parentTransform == null ? roots : t.parentTransform.children).Remove(t);
			t.gameObject.destroyed = true;
			foreach(Component c in t.gameObject.components) c.destroyed = true;
			foreach(Transform child in t) Kill(child);
		}

		//--------------------------------------
		static void Physics()
		{
			List<Collider> colliders = new List<Collider>();
			foreach(GameObject g in All())
			{
				Rigidbody r = g.GetComponent<Rigidbody>();
				if(r != null) g.transform.position = g.transform.position + r.velocity * Time.deltaTime;
				Collider c = g.GetComponent<Collider>();
				if(c != null) colliders.Add(c);
			}

			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for(int i = 0; i < colliders.Count; i++)
			{
				for(int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if(a.rigidbody == null && b.rigidbody == null) continue;
					// Overlaps are only reported, never resolved, so the bodies pass through each
					// other with their velocities unchanged, unlike Unity's physics.
					if(Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					now.Add((a, b));
					if(touching.Contains((a, b))) continue; //only a new overlap is reported

					if(a.isTrigger || b.isTrigger)
					{
						Send(a, "OnTriggerEnter", b);
						Send(b, "OnTriggerEnter", a);
					}else
					{
						Send(a, "OnCollisionEnter", Hit(a, b));
						Send(b, "OnCollisionEnter", Hit(b, a));
					}
				}
			}
			touching = now;
		}

		static Collision Hit(Collider self, Collider other)
		{
			Collision hit = new Collision();
			hit.collider = other;
			hit.impactForceSum = Velocity(other) - Velocity(self);
			return hit;
		}

		static Vector3 Velocity(Collider c)
		{
			Rigidbody r = c.rigidbody;
			return r != null ? r.velocity : new Vector3();
		}
	}
}
