// Stand-in for Unity's input and camera (Input, Touch, TouchPhase, KeyCode, Camera). Nothing is
// rendered: the start sets each frame's touches and held keys, and a screen point is the world
// point with the same x and y.
using System.Collections.Generic;

namespace UnityEngine {

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Space, Escape }

	public struct Touch {

		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {

		/// <summary>
		/// Set by the start before each frame: the touches and the keys held in it.
		/// </summary>
		public static Touch[] touches = new Touch[0];
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		static HashSet<KeyCode> heldBefore = new HashSet<KeyCode> ();

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) {
			return touches[index];
		}

		public static bool GetKey (KeyCode key) {
			return held.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return held.Contains (key) && !heldBefore.Contains (key);
		}

		public static bool GetKeyUp (KeyCode key) {
			return !held.Contains (key) && heldBefore.Contains (key);
		}

		internal static void NextFrame () {
			heldBefore = held;
			held = new HashSet<KeyCode> (keys);
		}
	}

	public class Camera : Behaviour {

		public float aspect;

		/// <summary>
		/// The camera on the object tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				GameObject tagged = Engine.objects.Find (obj => obj.tag == "MainCamera");
				return tagged ? tagged.GetComponent<Camera> () : null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position;
		}
	}
}
