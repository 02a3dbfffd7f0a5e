// Stand-in for the Unity engine (UnityEngine): objects, components, the frame loop, scenes,
// resources, saved settings and the device. Only what the game calls; the host drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original) {
			// Only prefabs from Resources.Load can be instantiated here, and Awake then runs for
			// every pending component; Unity clones any Object.
			GameObject obj = ((Prefab)original).build();
			Engine.Awaken();
			return obj;
		}
		/// <summary>
		/// Only a GameObject can be destroyed here; passing a component throws
		/// InvalidCastException, whereas Unity removes just that component.
		/// </summary>
		public static void Destroy(Object obj) { Engine.destroyQueue.Add((GameObject)obj); }
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	// What Resources.Load returns for a prefab: the host's function that builds it.
	public class Prefab : Object {
		public Func<GameObject> build;
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool activeSelfValue = true, kept;
		internal List<Component> components = new List<Component>();
		public RectTransform transform { get; }

		public GameObject(string name = "GameObject") {
			this.name = name;
			transform = new RectTransform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy {
			get { return activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// This only sets the flag; OnEnable and OnDisable are not called, unlike in Unity.
		/// </summary>
		public void SetActive(bool value) { activeSelfValue = value; }

		void Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			// Awake waits for the next Engine.Awaken, unlike Unity's AddComponent, which calls
			// Awake at once on an active object.
			if (c is MonoBehaviour b) Engine.unawake.Add(b);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			Attach(c);
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		public static GameObject Find(string name) {
			return Engine.Active().FirstOrDefault(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.Active().FirstOrDefault(o => o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component, IEnumerable {
		internal List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition;

		/// <summary>
		/// worldPositionStays is ignored, and no position is changed.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays = true) {
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}
		public Transform GetChild(int index) { return children[index]; }
		public int childCount { get { return children.Count; } }
		public int GetSiblingIndex() { return parent == null ? 0 : parent.children.IndexOf(this); }
		public Transform root { get { return parent == null ? this : parent.root; } }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
		public Rect rect { get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); } }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		internal void Call(string method) {
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(new Engine.Routine { owner = this, body = routine });
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The player loop that the host and the tests drive: one frame is 50 ms of game time.
	public static class Engine {
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public long frame, at; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> unawake = new List<MonoBehaviour>();
		internal static List<GameObject> destroyQueue = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		internal static string pendingScene;
		public static string scene;
		internal static long frame, milliseconds;
		public static bool quit;

		public static void Reset() {
			objects.Clear(); unawake.Clear(); destroyQueue.Clear(); routines.Clear();
			scenes.Clear(); prefabs.Clear(); PlayerPrefs.values.Clear();
			pendingScene = scene = null; frame = milliseconds = 0; quit = false; Input.pressed = null; Purchasing.AppStore.pays = false;
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = build; }

		// Every object in hierarchy order: roots in the order they were made, each followed by its children.
		static IEnumerable<GameObject> All() {
			foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList())
				foreach (GameObject o in Walk(root)) yield return o;
		}
		static IEnumerable<GameObject> Walk(GameObject o) {
			yield return o;
			foreach (Transform child in o.transform.children.ToList())
				foreach (GameObject d in Walk(child.gameObject)) yield return d;
		}
		public static IEnumerable<GameObject> Active() { return All().Where(o => o.activeInHierarchy); }

		internal static void Awaken() {
			while (unawake.Count > 0) {
				MonoBehaviour b = unawake[0];
				unawake.RemoveAt(0);
				b.Call("Awake");
			}
		}

		public static void Step(float seconds) {
			// Each frame is a fixed 50 ms and at least one frame runs even for 0 seconds, whereas
			// Unity's frame time varies.
			for (int i = Math.Max(1, (int)Math.Round(seconds * 20)); i > 0 && !quit; i--) Frame();
		}

		static void Frame() {
			frame++;
			milliseconds += 50;
			Awaken();
			List<MonoBehaviour> live = Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started)) {
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in live.Where(b => b.gameObject.activeInHierarchy)) b.Call("Update");
			Input.pressed = null;
			foreach (Routine r in routines.ToList()) {
				if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (frame >= r.frame && milliseconds >= r.at) {
					routines.Remove(r);
					Resume(r);
				}
			}
			foreach (GameObject o in destroyQueue.ToList()) Remove(o);
			destroyQueue.Clear();
			if (pendingScene != null) {
				foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Remove(o);
				scene = pendingScene;
				pendingScene = null;
				scenes[scene]();
				Awaken();
			}
		}

		internal static void Resume(Routine r) {
			if (!r.body.MoveNext()) return;
			r.frame = frame + 1;
			r.at = r.body.Current is WaitForSeconds w ? milliseconds + (long)Math.Round(w.seconds * 1000) : 0;
			routines.Add(r);
		}

		static void Remove(GameObject o) {
			o.transform.SetParent(null);
			foreach (GameObject d in Walk(o).ToList()) {
				d.destroyed = true;
				foreach (Component c in d.components) c.destroyed = true;
				objects.Remove(d);
			}
		}
	}

	public static class Resources {
		public static Object Load(string path) {
			return Engine.prefabs.TryGetValue(path, out Func<GameObject> build) ? new Prefab { name = path, build = build } : null;
		}

		/// <summary>
		/// This returns a new named asset even when nothing exists at the path, where Unity returns
		/// null; a TextAsset reads Resources/path.txt beside the program.
		/// </summary>
		public static T Load<T>(string path) where T : Object, new() {
			T asset = new T { name = path };
			if (asset is TextAsset text) text.text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt"));
			return asset;
		}
	}

	// Art and sound are missing: each asset is a blank placeholder named by its path.
	public class Sprite : Object { }
	public class Texture2D : Object { }
	public class AudioClip : Object { }
	public class TextAsset : Object { public string text; }

	public class AudioSource : Component {
		public AudioClip clip;
		/// <summary>
		/// This stays true until Stop, while Unity clears it when the clip ends; Play and
		/// PlayOneShot only print the clip name.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Console.WriteLine("[sound] " + clip?.name); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip one) { Console.WriteLine("[sound] " + one.name); }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory and Engine.Reset clears them, unlike Unity, which keeps them
		/// between runs.
		/// </summary>
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static KeyCode? pressed;
		// The host presses a key for one frame.
		public static void Press(KeyCode key) { pressed = key; }
		public static bool GetKeyDown(KeyCode key) { return pressed == key; }
	}

	public static class Application {
		public static void Quit() { Engine.quit = true; }
		/// <summary>
		/// Prints the URL instead of opening it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
	}

	public static class Handheld {
		public static void Vibrate() { Console.WriteLine("[vibrate]"); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf {
		public static float Round(float f) { return MathF.Round(f); }
		public static int CeilToInt(float f) { return (int)MathF.Ceiling(f); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// Unity loads the scene at the end of the frame.
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
	}
}
