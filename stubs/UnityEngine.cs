// Stand-in for the Unity engine, which can't run here: only the members that the scripts call,
// with Unity's behaviour where the jobs rest on it. Time.Frame and Input.Press are added: they
// play the engine's loop and the player's key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal static object Call (object target, string method)
		{
			MethodInfo found = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return found == null ? null : found.Invoke (target, null);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			all.Add (this);
			transform = AddComponent<Transform> ();
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Call (component, "Awake");
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value)
		{
			// This only sets the flag. Unity also calls OnEnable or OnDisable on the object's
			// behaviours when it activates or deactivates it.
			activeSelf = value;
		}

		public static GameObject Find (string name)
		{
			return all.FirstOrDefault (o => o.activeSelf && o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		List<Transform> children = new List<Transform> ();

		public void SetParent (Transform parent)
		{
			// The child is added to the new parent's list but stays in any earlier parent's list.
			// Unity's SetParent moves the child away from its old parent.
			parent.children.Add (this);
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal class Routine
		{
			public IEnumerator steps;
			public float wake;
		}

		internal static List<Routine> routines = new List<Routine> ();
		internal bool started;

		public static void print (object message)
		{
			Console.WriteLine (message);
		}

		public void StartCoroutine (IEnumerator steps)
		{
			Routine routine = new Routine { steps = steps };
			routines.Add (routine);
			Step (routine);
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)Call (this, methodName));
		}

		internal static void Step (Routine routine)
		{
			if (routine.steps.MoveNext ()) {
				WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
				routine.wake = Time.timeSinceLevelLoad + (wait == null ? 0f : wait.seconds);
			} else {
				routines.Remove (routine);
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float timeSinceLevelLoad { get; internal set; }

		/// <summary>
		/// One frame of Unity's loop: Start before a behaviour's first Update, then Update on each
		/// enabled behaviour of an active object, then the coroutines whose wait has passed.
		/// </summary>
		public static void Frame (float seconds)
		{
			Input.down = Input.pressed;
			Input.pressed = null;
			timeSinceLevelLoad += seconds * timeScale;
			foreach (GameObject o in GameObject.all.ToArray ()) {
				foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour> ().ToArray ()) {
					if (o.activeSelf && behaviour.enabled) {
						if (!behaviour.started) {
							behaviour.started = true;
							Object.Call (behaviour, "Start");
						}
						Object.Call (behaviour, "Update");
					}
				}
			}
			foreach (MonoBehaviour.Routine routine in MonoBehaviour.routines.ToArray ()) {
				if (MonoBehaviour.routines.Contains (routine) && timeSinceLevelLoad >= routine.wake)
					MonoBehaviour.Step (routine);
			}
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept in memory only and are lost when the process ends, unlike Unity, which
		/// saves them to disk.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		static T Get<T> (string key, T empty)
		{
			object value;
			return values.TryGetValue (key, out value) && value is T ? (T)value : empty;
		}

		public static void SetInt (string key, int value) { values [key] = value; }
		public static int GetInt (string key) { return Get (key, 0); }
		public static void SetFloat (string key, float value) { values [key] = value; }
		public static float GetFloat (string key) { return Get (key, 0f); }
		public static void SetString (string key, string value) { values [key] = value; }
		public static string GetString (string key) { return Get (key, ""); }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; } = "";

		/// <summary>
		/// Unloads the objects of the level and its coroutines, as Unity does; no scene is read.
		/// </summary>
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Time.timeSinceLevelLoad = 0f;
			GameObject.all.Clear ();
			MonoBehaviour.routines.Clear ();
		}
	}

	public static class Resources
	{
		public static Object Load (string path)
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists (folder) || Directory.GetFiles (folder, path + ".*").Length == 0)
				return null;
			// Any file with that name in a Resources folder beside the program gives an AudioClip
			// named after the path, whatever the file holds. Unity loads the asset as its own
			// type.
			return new AudioClip { name = path };
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool ignoreListenerVolume, ignoreListenerPause;

		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("plays " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static KeyCode? pressed, down;

		public static void Press (KeyCode key)
		{
			pressed = key;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return down == key;
		}
	}

	public class HideInInspectorAttribute : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
	}
}
