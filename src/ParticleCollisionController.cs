/*
 * Adds a score point when this object's particles hit an obstacle. It hides the obstacle's first
 * child sprite, retags it and turns on the obstacle's particles. lastHitHashCode skips repeated
 * hits from the same obstacle in a row.
 */
using UnityEngine;

public class ParticleCollisionController : MonoBehaviour {
	
	GameObject childObject;
	SpriteRenderer csr;
	private int lastHitHashCode = 0;
	// Use this for initialization
	void Start () {
		
		
		
	}
	
	void OnParticleCollision (GameObject other)
	{
		if (lastHitHashCode != other.GetHashCode ()) {
			childObject = other.transform.GetChild (0).gameObject;
						childObject.tag = "Respawn";
						csr = childObject.GetComponent<SpriteRenderer> ();
						csr.enabled = false;
						other.particleSystem.enableEmission = true;
						GameCounterController.score ++;
						
						
			lastHitHashCode = other.GetHashCode ();
		}
			
	}
}
