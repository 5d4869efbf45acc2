/*
 * On contact, lowers the live count matching the object's name, never below 0. It then destroys
 * the object and its parent, freeing a slot for the spawner.
 */
using UnityEngine;

public class ObstacleDestroyerController : MonoBehaviour {

	void OnCollisionEnter2D (Collision2D collision)
	{
		if (collision.gameObject.name.Contains ("USSR"))
		{
				GameCounterController.c_USSR --;
				if (GameCounterController.c_USSR < 0)
					GameCounterController.c_USSR = 0;
				
		} else if (collision.gameObject.name.Contains ("NAVSAT"))
		{
				GameCounterController.c_NAVSAT --;
				if (GameCounterController.c_NAVSAT < 0)
					GameCounterController.c_NAVSAT = 0;	
				
		}
		
		Destroy (collision.gameObject);
		Destroy (collision.gameObject.transform.parent.gameObject);
		
	}
}
