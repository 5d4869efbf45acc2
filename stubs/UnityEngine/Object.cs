// Stand-in for Unity's object model (UnityEngine.Object, Component, GameObject, Transform): only
// what the game's scripts call, plus AddComponent, GameObject.Find, Transform.localPosition and
// the parent setter, which the start uses to build its scenes.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		internal virtual bool alive { get { return !destroyed; } }

		/// <summary>
		/// As in Unity, a destroyed object counts as false and as equal to null.
		/// </summary>
		public static implicit operator bool (Object obj) {
			return !ReferenceEquals (obj, null) && obj.alive;
		}

		public static bool operator == (Object a, Object b) {
			return a ? ReferenceEquals (a, b) : !b;
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return base.Equals (other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		/// <summary>
		/// Destroys the whole object, its children with it, at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.destroyed.Add ((GameObject) obj);
		}

		public static void DestroyObject (Object obj) {
			Destroy (obj);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Copy ((GameObject) original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent) {
			GameObject copy = (GameObject) original.MemberwiseClone ();
			copy.components = new List<Component> ();
			foreach (Component component in original.components) {
				Component componentCopy = (Component) component.MemberwiseClone ();
				componentCopy.gameObject = copy;
				copy.components.Add (componentCopy);
			}
			copy.transform = copy.GetComponent<Transform> ();
			copy.transform.parentTransform = parent;
			copy.transform.children = new List<Transform> ();
			foreach (Transform child in original.transform.children) {
				copy.transform.children.Add (Copy (child.gameObject, copy.transform).transform);
			}
			Engine.objects.Add (copy);
			return copy;
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		internal override bool alive { get { return gameObject.alive; } }

		public Transform transform { get { return gameObject.transform; } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool awake;
		internal bool started;
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		/// <summary>
		/// A new object belongs to the scene being made.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (obj => obj.name == name);
		}
	}

	public class Transform : Component {

		public Vector3 localPosition;
		public Vector3 eulerAngles;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		/// <summary>
		/// The world position: a child's follows its parent's.
		/// </summary>
		public Vector3 position {
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}

		/// <summary>
		/// Setting it keeps the world position, as in Unity.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform = value;
				value.children.Add (this);
				position = world;
			}
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		public void Rotate (Vector3 eulers) {
			eulerAngles = eulerAngles + eulers;
		}
	}
}
