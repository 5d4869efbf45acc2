// Stand-in for Unity's rendering and animation components (Renderer, Material, SpriteRenderer,
// Sprite, Animator, GUIText). Nothing is drawn: each keeps the values that the scripts set.
using System.Collections.Generic;

namespace UnityEngine {

	public class Material {

		public Vector2 mainTextureOffset;
	}

	public class Renderer : Behaviour {

		public Material material;
		public string sortingLayerName = "Default";
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Renderer {

		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Animator : Behaviour {

		public float speed = 1;
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}
	}

	public class GUIText : Behaviour {

		public string text = "";
	}
}
