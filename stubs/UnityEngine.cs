// A plain stand-in for the Unity engine: the members that the game's scripts call, a frame loop,
// plain box physics and no renderer or sound. Engine is the host's part: scenes, prefabs, frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (object)a == null ? Dead(b) : (object)b == null ? Dead(a) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// This returns the bare name, while Unity's Object.ToString adds the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object o, float t = 0) { Engine.dying.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only GameObjects can be cloned here; any other Object throws InvalidCastException,
			// whereas Unity also instantiates components.
			GameObject g = Clone((GameObject)original);
			g.name += "(Clone)";
			g.transform.position = position;
			g.transform.rotation = rotation;
			Engine.Wake();
			return g;
		}

		/// <summary>
		/// MemberwiseClone copies fields as they are, so a cloned component's references to objects
		/// inside the prefab still point at the prefab's objects; Unity's Instantiate remaps such
		/// references to the new copies.
		/// </summary>
		static GameObject Clone(GameObject o)
		{
			GameObject g = (GameObject)o.MemberwiseClone();
			g.comps = new List<Component>();
			foreach (Component c in o.comps)
			{
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = g;
				g.comps.Add(k);
			}
			g.transform = g.GetComponent<Transform>();
			g.transform.p = null;
			g.transform.children = new List<Transform>();
			foreach (Transform c in o.transform.children)
				Clone(c.gameObject).transform.parent = g.transform;
			Engine.scene.Add(g);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { owner = this, body = routine };
			Engine.routines.Add(r);
			r.Step();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> comps = new List<Component>();
		public bool activeSelf = true;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.scene.Add(this);
			AddComponent(typeof(Transform));
			foreach (Type t in components)
				AddComponent(t);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Unlike Unity, this sends no OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Wake();
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			if (c is Transform)
			{
				comps.Remove(transform);
				transform = (Transform)c;
			}
			comps.Add(c);
			Engine.Wake();
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>()
		{
			foreach (Component c in comps)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in comps)
				if (c is T)
					found.Add((T)(object)c);
			return found.ToArray();
		}

		/// <summary>
		/// A message with no receiver is ignored silently, whereas Unity's default RequireReceiver
		/// option logs an error.
		/// </summary>
		public void SendMessage(string method, object value = null)
		{
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				Engine.Send(b, method, value);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.scene)
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}

		/// <summary>
		/// Any tag string works here, while Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in Engine.scene)
				if (g.tag == tag && g.activeInHierarchy)
					found.Add(g);
			return found.ToArray();
		}
	}

	public enum Space { Self }
	public enum TextAnchor { UpperLeft, MiddleCenter }

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform p;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return p; }
			// This keeps localPosition and localRotation, so the world position moves with the new
			// parent; Unity's parent setter keeps the world position instead.
			set
			{
				if (p != null)
					p.children.Remove(this);
				p = value;
				if (p != null)
					p.children.Add(this);
			}
		}

		/// <summary>
		/// Parents' localScale is ignored here, while Unity scales child offsets by it.
		/// </summary>
		public Vector3 position
		{
			get { return p == null ? localPosition : p.position + p.rotation * localPosition; }
			set { localPosition = p == null ? value : Quaternion.Inverse(p.rotation) * (value - p.position); }
		}

		public Quaternion rotation
		{
			get { return p == null ? localRotation : p.rotation * localRotation; }
			set { localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value; }
		}

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		public Transform FindChild(string name)
		{
			foreach (Transform c in children)
				if (c.name == name)
					return c;
			return null;
		}

		public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(x, y, z); }

		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta, anchoredPosition, pivot;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float f) { return new Vector2(a.x * f, a.y * f); }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 0 ? this * (1 / m) : zero; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp(t, 0, 1); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		const float Deg = (float)(180 / Math.PI);
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion Euler(float x, float y, float z)
		{
			float h = (float)(Math.PI / 360);
			return new Quaternion(0, (float)Math.Sin(y * h), 0, (float)Math.Cos(y * h)) * new Quaternion((float)Math.Sin(x * h), 0, 0, (float)Math.Cos(x * h))
				* new Quaternion(0, 0, (float)Math.Sin(z * h), (float)Math.Cos(z * h));
		}

		public Vector3 eulerAngles
		{
			get
			{
				float ex = (float)Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1)) * Deg;
				float ey = (float)Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y)) * Deg;
				float ez = (float)Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z)) * Deg;
				return new Vector3((ex + 360) % 360, (ey + 360) % 360, (ez + 360) % 360);
			}
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			return Euler((float)-Math.Asin(f.y) * Deg, (float)Math.Atan2(f.x, f.z) * Deg, 0);
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp(t, 0, 1);
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -t : t;
			Quaternion q = new Quaternion(a.x * (1 - t) + b.x * s, a.y * (1 - t) + b.y * s, a.z * (1 - t) + b.z * s, a.w * (1 - t) + b.w * s);
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) { random = new System.Random(seed); }
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
	}

	public static class Time
	{
		/// <summary>
		/// Each frame advances by a fixed step of 1/30 second, not by measured time as in Unity.
		/// </summary>
		public static float deltaTime = 1 / 30f;
		public static float time;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public class Gyroscope { public bool enabled; }

	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Gyroscope gyro = new Gyroscope();
		/// <summary>
		/// Unknown axis names give 0, whereas Unity throws ArgumentException for an axis not set up
		/// in the Input Manager.
		/// </summary>
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs are kept only in memory and are lost when the process exits, unlike Unity, which
		/// stores them between runs.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
		public static string GetString(string key) { return HasKey(key) ? (string)prefs[key] : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static int GetInt(string key) { return HasKey(key) ? (int)prefs[key] : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static void LoadLevel(int level) { Engine.pending = level; }
	}

	public class AudioClip : Object { }
	public class Font : Object { }
	public class Sprite : Object { }

	public class AudioSource : Component
	{
		public float volume = 1;
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>
		/// No sound plays, and isPlaying stays true until Stop, whereas Unity clears it when the
		/// clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { isPlaying = true; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Camera : Component
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
					return g.GetComponent<Camera>();
				return null;
			}
		}
	}

	public class ParticleSystem : Component { public float startSize; }
	public class GUIText : Component { public Color color = Color.white; }

	public class Collider : Component
	{
		/// <summary>
		/// The box stays axis-aligned and ignores rotation and scale, unlike Unity's BoxCollider.
		/// </summary>
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;
		internal Vector3 min { get { return transform.position - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + size * 0.5f; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool freezeRotation;
		internal bool stopped;

		/// <summary>
		/// This changes velocity directly and ignores mass, whereas Unity applies a force that the
		/// body's mass scales down.
		/// </summary>
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier)
		{
			Vector3 d = transform.position - position;
			float push = force * 0.02f * Math.Max(0, 1 - d.magnitude / radius);
			velocity = velocity + (d + Vector3.up * upwardsModifier).normalized * push;
			stopped = false;
		}
	}

	public struct ContactPoint { public Vector3 point; }

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point, normal;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	public static class Physics
	{
		/// <summary>
		/// The normal is always the reversed ray direction rather than the surface normal, and a
		/// ray starting inside a box hits it at distance 0, where Unity reports no hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.All<Collider>())
			{
				if ((1 << c.gameObject.layer & layerMask) == 0)
					continue;
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3; i++)
				{
					float a = (c.min[i] - origin[i]) / d[i], b = (c.max[i] - origin[i]) / d[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if (near <= far && (hit.collider == null || near < hit.distance))
					hit = new RaycastHit { collider = c, distance = near, point = origin + d * near, normal = d * -1 };
			}
			return hit.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Engine.All<Collider>())
			{
				Vector3 n = new Vector3(Mathf.Clamp(position.x, c.min.x, c.max.x), Mathf.Clamp(position.y, c.min.y, c.max.y), Mathf.Clamp(position.z, c.min.z, c.max.z));
				if (Vector3.Distance(n, position) <= radius)
					found.Add(c);
			}
			return found.ToArray();
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public static class Engine
	{
		public static Action<int> build;
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<KeyValuePair<Object, float>> dying = new List<KeyValuePair<Object, float>>();
		internal static int pending = -1;
		static bool building;
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public bool done;

			public void Step()
			{
				done = !body.MoveNext();
				if (done)
					return;
				WaitForSeconds w = body.Current as WaitForSeconds;
				until = w == null ? Time.time + Time.deltaTime / 2 : Time.time + w.seconds;
			}
		}

		public static void Load(int level)
		{
			foreach (GameObject g in scene.ToArray())
				Kill(g);
			routines.Clear();
			dying.Clear();
			touching.Clear();
			pending = -1;
			Application.loadedLevel = level;
			building = true;
			build(level);
			building = false;
			Wake();
		}

		public static void Prefab(GameObject g)
		{
			scene.Remove(g);
			foreach (Transform c in g.transform.children)
				Prefab(c.gameObject);
		}

		internal static void Wake()
		{
			if (building)
				return;
			foreach (MonoBehaviour b in All<MonoBehaviour>())
				if (!b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake", null);
				}
		}

		internal static List<T> All<T>()
		{
			List<T> found = new List<T>();
			foreach (GameObject g in scene.ToArray())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.comps)
						if (c is T)
							found.Add((T)(object)c);
			return found;
		}

		internal static void Send(MonoBehaviour b, string method, object value)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || b.destroyed || !b.gameObject.activeInHierarchy)
				return;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in All<MonoBehaviour>())
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start", null);
				}
			Step();
			foreach (MonoBehaviour b in All<MonoBehaviour>())
				if (b.started)
					Send(b, "Update", null);
			foreach (Routine r in routines.ToArray())
				if (!r.done && !r.owner.destroyed && Time.time >= r.until)
					r.Step();
			routines.RemoveAll(r => r.done || r.owner.destroyed);
			foreach (KeyValuePair<Object, float> d in dying.ToArray())
				if (d.Value <= Time.time)
				{
					dying.Remove(d);
					if (d.Key is GameObject)
						Kill((GameObject)d.Key);
					else if (d.Key is Component)
						((Component)d.Key).gameObject.comps.Remove((Component)d.Key);
					d.Key.destroyed = true;
				}
			if (pending >= 0)
				Load(pending);
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			scene.Remove(g);
			foreach (Component c in g.comps)
				c.destroyed = true;
			foreach (Transform c in g.transform.children)
				Kill(c.gameObject);
		}

		static void Step()
		{
			foreach (Rigidbody r in All<Rigidbody>())
				if (!r.stopped)
				{
					r.velocity = r.velocity + Vector3.down * (9.81f * Time.deltaTime);
					r.transform.position += r.velocity * Time.deltaTime;
				}
			List<Collider> cs = All<Collider>();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					Collider a = cs[i], b = cs[j];
					Rigidbody ra = a.GetComponent<Rigidbody>(), rb = b.GetComponent<Rigidbody>();
					bool trigger = a.isTrigger || b.isTrigger;
					Vector3 lo = new Vector3(Math.Max(a.min.x, b.min.x), Math.Max(a.min.y, b.min.y), Math.Max(a.min.z, b.min.z));
					Vector3 hi = new Vector3(Math.Min(a.max.x, b.max.x), Math.Min(a.max.y, b.max.y), Math.Min(a.max.z, b.max.z));
					if (!trigger && !ra && !rb || lo.x > hi.x || lo.y > hi.y || lo.z > hi.z)
						continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					if (touching.Contains(pair))
						continue;
					// Only Enter messages are sent, while Unity also sends Stay and Exit messages;
					// Unity also raises triggers only when one of the pair has a Rigidbody, which
					// is not checked here.
					if (trigger)
					{
						a.gameObject.SendMessage("OnTriggerEnter", b);
						b.gameObject.SendMessage("OnTriggerEnter", a);
						continue;
					}
					ContactPoint[] contacts = { new ContactPoint { point = (lo + hi) * 0.5f } };
					a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b, contacts = contacts });
					b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a, contacts = contacts });
					// A body stops for good on its first contact, until AddExplosionForce moves it
					// again, whereas Unity resolves contacts and keeps simulating.
					if (ra)
						ra.stopped = true;
					if (rb)
						rb.stopped = true;
				}
			touching = now;
		}
	}
}
