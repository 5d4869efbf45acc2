/*
 * Moves this object toward to once started is set and startDelay has passed, then calls the
 * handler's onFinish. The handler can reset started and finished so the tween can be reused.
 */
using UnityEngine;

public class TransitionTween : MonoBehaviour {

	public TransitionHandler transitionHandler;
	public Vector3 to;
	public float duration;
	public float startDelay;
	
	private float elapsedTime;
	private float delayElapsedTime;
	public bool finished;
	public bool started;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (started && !finished) {
			
			delayElapsedTime += Time.deltaTime;
			if (delayElapsedTime >= startDelay) {

				elapsedTime += Time.deltaTime;
				// This lerps from the current position with a growing t, so the motion eases out.
				// It lands exactly on to once elapsedTime reaches duration, which the exact Equals
				// check depends on.
				float newX = Mathf.Lerp (transform.position.x, to.x, elapsedTime / duration);
				float newY = Mathf.Lerp (transform.position.y, to.y, elapsedTime / duration);
				float newZ = Mathf.Lerp (transform.position.z, to.z, elapsedTime / duration);
				transform.position = new Vector3 (newX, newY, newZ);
			
				if (transform.position.Equals (to)) {
					finished = true;
					delayElapsedTime = 0;
					elapsedTime = 0;
					transitionHandler.onFinish ();
				}

			}
			
		}
	}

	public void startTween(){
		started = true;
	}
}
