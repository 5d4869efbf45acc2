/*
 * Gives an obstacle a random start angle, then each running frame moves it left by speed times
 * globalSpeed and spins it by a fixed step. When the game is not running, it stops its particle
 * emission.
 */
using UnityEngine;

public class ObstacleController : MonoBehaviour {

	public float speed;
	public float someCrazyVariable;
	
	void Start ()
	{
		float randVar = Random.Range (-50, 50);
		transform.Rotate (new Vector3 (0, 0, randVar));
	}
	// Update is called once per frame
	void Update ()
	{
		if (GameController.isGameRunning)
		{
			transform.position = new Vector3 (transform.position.x - speed * GameController.globalSpeed,
			                                  transform.position.y,
			                                  transform.position.z);
			transform.Rotate (new Vector3 (0, 0, someCrazyVariable));
		} else {
			
			particleSystem.enableEmission = false;
		
		}
	}
}
