/*
 * Static counts of live obstacles of each kind and the score. They are reset on Awake and mirrored
 * each frame into instance fields for the Inspector.
 */
using UnityEngine;

public class GameCounterController : MonoBehaviour {

	public static int c_NAVSAT = 0;
	public static int c_USSR = 0;
	public static int score = 0;
	public int score_i;
	public int c_NAVSAT_i;
	public int c_USSR_i;

	private void Awake()
	{
		c_NAVSAT = 0;
		c_USSR = 0;
		score = 0;
		
		
		
	}

	void Update () {
		c_NAVSAT_i = c_NAVSAT;
		c_USSR_i = c_USSR;
		score_i = score;
	}

}
