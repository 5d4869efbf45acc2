// Stand-in for the Unity engine's player loop and its small services (Application, Time, Debug,
// PlayerPrefs, Random, the script attributes). Engine holds the hooks that the start uses to play
// the host's part: registering and loading scenes, stepping frames, sending the app to the
// background.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> destroyed = new List<GameObject> ();
		internal static string pendingLevel;

		/// <summary>
		/// Every object of the old scene goes, statics stay, and the new scene's objects are made.
		/// </summary>
		public static void Load (string name) {
			foreach (GameObject obj in objects) {
				obj.destroyed = true;
			}
			objects.Clear ();
			pendingLevel = null;
			Application.loadedLevelName = name;
			scenes[name] ();
			Console.WriteLine ("Loaded " + name);
		}

		/// <summary>
		/// Takes a template out of the scene, so that only its copies run.
		/// </summary>
		public static GameObject Prefab (GameObject template) {
			TakeOut (template, false);
			return template;
		}

		/// <summary>
		/// One frame of 1/60 s.
		/// </summary>
		public static void Step () {
			Input.NextFrame ();
			foreach (MonoBehaviour script in Live<MonoBehaviour> ()) {
				if (!script.awake && script.enabled) {
					script.awake = true;
					Send (script, "Awake");
				}
			}
			foreach (MonoBehaviour script in Live<MonoBehaviour> ()) {
				if (script.awake && !script.started && script.enabled) {
					script.started = true;
					Send (script, "Start");
				}
			}
			SendToAll ("FixedUpdate");
			Physics2D.Step ();
			SendToAll ("Update");
			SendToAll ("OnGUI");
			foreach (GameObject obj in destroyed) {
				TakeOut (obj, true);
			}
			destroyed.Clear ();
			if (pendingLevel != null) {
				Load (pendingLevel);
			}
		}

		/// <summary>
		/// The app goes to the background.
		/// </summary>
		public static void ApplicationPause () {
			SendToAll ("OnApplicationPause", true);
		}

		internal static List<T> Live<T> () where T : Component {
			List<T> found = new List<T> ();
			foreach (GameObject obj in objects) {
				foreach (Component component in obj.components) {
					if (component is T match) {
						found.Add (match);
					}
				}
			}
			return found;
		}

		internal static void SendMessage (GameObject obj, string message, object argument) {
			foreach (Component component in obj.components) {
				if (component is MonoBehaviour script) {
					Send (script, message, argument);
				}
			}
		}

		static void SendToAll (string message, params object[] arguments) {
			foreach (MonoBehaviour script in Live<MonoBehaviour> ()) {
				if (script.started) {
					Send (script, message, arguments);
				}
			}
		}

		/// <summary>
		/// Messages are found by name, public or private, and reach enabled scripts only.
		/// </summary>
		static void Send (MonoBehaviour script, string message, params object[] arguments) {
			MethodInfo method = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && script.enabled) {
				method.Invoke (script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}

		static void TakeOut (GameObject obj, bool destroy) {
			obj.destroyed = destroy;
			objects.Remove (obj);
			foreach (Transform child in obj.transform.children) {
				TakeOut (child.gameObject, destroy);
			}
		}
	}

	public static class Application {

		public static string loadedLevelName;

		/// <summary>
		/// The scene is loaded at the end of the current frame.
		/// </summary>
		public static void LoadLevel (string name) {
			if (!Engine.scenes.ContainsKey (name)) {
				throw new ArgumentException ("No scene is registered under the name " + name);
			}
			Engine.pendingLevel = name;
		}
	}

	public static class Time {

		public const float deltaTime = 1f / 60;
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Keeps ints by key for the run.
	/// </summary>
	public static class PlayerPrefs {

		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static bool HasKey (string key) {
			return ints.ContainsKey (key);
		}

		public static int GetInt (string key) {
			ints.TryGetValue (key, out int value);
			return value;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Random {

		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public class RequireComponent : Attribute {

		public RequireComponent (Type type) {
		}
	}

	public class ExecuteInEditMode : Attribute {
	}
}
