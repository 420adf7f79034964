// A plain stand-in for the Unity engine, not the engine itself: only the members that src/, the
// example and the tests call. Nothing is drawn or played; Engine runs the frames that the host asks for.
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

		internal bool destroyed;

		// A destroyed object equals null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other) => base.Equals(other);

		public override int GetHashCode() => base.GetHashCode();

		// Copies the original's object, its components and children, into the scene at once.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = Copy(source);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy as T : copy.components.Find(c => c.GetType() == original.GetType()) as T;
		}

		private static GameObject Copy(GameObject source)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			foreach (Component component in source.components)
			{
				copy.components.Add(component.CopyTo(copy));
			}
			copy.transform.localPosition = source.transform.localPosition;
			foreach (Transform child in source.transform.children)
			{
				Copy(child.gameObject).transform.SetParent(copy.transform);
			}
			return copy;
		}

		public static void Destroy(GameObject obj)
		{
			Engine.destroyed.Add(obj);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.All<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		public string tag;

		public Transform transform;

		/// <summary>
		/// Only added components are listed here and the Transform is kept apart, so
		/// GetComponent&lt;Transform&gt;() gives null in this stub. In Unity every object has one.
		/// </summary>
		internal List<Component> components = new List<Component>();

		// A prefab stays out of the scene: it is only copied.
		public GameObject(string name, bool prefab = false)
		{
			this.name = name;
			this.transform = new Transform { gameObject = this };
			if (!prefab)
			{
				Engine.scene.Add(this);
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.scene.Find(g => g.tag == tag);
		}

		public T GetComponent<T>()
		{
			return this.components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			this.components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		private GameObject owner;

		// Reading a destroyed component's object throws, as in the engine.
		public GameObject gameObject
		{
			get => this.destroyed ? throw new InvalidOperationException(this.GetType().Name + " has been destroyed") : this.owner;
			set => this.owner = value;
		}

		public Transform transform => this.gameObject.transform;

		public string tag => this.gameObject.tag;

		public override string name { get => this.gameObject.name; set => this.gameObject.name = value; }

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)this.MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			this.StartCoroutine((IEnumerator)Engine.Call(this, methodName));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			this.StartCoroutine(this.Repeat(methodName, time, repeatRate));
		}

		private IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Engine.Call(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;

		public Quaternion rotation;

		public Transform parent;

		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// Parent rotation and scale are ignored here: the world position is the parent's plus the
		/// local one, whereas Unity applies both.
		/// </summary>
		public Vector3 position
		{
			get => this.parent == null ? this.localPosition : this.parent.position + this.localPosition;
			set => this.localPosition = this.parent == null ? value : value - this.parent.position;
		}

		/// <summary>
		/// The stub keeps localPosition, so the world position moves with the new parent, unlike
		/// Unity's SetParent, which by default keeps the world position. The object is also not
		/// taken out of an old parent's children.
		/// </summary>
		public void SetParent(Transform parent)
		{
			this.parent = parent;
			parent.children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector3 localScale;
	}

	/// <summary>
	/// Bodies here only move by their velocity. Unlike Unity's dynamic bodies, they feel no
	/// gravity.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	// A box centred on its object.
	public class Collider2D : Component
	{
		public Vector2 size;
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class ParticleSystem : Component
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			this.isPlaying = true;
		}

		public void Stop()
		{
			this.isPlaying = false;
		}
	}

	public class CanvasGroup : Component
	{
		public float alpha;
	}

	// Orthographic, 1080 x 1920 pixels, 5 world units from the centre to the top edge.
	public class Camera : Behaviour
	{
		/// <summary>
		/// Gives the first camera in the scene whatever its tag, while Unity looks for the camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main => FindObjectOfType<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return this.transform.position + new Vector3((position.x - 540f) / 192f, (position.y - 960f) / 192f, position.z);
		}
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Time
	{
		public static float time;

		/// <summary>
		/// Fixed at one sixtieth of a second every frame, unlike Unity, where it is the measured
		/// frame time.
		/// </summary>
		public static float deltaTime = 1f / 60f;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	// The host sets the touches.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	// Kept in memory; an unset key reads 0.
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> ints = new Dictionary<string, int>();

		private static Dictionary<string, float> floats = new Dictionary<string, float>();

		public static int GetInt(string key) => ints.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => ints[key] = value;

		public static float GetFloat(string key) => floats.GetValueOrDefault(key);

		public static void SetFloat(string key, float value) => floats[key] = value;

		public static void DeleteAll()
		{
			ints.Clear();
			floats.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static void InitState(int seed) => random = new System.Random(seed);

		public static int Range(int min, int max) => random.Next(min, max);

		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// The engine's frame: scripts, coroutines and timers, bodies, triggers, destroys, time, scene loads.
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();

		// Builds the named scene's objects; set by the host.
		public static Action<string> build;

		internal static string next;

		internal static HashSet<GameObject> destroyed = new HashSet<GameObject>();

		private static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		private static HashSet<Component> started = new HashSet<Component>();

		private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void Load(string name)
		{
			scene.Clear();
			routines.Clear();
			started.Clear();
			touching.Clear();
			destroyed.Clear();
			next = null;
			build(name);
		}

		public static void Frame()
		{
			foreach (MonoBehaviour script in All<MonoBehaviour>())
			{
				if (started.Add(script))
				{
					Call(script, "Start");
				}
				Call(script, "Update");
			}
			foreach (var r in routines.ToArray())
			{
				if (Time.time >= r.at)
				{
					routines.Remove(r);
					Step(r.owner, r.routine);
				}
			}
			foreach (Rigidbody2D body in All<Rigidbody2D>())
			{
				body.transform.position += (Vector3)body.velocity * Time.deltaTime;
			}
			List<Collider2D> boxes = All<Collider2D>();
			// Every two boxes are tested, with no trigger flag or body needed. Unity raises
			// trigger messages only when one box is a trigger and a Rigidbody2D is involved.
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Collider2D a = boxes[i];
					Collider2D b = boxes[j];
					Vector3 d = a.transform.position - b.transform.position;
					bool overlap = Math.Abs(d.x) < (a.size.x + b.size.x) / 2f && Math.Abs(d.y) < (a.size.y + b.size.y) / 2f;
					string message = overlap ? (touching.Add((a, b)) ? "OnTriggerEnter2D" : null) : (touching.Remove((a, b)) ? "OnTriggerExit2D" : null);
					if (message != null)
					{
						Send(a, message, b);
						Send(b, message, a);
					}
				}
			}
			foreach (GameObject gameObject in destroyed)
			{
				Remove(gameObject);
			}
			destroyed.Clear();
			Time.time += Time.deltaTime;
			if (next != null)
			{
				Load(next);
			}
		}

		internal static List<T> All<T>()
		{
			return scene.SelectMany(g => g.components).OfType<T>().ToList();
		}

		internal static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
		}

		// Runs a coroutine to its next yield; a WaitForSeconds holds it that long.
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
			}
		}

		private static void Send(Collider2D box, string message, Collider2D other)
		{
			foreach (MonoBehaviour script in box.gameObject.components.OfType<MonoBehaviour>())
			{
				Call(script, message, other);
			}
		}

		private static void Remove(GameObject gameObject)
		{
			scene.Remove(gameObject);
			routines.RemoveAll(r => r.owner.gameObject == gameObject);
			touching.RemoveWhere(p => p.Item1.gameObject == gameObject || p.Item2.gameObject == gameObject);
			foreach (Transform child in gameObject.transform.children)
			{
				Remove(child.gameObject);
			}
			gameObject.components.ForEach(c => c.destroyed = true);
			gameObject.destroyed = true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;

		public Color32 color;

		/// <summary>
		/// A separate RectTransform, not the object's own transform as in Unity.
		/// </summary>
		public RectTransform rectTransform = new RectTransform();
	}

	public class Button : Component
	{
	}

	public class Slider : Component
	{
		public float minValue;

		public float maxValue = 1f;

		private float current;

		public float value { get => this.current; set => this.current = Math.Clamp(value, this.minValue, this.maxValue); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Carried out after the frame.
		public static void LoadScene(string sceneName)
		{
			Engine.next = sceneName;
		}
	}
}
