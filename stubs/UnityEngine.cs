// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts and the host use.
// Objects, components and transforms hold their values; there is no rendering, sound or physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public class Object {
		string _name;
		internal bool dead;
		public virtual string name { get => _name; set => _name = value; }
		public static implicit operator bool(Object o) => o is not null && !o.dead;
		public static GameObject Instantiate(GameObject original) => Engine.Copy(original);
		public static void Destroy(Object o) => Engine.Destroy(o);
		public static void DestroyImmediate(Object o) => Engine.Destroy(o);
		public static void DontDestroyOnLoad(GameObject o) => o.keep = true;
		public static T FindObjectOfType<T>() where T : Object => Engine.Find(typeof(T)) as T;
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, asset;
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name = "GameObject") {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.Activate(this, value);
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Searches inactive children too, unlike Unity, whose default call returns only components
		/// on active objects.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class =>
			GetComponent<T>() ?? transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b && !Engine.building && !asset && activeInHierarchy) Engine.Wake(b);
			return c;
		}

		public void SendMessage(string methodName, object value) {
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
	}

	public class Behaviour : Component {
		bool on = true;
		internal bool awoken, started;
		public bool enabled {
			get => on;
			set {
				if (on == value) return;
				on = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Send((MonoBehaviour)this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component {
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);
		public Vector3 position {
			// Adds only the parent's position, so parent rotation and scale are ignored, unlike
			// Unity.
			get => up is null ? localPosition : up.position + localPosition;
			set => localPosition = up is null ? value : value - up.position;
		}
		public Vector3 eulerAngles {
			get => up is null ? localEulerAngles : up.eulerAngles + localEulerAngles;
			set => localEulerAngles = up is null ? value : value - up.eulerAngles;
		}
		public Transform parent {
			get => up;
			// Keeps the local position, so the world position shifts with the new parent, unlike
			// Unity, which keeps the world position.
			set { up?.children.Remove(this); up = value; value?.children.Add(this); }
		}
		public Transform root => up is null ? this : up.root;
		public void Rotate(float x, float y, float z) => localEulerAngles += new Vector3(x, y, z);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Camera : Behaviour {
		public static Camera main => (Camera)Engine.Find(typeof(Camera));
	}

	public class Texture : Object { }
	public class AudioClip : Object { }

	public class Material {
		public Color color;
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Collider : Component {
		public bool enabled = true, isTrigger;
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component {
		public bool isKinematic, freezeRotation;
	}

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics {
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which stops the two colliders from colliding.
		/// </summary>
		public static void IgnoreCollision(Collider a, Collider b) { }

		// Straight down only: each enabled, solid collider counts as the level plane at its object's height.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) {
			var c = Engine.Components().OfType<Collider>()
				.Where(k => k.enabled && !k.isTrigger && k.transform.position.y < origin.y)
				.OrderByDescending(k => k.transform.position.y).FirstOrDefault();
			hit = new RaycastHit { collider = c, point = c ? new Vector3(origin.x, c.transform.position.y, origin.z) : origin };
			return c;
		}
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour {
		public bool playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only sets the flag, which never turns false again, unlike Unity, where isPlaying turns
		/// false when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class CanvasGroup : Behaviour {
		public bool interactable = true;
		public float alpha = 1;
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void Save() {
			if (Engine.prefsFile != null) File.WriteAllLines(Engine.prefsFile, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		/// <summary>
		/// Prints the address instead of opening it in a browser as Unity does.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
		public static void Quit() {
			Engine.Quit = true;
			Console.WriteLine("Application quit");
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime => Engine.FrameSeconds * timeScale;
	}

	public enum KeyCode { Space, Escape }

	public static class Input {
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		/// <summary>
		/// True on every frame the key is in the pressed set, like GetKey, unlike Unity, which is
		/// true only in the frame of release.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) => keys.Contains(key);
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation {
		public bool isDone { get; internal set; }
		public float progress => isDone ? 1 : 0;
	}

	public class ExecuteInEditMode : Attribute { }
}
