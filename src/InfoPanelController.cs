/*
 * Drives the panel shown on pause and on death. It toggles which buttons and texts are visible and
 * clickable, and slides the panel in through a TransitionTween. On death it also records new bests
 * and fills in the final score and time.
 */
using UnityEngine;

public class InfoPanelController : MonoBehaviour {

	public TransitionTween popUp;
	
	public GUIText finalScore;
	public GUIText finalTime;
	public GUIText newRecord;
	public GameObject mainMenuButton;
	public GameObject reloadButton;
	public GameObject playButton;
	public GameObject pauseButton;
	public MarsikController player;
	
	// Use this for initialization
	void Start () {
	
		playButton.GetComponent<BoxCollider2D>().enabled = false;
		playButton.GetComponent<SpriteRenderer>().enabled = false;
		newRecord.enabled = false;
	}
	
	public void updateData()
	{
		newRecord.enabled = false;
		string scoreFlag = string.Empty, timeFlag = string.Empty;
		// The best time is kept in milliseconds. For example, 75.4 s gives 75400, and the text
		// shows 01:15.
		int timeInMilis = (int) (GameController.timeSpan.TotalSeconds * 1000);
		// Each check must run before its SetBest call, because afterwards the value equals the
		// stored best and would no longer count as a record.
		if(GooglePlayGamesController.isBestScore(GameCounterController.score)) 
		{
			scoreFlag = "+";
			GooglePlayGamesController.SetBestScore(GameCounterController.score);
			newRecord.enabled = true;
		}
		if(GooglePlayGamesController.isBestTime(timeInMilis)) 
		{
			timeFlag = "+";
			GooglePlayGamesController.SetBestTime(timeInMilis);
			newRecord.enabled = true;
		}

		GooglePlayGamesController.UpdateAchievementsLocaly();

		finalScore.text = scoreFlag +"Score: " + GameCounterController.score;
		finalTime.text = timeFlag +"Time: " + string.Format ("{0:D2}:{1:D2}", GameController.timeSpan.Minutes, GameController.timeSpan.Seconds);
		
	}

	public void onGamePause ()
	{
		finalScore.enabled = false;
		finalTime.enabled = false;

		// Hiding a button means disabling both its sprite and its collider; ButtonController's
		// point test finds only enabled colliders.
		reloadButton.GetComponent<BoxCollider2D>().enabled = false;
		reloadButton.GetComponent<SpriteRenderer>().enabled = false;
		playButton.GetComponent<BoxCollider2D>().enabled = true;
		playButton.GetComponent<SpriteRenderer>().enabled = true;
		
		pauseButton.GetComponent<BoxCollider2D>().enabled = false;
		pauseButton.GetComponent<SpriteRenderer>().enabled = false;

		// On pause the panel slides in using the TransitionTween on this object, while death uses
		// the popUp field.
		GetComponent<TransitionTween>().startTween();
		
	}

	public void onGameResume()
	{
		finalScore.enabled = true;
		finalTime.enabled = true;

		reloadButton.GetComponent<BoxCollider2D>().enabled = true;
		reloadButton.GetComponent<SpriteRenderer>().enabled = true;
		playButton.GetComponent<BoxCollider2D>().enabled = false;
		playButton.GetComponent<SpriteRenderer>().enabled = false;

		pauseButton.GetComponent<BoxCollider2D>().enabled = true;
		pauseButton.GetComponent<SpriteRenderer>().enabled = true;
	}

	public void onPlayerDeath ()
	{
		pauseButton.GetComponent<BoxCollider2D>().enabled = false;
		pauseButton.GetComponent<SpriteRenderer>().enabled = false;
		popUp.startTween();
		updateData ();

	}
}
