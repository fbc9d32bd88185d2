// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts
// call, and the engine's own part that the start drives (the scene, prefabs, frames, contacts and
// devices). Physics, rendering, sound and art are not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	// Only keeps the angles that Rotate turns by, since nothing is rendered.
	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T>();
		internal virtual Component Copy () => (Component)MemberwiseClone();
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public void Rotate (Vector3 eulers) => rotation.eulerAngles += eulers;
	}

	public class Collider2D : Component { }

	public class AudioClip { }

	public class AudioSource : Component {
		// There is no speaker: a line says that the sound played.
		public void PlayOneShot (AudioClip clip) => Console.WriteLine("sound played");
	}

	public class GameObject {
		public string tag;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public readonly List<Component> components = new List<Component>();

		// A prefab is kept out of the scene until Instantiate puts a copy in.
		public GameObject (string tag, bool prefab = false) {
			this.tag = tag;
			transform = AddComponent<Transform>();
			if(!prefab) Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public T AddComponent<T> () where T : Component, new() => (T)Add(new T());
		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();
		public void SetActive (bool value) => activeSelf = value;
		/// <summary>
		/// A tag that is not defined gives null here (and an empty array below), where Unity
		/// throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindGameObjectWithTag (string tag) => FindWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();

		Component Add (Component component) {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal GameObject Copy (Vector3 position, Quaternion rotation) {
			var copy = new GameObject(tag) { activeSelf = activeSelf };
			// Copied components keep the prefab's field values as they are, so a field that points
			// at something inside the prefab still points there; Unity's Instantiate redirects
			// such references to the copy.
			foreach(var component in components.Where(c => c != transform)) copy.Add(component.Copy());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		// Coroutines and repeating invokes, each with the frame it resumes at.
		List<(IEnumerator routine, int frame)> routines = new List<(IEnumerator, int)>();

		public static GameObject Instantiate (GameObject original) => original.Copy(original.transform.position, original.transform.rotation);
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) => original.Copy(position, rotation);
		public static void Destroy (GameObject obj) { if(obj != null) Engine.destroyed.Add(obj); }
		public static void DestroyObject (GameObject obj) => Destroy(obj);

		public void StartCoroutine (string methodName) => Run((IEnumerator)Engine.Send(this, methodName));
		public void InvokeRepeating (string methodName, float time, float repeatRate) => Run(Repeat(methodName, time, repeatRate));

		IEnumerator Repeat (string methodName, float time, float repeatRate) {
			yield return new WaitForSeconds(time);
			while(true){
				Engine.Send(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}

		void Run (IEnumerator routine) {
			if(routine.MoveNext()) routines.Add((routine, Engine.frames + Engine.Frames((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal void Resume () {
			foreach(var due in routines.Where(r => r.frame <= Engine.frames).ToList()){
				routines.Remove(due);
				Run(due.routine);
			}
		}

		internal override Component Copy () {
			var copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			copy.routines = new List<(IEnumerator, int)>();
			return copy;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public static class Time {
		/// <summary>
		/// Fixed at 0.02 s for every frame, where Unity measures each frame's real length.
		/// </summary>
		public static float deltaTime => 0.02f;
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static float Range (float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine(message);
	}

	public enum CursorLockMode { None, Locked, Confined }

	public static class Cursor {
		public static bool visible = true;
		public static CursorLockMode lockState;
	}

	public enum KeyCode { None, Q }

	// The host sets the devices for one frame.
	public static class Input {
		public static float mouseX;
		public static int mouseButtonDown = -1;
		public static KeyCode keyDown;
		/// <summary>
		/// Any other axis name gives 0 here, where Unity throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis (string axisName) => axisName == "Mouse X" ? mouseX : 0;
		public static bool GetMouseButtonDown (int button) => button == mouseButtonDown;
		public static bool GetKeyDown (KeyCode key) => key == keyDown;
	}

	public static class Application {
		public static bool quitAsked;
		/// <summary>
		/// Only raises a flag that the host's loop checks, where Unity closes the running player.
		/// </summary>
		public static void Quit () => quitAsked = true;
	}

	// The engine's loop that the host drives: the loaded scene, its frames, contacts and loads.
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		public static int frames;
		internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
		internal static int? sceneToLoad;

		public static int Frames (float seconds) => (int)Math.Round(seconds / Time.deltaTime);

		public static void Load (int sceneBuildIndex) {
			objects.Clear();
			destroyed.Clear();
			sceneToLoad = null;
			builders[sceneBuildIndex]();
		}

		public static void Frame () {
			frames++;
			var scene = objects.ToList();
			foreach(var script in Scripts(scene).Where(s => !s.started)){
				script.started = true;
				Send(script, "Start");
			}
			foreach(var script in Scripts(scene)) Send(script, "Update");
			foreach(var script in Scripts(scene)) script.Resume();
			objects.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			Input.mouseX = 0;
			Input.mouseButtonDown = -1;
			Input.keyDown = KeyCode.None;
			if(sceneToLoad is int index) Load(index);
		}

		// No physics: the host says that two objects touch.
		public static void Touch (GameObject a, GameObject b) {
			Enter(a, b.GetComponent<Collider2D>());
			Enter(b, a.GetComponent<Collider2D>());
		}

		static void Enter (GameObject obj, Collider2D other) {
			foreach(var script in obj.components.OfType<MonoBehaviour>().ToList()) Send(script, "OnTriggerEnter2D", other);
		}

		static IEnumerable<MonoBehaviour> Scripts (List<GameObject> scene) =>
			scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>());

		internal static object Send (MonoBehaviour script, string methodName, params object[] args) =>
			script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static void LoadScene (int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
	}
}
