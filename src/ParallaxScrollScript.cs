using UnityEngine;


public class ParallaxScrollScript : MonoBehaviour {

	public float speed;

	// Update is called once per frame
	void Update () {
		if (GameController.isGameRunning)
		{
			// The offset wraps to [0,1) for a positive product. For example, 0.1 × 1.5 × 10 s =
			// 1.5 gives 0.5.
			renderer.material.mainTextureOffset = new Vector2(speed * GameController.globalSpeed * GameController.GAME_TIME % 1f,0);

			
		}
	}
}
