// Stand-in for the Unity engine: objects, frames, timers, prefs and scene loads. It draws nothing, simulates no physics and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static T FindObjectOfType<T> () {
			return Application.scene.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<T> ()).FirstOrDefault ();
		}

		/// <summary>
		/// Unlike Unity, the copy gets only a Transform; none of the original's components are
		/// cloned.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject (original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Removal is immediate here, while Unity destroys objects at the end of the frame.
		/// </summary>
		public static void Destroy (Object o) {
			if (o is Component c)
				c.gameObject.components.Remove (c);
			else
				Application.scene.Remove ((GameObject) o);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Application.scene.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public Component AddComponent (Type type) {
			var c = (Component) Activator.CreateInstance (type);
			c.gameObject = this;
			if (c is Transform t) {
				components.Remove (transform);
				transform = t;
			}
			components.Add (c);
			Call (c, "Awake");
			return c;
		}

		public T AddComponent<T> () where T : Component {
			return (T) AddComponent (typeof (T));
		}

		public Component GetComponent (Type type) {
			return components.Find (type.IsInstanceOfType);
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// A message that no component handles is ignored here, while Unity logs an error by
		/// default.
		/// </summary>
		public void SendMessage (string method, object value = null) {
			foreach (var c in components.ToArray ())
				Call (c, method, value);
		}

		public static GameObject Find (string name) {
			return Application.scene.Find (o => o.activeSelf && o.name == name);
		}

		internal static void Call (object target, string method, object value = null) {
			var m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (target, m.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		List<Timer> timers = new List<Timer> ();

		class Timer {
			public float left;
			public Action action;
		}

		public void Invoke (string method, float time) {
			timers.Add (new Timer { left = time, action = () => GameObject.Call (this, method) });
		}

		/// <summary>
		/// Only WaitForSeconds yields are handled; Unity also accepts null to wait one frame, which
		/// throws here.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ())
				timers.Add (new Timer { left = ((WaitForSeconds) routine.Current).seconds, action = () => StartCoroutine (routine) });
		}

		internal void Tick (float deltaTime) {
			foreach (var t in timers.ToArray ())
				if ((t.left -= deltaTime) <= 0) {
					timers.Remove (t);
					t.action ();
				}
		}
	}

	public class Transform : Component {
		public Vector3 position, localPosition, localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;
	}

	public class RectTransform : Transform { }

	public class Collider2D : Component { }

	public class Player : Component {
		bool playing;
		public bool isPlaying { get { return playing && gameObject.activeSelf; } }

		public void Play () {
			playing = gameObject.activeSelf;
		}
	}

	public class ParticleSystem : Player { }

	public class AudioSource : Player { }

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion { }

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class HideInInspector : Attribute { }

	public static class Mathf {
		public static int RoundToInt (float f) {
			return (int) Math.Round (f);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class PlayerPrefs {
		public static SortedDictionary<string, int> saved = new SortedDictionary<string, int> (StringComparer.Ordinal);

		public static int GetInt (string key) {
			saved.TryGetValue (key, out int value);
			return value;
		}

		public static void SetInt (string key, int value) {
			saved[key] = value;
		}
	}

	public static class Time {
		public static float timeScale = 1, deltaTime;
	}

	public static class Application {
		public static List<GameObject> scene = new List<GameObject> ();
		public static Action<int> sceneBuilder;
		public static int loadedLevel;

		/// <summary>
		/// The scene is rebuilt at once here, while Unity completes a level load in the next frame.
		/// </summary>
		public static void LoadLevel (int index) {
			scene.Clear ();
			loadedLevel = index;
			sceneBuilder (index);
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		public static void RunFrames (float seconds) {
			for (int frame = (int) Math.Round (seconds * 60); frame > 0; frame--) {
				Time.deltaTime = Time.timeScale / 60;
				var behaviours = scene.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
				foreach (var b in behaviours.Where (b => !b.started)) {
					b.started = true;
					GameObject.Call (b, "Start");
				}
				foreach (var b in behaviours) {
					GameObject.Call (b, "Update");
					b.Tick (Time.deltaTime);
				}
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
