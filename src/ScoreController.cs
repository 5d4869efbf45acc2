/*
 * Redraws its GUIText on each GUI pass as the prefix text plus the current score.
 */
using UnityEngine;

public class ScoreController : MonoBehaviour {
	
	public string text;

	// Use this for initialization
	void Start () {
	
	}

	void OnGUI () {
		guiText.text = text + GameCounterController.score;
		
	}
}
