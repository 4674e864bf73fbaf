// Stand-in for the Unity engine: the types and members the scripts call, plus a plain frame loop, input and physics step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// Unlike Unity, whose clone keeps the original's active state, the clone here is
			// always active; the components are copied only shallowly, so their reference fields
			// still point at the original's objects.
			var clone = new GameObject(original.name) { tag = original.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var c in original.components)
			{
				var copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				copy.started = false;
				clone.components.Add(copy);
			}
			return clone;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.Scene.Add(this);
		}
		public static GameObject Find(string name) => Engine.Scene.FirstOrDefault(g => g.activeSelf && g.name == name);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public bool CompareTag(string tag) => this.tag == tag;
		public void SetActive(bool value) => activeSelf = value;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal void Send(string method, params object[] args) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public void Normalize()
		{
			float length = MathF.Sqrt(x * x + y * y);
			this = length > 0 ? new Vector2(x / length, y / length) : new Vector2();
		}
		public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		/// <summary>
		/// The angles are stored as given, so -90 stays -90 here, unlike Unity, whose eulerAngles
		/// reports it as 270.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public static class Mathf
	{
		public const float Rad2Deg = 180f / MathF.PI;
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
	}

	public class Camera : Component
	{
		/// <summary>
		/// Returns the first active object with a Camera whatever its tag, unlike Unity, which
		/// looks for the MainCamera tag.
		/// </summary>
		public static Camera main => Engine.Scene.Where(g => g.activeSelf).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		// An 800x600 screen, 100 pixels a world unit, its centre at world (0,0).
		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - 400) / 100, (p.y - 300) / 100, p.z);
	}

	public enum KeyCode { LeftArrow, RightArrow, Space, Return }

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		// Nothing held or released, and the mouse at the screen's centre.
		internal static void Reset()
		{
			held.Clear();
			last.Clear();
			mousePosition = new Vector3(400, 300, 0);
		}
		internal static void Advance(IEnumerable<KeyCode> keys)
		{
			last = held;
			held = new HashSet<KeyCode>(keys);
		}
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(string name)
		{
			// Parses the name against this enum, ignoring case, so "space" and "return" work, but
			// Unity's names "left" and "right" throw here.
			var key = Enum.Parse<KeyCode>(name, true);
			return held.Contains(key) && !last.Contains(key);
		}
		public static bool GetKeyUp(KeyCode key) => last.Contains(key) && !held.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		internal Vector2 force;
		public void AddForce(Vector2 f) => force = new Vector2(force.x + f.x, force.y + f.y);
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public struct JointMotor2D
	{
		public float motorSpeed;
		public float maxMotorTorque;
	}

	public class WheelJoint2D : Component
	{
		public JointMotor2D motor;
	}

	// The engine's own part: the scene, the frame loop and the physics step.
	public static class Engine
	{
		public const float FixedDeltaTime = 0.02f, Gravity = -9.81f;
		public static List<GameObject> Scene = new List<GameObject>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void Reset()
		{
			Scene.Clear();
			touching.Clear();
			Input.Reset();
		}

		public static void Frame(params KeyCode[] keys)
		{
			Input.Advance(keys);
			var live = Scene.Where(g => g.activeSelf).SelectMany(Behaviours).ToList();
			foreach (var b in live.Where(b => !b.started))
			{
				b.started = true;
				b.Send("Start");
			}
			foreach (var b in live.Where(b => b.gameObject.activeSelf))
				b.Send("Update");
			Step();
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject g) => g.components.OfType<MonoBehaviour>().ToList();

		// A fixed step: each force acts for this one step on mass 1, then bodies fall and move.
		static void Step()
		{
			foreach (var rb in Scene.Where(g => g.activeSelf).Select(g => g.GetComponent<Rigidbody2D>()).Where(rb => rb != null))
			{
				rb.velocity = new Vector2(rb.velocity.x + rb.force.x * FixedDeltaTime, rb.velocity.y + (rb.force.y + Gravity) * FixedDeltaTime);
				rb.force = new Vector2();
				var p = rb.transform.position;
				rb.transform.position = new Vector3(p.x + rb.velocity.x * FixedDeltaTime, p.y + rb.velocity.y * FixedDeltaTime, p.z);
			}
			var circles = Scene.SelectMany(g => g.components.OfType<CircleCollider2D>()).ToList();
			for (int i = 0; i < circles.Count; i++)
				for (int j = i + 1; j < circles.Count; j++)
					Touch(circles[i], circles[j]);
		}

		static void Touch(CircleCollider2D a, CircleCollider2D b)
		{
			Vector2 d = a.transform.position - b.transform.position;
			// No Rigidbody2D is required, unlike Unity, which sends trigger messages only when one
			// of the two objects has one.
			bool overlap = a.gameObject.activeSelf && b.gameObject.activeSelf && (a.isTrigger || b.isTrigger)
				&& d.x * d.x + d.y * d.y < (a.radius + b.radius) * (a.radius + b.radius);
			if (!overlap)
				touching.Remove((a, b));
			else if (touching.Add((a, b)))
			{
				foreach (var m in Behaviours(a.gameObject))
					m.Send("OnTriggerEnter2D", b);
				foreach (var m in Behaviours(b.gameObject))
					m.Send("OnTriggerEnter2D", a);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Button : Component
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		// The host's click: it reaches the listeners only while the button is interactable.
		public void Click()
		{
			if (interactable)
				onClick.Invoke();
		}

		public class ButtonClickedEvent
		{
			List<Action> listeners = new List<Action>();
			public void AddListener(Action call) => listeners.Add(call);
			public void Invoke() => listeners.ToList().ForEach(call => call());
		}
	}
}
