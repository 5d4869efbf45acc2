using UnityEngine;

public class Timer : MonoBehaviour {
	
	
	public string text;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
	}

	void OnGUI () {
		if (GameController.isGameRunning) {
						// timeSpan is set only here, so it freezes on pause or death for the panel
						// and achievements.
						GameController.timeSpan = System.TimeSpan.FromSeconds (GameController.GAME_TIME);
						
						guiText.text = text + string.Format ("{0:D2}:{1:D2}", GameController.timeSpan.Minutes, GameController.timeSpan.Seconds);
				}
		
	}
}
