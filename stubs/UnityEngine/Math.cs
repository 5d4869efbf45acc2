// Stand-in for Unity's value types and math helpers (Vector2, Vector3, Quaternion, Color, Mathf):
// only what the game's scripts and the start use.
namespace UnityEngine {

	public struct Vector2 {

		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		/// <summary>
		/// Compares exactly.
		/// </summary>
		public override bool Equals (object other) {
			return other is Vector3 v && x == v.x && y == v.y && z == v.z;
		}

		public override int GetHashCode () {
			return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode ();
		}

		public override string ToString () {
			return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion {

		/// <summary>
		/// In this stub the identity carries no components, unlike Unity's, which is the rotation
		/// (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity = new Quaternion ();
	}

	public struct Color {

		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp (Color a, Color b, float t) {
			return new Color (Mathf.Lerp (a.r, b.r, t), Mathf.Lerp (a.g, b.g, t), Mathf.Lerp (a.b, b.b, t), Mathf.Lerp (a.a, b.a, t));
		}

		/// <summary>
		/// Compares exactly.
		/// </summary>
		public static bool operator == (Color a, Color b) {
			// Unity's Color == treats nearly equal colours as equal; this stub does not.
			return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a;
		}

		public static bool operator != (Color a, Color b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Color c && this == c;
		}

		public override int GetHashCode () {
			return r.GetHashCode () ^ g.GetHashCode () ^ b.GetHashCode () ^ a.GetHashCode ();
		}
	}

	public static class Mathf {

		public static float Clamp (float value, float min, float max) {
			return value < min ? min : (value > max ? max : value);
		}

		/// <summary>
		/// t is clamped to 0..1, so the end value is reached exactly.
		/// </summary>
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Clamp (t, 0, 1);
		}
	}
}
