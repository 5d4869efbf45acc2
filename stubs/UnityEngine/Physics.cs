// Stand-in for Unity's 2D physics and particles (Physics2D, Collider2D, BoxCollider2D, Rigidbody2D,
// Collision2D, the 3D BoxCollider that particles hit, ParticleSystem). No real physics engine:
// boxes are axis-aligned and centred on their objects, bodies fall and stop on colliders that
// have no body, and particles sweep one box that the scene sets.
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {

		public Vector2 size = new Vector2 (1, 1);
	}

	/// <summary>
	/// A 3D collider: the only kind that particles hit.
	/// </summary>
	public class BoxCollider : Component {

		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class Rigidbody2D : Component {

		public Vector2 velocity;
		public bool isKinematic;
	}

	public class Collision2D {

		public GameObject gameObject;
	}

	public class ParticleSystem : Component {

		public bool enableEmission = true;
		/// <summary>
		/// The box that the particles sweep, set by the scene, and its offset from the object.
		/// </summary>
		public Vector2 boxSize;
		public Vector2 boxOffset;
	}

	public static class Physics2D {

		public static Vector2 gravity = new Vector2 (0, -9.81f);
		static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)> ();

		public static Collider2D OverlapPoint (Vector2 point) {
			return Engine.Live<BoxCollider2D> ().Find (box => box.enabled && Overlap (box.transform.position, box.size, point, new Vector2 (), true));
		}

		internal static void Step () {
			List<BoxCollider2D> boxes = Engine.Live<BoxCollider2D> ().FindAll (box => box.enabled);
			foreach (Rigidbody2D body in Engine.Live<Rigidbody2D> ()) {
				if (!body.isKinematic) {
					Move (body, boxes);
				}
			}
			HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					if ((a.rigidbody2D || b.rigidbody2D) && Overlap (a.transform.position, a.size, b.transform.position, b.size, true)) {
						touching.Add ((a, b));
						if (!contacts.Contains ((a, b))) {
							Engine.SendMessage (a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
							Engine.SendMessage (b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
						}
					}
				}
			}
			contacts = touching;
			foreach (ParticleSystem particles in Engine.Live<ParticleSystem> ()) {
				if (particles.enableEmission) {
					foreach (BoxCollider target in Engine.Live<BoxCollider> ()) {
						if (Overlap (particles.transform.position + particles.boxOffset, particles.boxSize, target.transform.position, new Vector2 (target.size.x, target.size.y), true)) {
							Engine.SendMessage (particles.gameObject, "OnParticleCollision", target.gameObject);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gravity, then the move; a body that runs into a collider with no body stops against it.
		/// </summary>
		static void Move (Rigidbody2D body, List<BoxCollider2D> boxes) {
			body.velocity.y += gravity.y * Time.deltaTime;
			Transform transform = body.transform;
			transform.position = transform.position + new Vector2 (body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime);
			BoxCollider2D own = body.GetComponent<BoxCollider2D> ();
			foreach (BoxCollider2D wall in boxes) {
				if (!wall.rigidbody2D && Overlap (transform.position, own.size, wall.transform.position, wall.size, false)) {
					float side = body.velocity.y > 0 ? -1 : 1;
					Vector3 stop = transform.position;
					stop.y = wall.transform.position.y + side * (wall.size.y + own.size.y) / 2;
					transform.position = stop;
					body.velocity.y = 0;
				}
			}
		}

		/// <summary>
		/// Whether two boxes overlap, or also only touch.
		/// </summary>
		static bool Overlap (Vector3 a, Vector2 sizeA, Vector3 b, Vector2 sizeB, bool touchCounts) {
			float dx = System.Math.Abs (a.x - b.x) - (sizeA.x + sizeB.x) / 2;
			float dy = System.Math.Abs (a.y - b.y) - (sizeA.y + sizeB.y) / 2;
			return touchCounts ? dx <= 0 && dy <= 0 : dx < 0 && dy < 0;
		}
	}
}
