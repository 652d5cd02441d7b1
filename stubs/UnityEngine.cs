// Stand-in for the Unity engine: what src/ and the example call, and a loop of 0.02 s frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal static float time;
		internal static List<(float due, Action act)> timers = new();

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unlike Unity, only the original's components are copied, shallowly and without
			// children, and the clone is always active even when the original is not.
			var from = (GameObject)original;
			var go = new GameObject(from.name + "(Clone)") { tag = from.tag };
			foreach (var c in from.components.Skip(1))
				go.Add((Component)c.MemberwiseClone());
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go;
		}

		/// <summary>
		/// Only a GameObject may be passed, where Unity also destroys components.
		/// </summary>
		public static void Destroy(Object obj, float t) => timers.Add((time + t, ((GameObject)obj).End));
	}

	public class Component : Object
	{
		internal int stage; // 0 new, 1 awoken, 2 started
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>() where T : class =>
			GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		internal void Send(string method, params object[] args)
		{
			// A missing method is skipped silently, while Unity's SendMessage reports an error
			// when nothing receives it.
			if (!destroyed)
				GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => timers.Add((Object.time + time, () => Send(methodName)));
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new();
		internal List<Component> components = new();
		public string tag;
		internal bool active = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		internal bool live => active && (transform.parent == null || transform.parent.gameObject.live);

		public static GameObject Find(string name) => scene.Find(g => g.live && g.name == name);

		public void SetActive(bool value) => active = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() => Add(new T());

		internal T Add<T>(T c) where T : Component
		{
			c.gameObject = this;
			c.stage = 0;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, params object[] args) => components.ToList().ForEach(c => c.Send(methodName, args));

		internal void End()
		{
			destroyed = true;
			scene.Remove(this);
			components.ForEach(c => c.destroyed = true);
			transform.children.ForEach(c => c.gameObject.End());
		}
	}

	public class Transform : Component
	{
		Vector3 local;
		Quaternion localRotation = new Quaternion(0, 0, 0, 1);
		Transform up;
		internal List<Transform> children = new();

		/// <summary>
		/// Unlike Unity, the local position and rotation are kept, so the world pose moves with the
		/// new parent, and an old parent keeps this child in its list.
		/// </summary>
		public Transform parent { get => up; set { up = value; value.children.Add(this); } }

		public Vector3 position
		{
			get => up == null ? local : up.position + up.rotation * local;
			set => local = up == null ? value : up.rotation.Inverse() * (value + -up.position);
		}

		public Quaternion rotation
		{
			get => up == null ? localRotation : up.rotation * localRotation;
			set => localRotation = up == null ? value : up.rotation.Inverse() * value;
		}

		// Read back as Unity does: at a pitch of 90 or 270 all the turn is in y.
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = forward, r = rotation * new Vector3(1, 0, 0), u = rotation * new Vector3(0, 1, 0);
				bool locked = Math.Abs(f.y) > 0.9999f;
				return new Vector3(Deg(-Math.Asin(Math.Clamp(f.y, -1, 1))), Deg(locked ? Math.Atan2(-r.z, r.x) : Math.Atan2(f.x, f.z)), locked ? 0 : Deg(Math.Atan2(r.y, u.y)));
			}
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		static float Deg(double radians) => (float)((Math.Round(radians * 180 / Math.PI, 3) + 360) % 360);

		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public Transform GetChild(int index) => children[index];
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		internal float this[int i] => i == 0 ? x : i == 1 ? y : z;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		// Turns about z, then x, then y, as Unity does.
		public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			float s = MathF.Sin(degrees * MathF.PI / 360);
			return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(degrees * MathF.PI / 360));
		}

		internal Quaternion Inverse() => new Quaternion(-x, -y, -z, w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x, a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * q.Inverse();
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new();

		public bool GetBool(string name) => bools.GetValueOrDefault(name);
		public void SetBool(string name, bool value) => bools[name] = value;
	}

	public class Rigidbody : Component
	{
		public void MovePosition(Vector3 position) => transform.position = position;
	}

	// A box of the given size about its object's position, not turned with it.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		static HashSet<(Collider, Collider)> touching = new();

		internal static List<Collider> All() => GameObject.scene.Where(g => g.live).Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToList();

		// Sends OnTriggerEnter(other) to both objects when two boxes begin to overlap.
		internal static void Touch()
		{
			// Unlike Unity, any two boxes trigger, with no Rigidbody or trigger flag needed, and
			// no OnTriggerStay or OnTriggerExit is sent.
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in All())
				foreach (var b in All())
					if (a != b && Enumerable.Range(0, 3).All(i => Math.Abs(a.transform.position[i] - b.transform.position[i]) * 2 < a.size[i] + b.size[i]))
						now.Add((a, b));
			foreach (var (a, b) in now.Except(touching).ToList())
				a.gameObject.SendMessage("OnTriggerEnter", b);
			touching = now;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// A box that holds the origin is not met, as in Unity.
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
		{
			var hits = new List<RaycastHit>();
			foreach (var c in Collider.All())
			{
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3; i++)
				{
					float lo = (c.transform.position[i] - c.size[i] / 2 - origin[i]) / direction[i], hi = (c.transform.position[i] + c.size[i] / 2 - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(lo, hi));
					far = Math.Min(far, Math.Max(lo, hi));
				}
				if (near > 0 && near <= far)
					hits.Add(new RaycastHit { collider = c });
			}
			return hits.ToArray();
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A fixed 0.02 s step each frame, where Unity's deltaTime follows the real frame time.
		/// </summary>
		public static float deltaTime => 0.02f * timeScale;
	}

	public static class Input
	{
		public static Dictionary<string, float> axes = new();

		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}

	public static class Random
	{
		static System.Random random = new();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Resources
	{
		public static Dictionary<string, Object> prefabs = new();

		public static Object Load(string path) => prefabs.GetValueOrDefault(path);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static Dictionary<string, Action> levels = new(StringComparer.OrdinalIgnoreCase);
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			GameObject.scene.ToList().ForEach(g => g.End());
			Object.timers.Clear();
			loadedLevelName = levels.Keys.First(k => k.Equals(name, StringComparison.OrdinalIgnoreCase));
			levels[name]();
		}

		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		public static void Frame()
		{
			// Awake and Start both wait for the next Frame, where Unity calls Awake as the
			// component is created; Update and FixedUpdate reach disabled behaviours too.
			var live = GameObject.scene.Where(g => g.live).SelectMany(g => g.components).ToList();
			for (int stage = 0; stage < 2; stage++)
				foreach (var c in live.Where(c => c.stage == stage))
				{
					c.stage++;
					c.Send(stage == 0 ? "Awake" : "Start");
				}
			if (Time.timeScale != 0)
			{
				live.ForEach(c => c.Send("FixedUpdate"));
				Collider.Touch();
			}
			live.ForEach(c => c.Send("Update"));
			Object.time += Time.deltaTime;
			foreach (var t in Object.timers.Where(t => t.due <= Object.time).ToList())
			{
				Object.timers.Remove(t);
				t.act();
			}
		}
	}

	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	/// <summary>
	/// This attribute adds nothing, while Unity adds the required component to the object.
	/// </summary>
	public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
