/*
 * Moves the player. Holding a stationary touch or Space raises its upward speed each frame up to
 * maxSpeed.y, and letting go hands vertical motion back to the physics body. It also switches the
 * air animation and particle trail, freezes on pause, and reports death to GameController on
 * hitting an obstacle.
 */
using UnityEngine;

public class MarsikController : MonoBehaviour {

	public Animator animator;
	public Vector2 speed = new Vector2 (0, 0);
	public Vector2 maxSpeed = new Vector2 (0, 10);
	private Touch touch;
	private bool isFlying;
	private bool isFalling;
	public float fallingThreshold;

	// Use this for initialization
	void Start () {
		// With gravity y at -9.81 this is -19.62; falling faster than that ends the air animation.
		fallingThreshold = Physics2D.gravity.y * 2;
	}
	
	// Update is called once per frame
	void Update () {
		if (GameController.isGameRunning)
		{
			if (Input.touchCount == 1) {
			
				touch = Input.GetTouch (0);
				if (touch.phase == TouchPhase.Stationary) {
				
					StartFlying ();
				
				} else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				
					StopFlying ();
				}
			}
		

			if (Input.GetKey (KeyCode.Space)) {
			
				StartFlying ();
			} else if (Input.GetKeyUp (KeyCode.Space)) {
			
				StopFlying ();
			}
		}
		
	}

	void FixedUpdate (){
		if (GameController.isGameRunning)
		{
			if (!isFlying) {
				// While not flying, speed.y follows the body's velocity, so gravity acts. The next
				// StartFlying then adds to that value and clamps it at 0 from below.
				speed.y = rigidbody2D.velocity.y;
			}
			rigidbody2D.velocity = new Vector2 (speed.x, speed.y);
			if (!isFalling) {
				if (rigidbody2D.velocity.y < fallingThreshold) {
					animator.SetBool ("isInAir", false);
					isFalling = true;
				}
			}
		
			animator.speed = GameController.globalSpeed;
			
		}
	}
	
	public void onGamePause()
	{
		animator.speed = 0;
		rigidbody2D.isKinematic = true;
	}
	
	public void onResumeGame()
	{
		animator.speed = GameController.globalSpeed;
		rigidbody2D.isKinematic = false;
	}

	private void died ()
	{	
		GameController.onPlayerDeath ();
		DestroyObject (gameObject);
	}

	void OnCollisionEnter2D (Collision2D collision)
	{
		if (collision.gameObject.tag.Equals ("2dObstacle")) {
			died();
		} else if (collision.gameObject.tag.Equals ("Floor")) {
			animator.SetBool ("isInAir", false);
			particleSystem.enableEmission = false; 
		}
	}

	void StartFlying ()
	{
		animator.SetBool ("isInAir", true);
		isFlying = true;
		isFalling = false;
		// For example, starting from 0 with globalSpeed 1, ten held frames reach the cap of 10.
		speed.y += GameController.globalSpeed;
		speed.y = Mathf.Clamp (speed.y, 0, maxSpeed.y);
		particleSystem.enableEmission = true;
			particleSystem.renderer.sortingLayerName = "ObstacleLayer";
		

	}

	void StopFlying ()
	{
		isFlying = false;
	}
}
