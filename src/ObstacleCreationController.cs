/*
 * Spawns the two obstacle prefabs at this object's x and the player's current y. Each has its own
 * timer and its own cap on how many are alive, counted in GameCounterController.
 */
using UnityEngine;

public class ObstacleCreationController : MonoBehaviour {

	public GameObject NAVSAT;
	public GameObject USSR;
	public Transform playerTransform;
	public int max_NAVSAT;
	public int max_USSR;
	public int creationInterval_NAVSAT;
	public int creationInterval_USSR;
	
	private float cic_NAVSAT;
	private float cic_USSR;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (GameController.isGameRunning && playerTransform != null) {
			
			// A spawn needs both a free slot and the timer past its interval. The timer resets
			// only on spawn, so at the cap it keeps growing and the next spawn comes as soon as a
			// slot frees.
			if (GameCounterController.c_USSR < max_USSR && cic_USSR > creationInterval_USSR) {
				
				Instantiate (USSR,
				             new Vector3 (transform.position.x,
				                          playerTransform.position.y,
				                          0),
				             Quaternion.identity);
				GameCounterController.c_USSR ++;
				cic_USSR = 0;
			}
			if (GameCounterController.c_NAVSAT < max_NAVSAT && cic_NAVSAT > creationInterval_NAVSAT) {
				
				Instantiate (NAVSAT,
				             new Vector3 (transform.position.x,
				             playerTransform.position.y,
				             0),
				             Quaternion.identity);
				GameCounterController.c_NAVSAT ++;
				cic_NAVSAT = 0;
				
			}
			
			cic_NAVSAT += Time.deltaTime;
			cic_USSR += Time.deltaTime;
			
		}
	}
}
