// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), a host
// program that these machines lack. It is not a rebuild of Unity: it keeps objects, components,
// transforms, time, input, PlayerPrefs, coroutines, box triggers and scene loads so that the game's
// scripts run as Unity runs them, and draws nothing. Host-side members (for the example and the
// tests) are marked "Host side".
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Deferred to the end of the frame, with the object's children; null does nothing.
		/// </summary>
		public static void Destroy(Object obj) {
			// Only GameObjects are queued. Destroying a component does nothing in this stub,
			// unlike Unity, which removes that component.
			if (obj is GameObject) {
				Engine.destroyed.Add((GameObject)obj);
			}
		}

		public static Object Instantiate(Object original) {
			return ((GameObject)original).Copy();
		}
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool gone;
		private bool activeSelf = true;
		private bool outOfScene;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			all.Add(this);
		}

		/// <summary>
		/// Host side: makes this object a prefab, kept out of the scene until instantiated.
		/// </summary>
		public GameObject KeepOutOfScene() {
			outOfScene = true;
			return this;
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool live {
			get {
				Transform root = transform;
				while (root.parent != null) {
					root = root.parent;
				}
				return !gone && !root.gameObject.outOfScene && activeInHierarchy;
			}
		}

		public void SetActive(bool value) {
			activeSelf = value;
			Awake();
		}

		private void Awake() {
			if (!live) {
				return;
			}
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				if (!b.awoken) {
					b.awoken = true;
					Engine.Call(b, "Awake");
				}
			}
			foreach (Transform child in transform) {
				child.gameObject.Awake();
			}
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Awake();
			return component;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T) {
					return (T)(object)c;
				}
			}
			return default(T);
		}

		/// <summary>
		/// Active objects of the scene only.
		/// </summary>
		public static GameObject Find(string name) {
			return all.FirstOrDefault(g => g.name == name && g.live);
		}

		/// <summary>
		/// Host side: the active objects of the scene, in the order they were made.
		/// </summary>
		public static List<GameObject> FindAllActive() {
			return all.Where(g => g.live).ToList();
		}

		public void SendMessage(string methodName, object value = null) {
			if (!Engine.Send(this, methodName, value == null ? new object[0] : new object[] { value })) {
				Console.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		internal GameObject Copy() {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(this, map);
			copy.name = name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToList()) {
				GameObject from = pair.Key as GameObject;
				if (from != null) {
					foreach (Component c in from.components) {
						Component made = (Component)Activator.CreateInstance(c.GetType());
						made.gameObject = (GameObject)pair.Value;
						made.gameObject.components.Add(made);
						map[c] = made;
					}
				}
			}
			foreach (KeyValuePair<Object, Object> pair in map.ToList()) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType) {
						if (t == typeof(MonoBehaviour)) {
							continue;
						}
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
						}
					}
				}
			}
			copy.Awake();
			return copy;
		}

		private static GameObject CopyTree(GameObject from, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(from.name);
			copy.activeSelf = from.activeSelf;
			copy.transform.position = from.transform.position;
			copy.transform.eulerAngles = from.transform.eulerAngles;
			map[from] = copy;
			map[from.transform] = copy.transform;
			foreach (Transform child in from.transform) {
				CopyTree(child.gameObject, map).transform.parent = copy.transform;
			}
			return copy;
		}

		private static object Remap(object value, Dictionary<Object, Object> map) {
			Object obj = value as Object;
			if (obj != null && map.ContainsKey(obj)) {
				return map[obj];
			}
			Object[] list = value as Object[];
			if (list != null) {
				Array remapped = Array.CreateInstance(list.GetType().GetElementType(), list.Length);
				for (int i = 0; i < list.Length; i++) {
					remapped.SetValue(Remap(list[i], map), i);
				}
				return remapped;
			}
			return value;
		}

		internal void DestroyNow() {
			if (gone) {
				return;
			}
			gone = true;
			foreach (Transform child in transform) {
				child.gameObject.DestroyNow();
			}
			all.Remove(this);
			if (transform.parent != null) {
				transform.parent.children.Remove(transform);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component, IEnumerable {
		private Vector3 localPosition;
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 eulerAngles;

		public Vector3 position {
			// World position is the parent's plus a local offset. Parent rotation and scale are
			// ignored here, unlike Unity, which applies both.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = world;
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public IEnumerator GetEnumerator() {
			return children.ToList().GetEnumerator();
		}

		/// <summary>
		/// Moves in world space. Unity's Translate with no space given moves along the object's own
		/// axes.
		/// </summary>
		public void Translate(Vector3 translation) {
			position += translation;
		}

		/// <summary>
		/// Adds the angles as plain numbers, while Unity turns the rotation about the object's own
		/// axes.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) {
			eulerAngles += new Vector3(xAngle, yAngle, zAngle);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Runs the routine to its first yield now; Engine.Frame resumes it.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			Engine.Coroutine c = new Engine.Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			Engine.Resume(c);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A box centred on its object, tested in x and y.
	/// </summary>
	public class Collider : Component {
		public bool enabled = true;
		public Vector2 size;
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Sprite : Object {
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		/// <summary>
		/// isPlaying never goes back to false in this stub, unlike Unity, where it does once the
		/// clip ends.
		/// </summary>
		public void Play() {
			isPlaying = true;
		}
	}

	public class Animation : Behaviour {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component {
		/// <summary>
		/// Nothing moves the body by its velocity in this stub, unlike Unity's physics.
		/// </summary>
		public Vector3 velocity;

		/// <summary>
		/// An impulse on a body of mass 1 changes its velocity by the force.
		/// </summary>
		public void AddForce(float x, float y, float z, ForceMode mode) {
			velocity += new Vector3(x, y, z);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator *(Vector2 v, float d) {
			return new Vector2(v.x * d, v.y * d);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0f);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 v, float d) {
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}

		/// <summary>
		/// Equal within 1e-5, as in Unity.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
		}

		public static bool operator !=(Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Vector3 && this == (Vector3)other;
		}

		public override int GetHashCode() {
			return 0;
		}

		public override string ToString() {
			return "(" + x + ", " + y + ", " + z + ")";
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Random {
		private static System.Random generator = new System.Random();

		public static void InitState(int seed) {
			generator = new System.Random(seed);
		}

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}

		/// <summary>
		/// The max can never come out here, while Unity's float Range can return it.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	/// <summary>
	/// Scaled time: a timeScale of 0 freezes time and deltaTime.
	/// </summary>
	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape }

	public static class Input {
		private static Dictionary<string, float> axes = new Dictionary<string, float>();
		private static HashSet<KeyCode> released = new HashSet<KeyCode>();
		private static HashSet<KeyCode> up = new HashSet<KeyCode>();

		public static bool GetKeyUp(KeyCode key) {
			return up.Contains(key);
		}

		public static float GetAxis(string axisName) {
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		/// <summary>
		/// Host side: the stick held at value until changed.
		/// </summary>
		public static void SetAxis(string axisName, float value) {
			axes[axisName] = value;
		}

		/// <summary>
		/// Host side: the key goes up in the next frame.
		/// </summary>
		public static void ReleaseKey(KeyCode key) {
			released.Add(key);
		}

		internal static void NextFrame() {
			up = released;
			released = new HashSet<KeyCode>();
		}
	}

	public static class PlayerPrefs {
		private static Dictionary<string, int> values = new Dictionary<string, int>();
		private static string path;

		/// <summary>
		/// Host side: the file that Save writes, one "key=value" a line; what it holds is loaded.
		/// </summary>
		public static void Open(string file) {
			path = file;
			values.Clear();
			if (File.Exists(file)) {
				foreach (string line in File.ReadAllLines(file)) {
					string[] parts = line.Split('=');
					values[parts[0]] = int.Parse(parts[1]);
				}
			}
		}

		public static int GetInt(string key, int defaultValue) {
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static void Save() {
			File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
		}
	}

	/// <summary>
	/// Host side: runs frames as Unity does.
	/// </summary>
	public static class Engine {
		internal class Coroutine {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float resumeAt;
		}

		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		private static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>
		/// One frame of the given length: Start, Update, coroutines, triggers, Destroy, scene load.
		/// </summary>
		public static void Frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			List<MonoBehaviour> behaviours = GameObject.FindAllActive().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in behaviours) {
				if (!b.started && b.enabled && b.gameObject.live) {
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				if (b.started && b.enabled && b.gameObject.live) {
					Call(b, "Update");
				}
			}
			foreach (Coroutine c in coroutines.ToList()) {
				// Coroutines stop here only when the owner's object is destroyed. Unity also stops
				// them when the object is deactivated.
				if (!c.owner.gameObject.gone && Time.time >= c.resumeAt) {
					Resume(c);
				}
			}
			Triggers();
			foreach (GameObject g in destroyed.ToList()) {
				g.DestroyNow();
			}
			destroyed.Clear();
			coroutines.RemoveAll(c => c.owner.gameObject.gone);
			if (SceneManager.pending != null) {
				Load();
			}
		}

		/// <summary>
		/// Every enabled pair is tested, with no trigger flag or Rigidbody needed, and no exit or
		/// stay messages are sent. Unity sends OnTriggerEnter only when one of the colliders is a
		/// trigger and one has a Rigidbody.
		/// </summary>
		private static void Triggers() {
			List<Collider> colliders = GameObject.FindAllActive().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					Vector3 pa = a.transform.position, pb = b.transform.position;
					if (Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y) {
						now.Add((a, b));
						if (!touching.Contains((a, b))) {
							Send(a.gameObject, "OnTriggerEnter", new object[] { b });
							Send(b.gameObject, "OnTriggerEnter", new object[] { a });
						}
					}
				}
			}
			touching = now;
		}

		private static void Load() {
			string scene = SceneManager.pending;
			SceneManager.pending = null;
			foreach (GameObject g in GameObject.all.ToList()) {
				g.gone = true;
			}
			GameObject.all.Clear();
			coroutines.Clear();
			touching.Clear();
			SceneManager.activeScene = scene;
			Console.WriteLine("Scene loaded: " + scene);
			Action build;
			if (SceneManager.builders.TryGetValue(scene, out build)) {
				build();
			}
		}

		internal static void Resume(Coroutine c) {
			try {
				if (c.routine.MoveNext()) {
					WaitForSeconds wait = c.routine.Current as WaitForSeconds;
					c.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
				}
				else {
					coroutines.Remove(c);
				}
			}
			catch (Exception e) {
				coroutines.Remove(c);
				Console.WriteLine("Exception in " + c.owner.GetType().Name + ": " + e.Message);
			}
		}

		/// <summary>
		/// Calls the method, public or private, on each MonoBehaviour of the object; false when none has it.
		/// </summary>
		internal static bool Send(GameObject target, string methodName, object[] args) {
			bool received = false;
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) {
				received |= Call(b, methodName, args);
			}
			return received;
		}

		internal static bool Call(MonoBehaviour b, string methodName, params object[] args) {
			MethodInfo method;
			if (!methods.TryGetValue((b.GetType(), methodName, args.Length), out method)) {
				method = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
				methods[(b.GetType(), methodName, args.Length)] = method;
			}
			if (method == null) {
				return false;
			}
			try {
				method.Invoke(b, args);
			}
			catch (TargetInvocationException e) {
				Console.WriteLine("Exception in " + b.GetType().Name + "." + methodName + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>
		/// Host side: the builder of each scene by name (none: an empty scene), and the scene loaded.
		/// </summary>
		public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		public static string activeScene;
		internal static string pending;

		/// <summary>
		/// The load happens at the end of the frame.
		/// </summary>
		public static void LoadScene(string sceneName) {
			pending = sceneName;
		}

		/// <summary>
		/// Loads like LoadScene, at the end of the frame, and returns nothing, unlike Unity, which
		/// loads in the background and returns an operation.
		/// </summary>
		public static void LoadSceneAsync(string sceneName) {
			pending = sceneName;
		}
	}
}
