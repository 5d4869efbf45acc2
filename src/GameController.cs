/*
 * Holds the run's shared static state: the running and dead flags, the speed multiplier, elapsed
 * game time, and the player and info panel. It coordinates pause, resume and death across them and
 * the ad banner. Awake resets the statics on each scene load. Start then publishes this scene's
 * player and panel into the statics that the static pause, resume and death methods use.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public static bool isGameRunning = true;
	public float globalSpeedForInspector;
	public static float globalSpeed = 1.0f;
	public float maxSpeed = 3.0f;
	public float incrementor = 0.00023f;
	public bool isInMainMenu = true;
	public static InfoPanelController infoPanelStatic;
	public InfoPanelController infoPanel;
	public static bool isPlayerDead;
	public static MarsikController playerStatic;
	public MarsikController player;
	public static System.TimeSpan timeSpan;
	
	
	public static float GAME_TIME;


	void Awake()
	{
		
		globalSpeed = 1f;
		isGameRunning = true;
		isPlayerDead = false;
		GAME_TIME = 0;
		
		
		
	}
	void Start () {
		
		infoPanelStatic = infoPanel;
		playerStatic = player;

		GoogleMobileAdsController.HideAd ();
		GoogleMobileAdsController.Init();
		GoogleMobileAdsController.HideAd ();
		

		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) && !isPlayerDead && isGameRunning)
        {
            pauseGame();
        }
		if (isGameRunning)
		{
			GAME_TIME += Time.deltaTime;
			globalSpeedForInspector = globalSpeed;
			// Speed rises by incrementor every running frame, not every second. With 0.00023 it
			// climbs from 1 to the cap of 3 in about 8,700 frames, roughly 145 s at 60 fps.
			globalSpeed = Mathf.Clamp (globalSpeed + incrementor, 1.0f, maxSpeed);
		}
	}

	public static void pauseGame()
	{
		isGameRunning = false;
		if (playerStatic)
		{
            playerStatic.onGamePause();
		}
		if (infoPanelStatic)
		{
			infoPanelStatic.onGamePause();
		}
		GoogleMobileAdsController.ShowAd ();
    }

    public static void resumeGame()
	{
		isGameRunning = true;
		if (playerStatic)
		{
            playerStatic.onResumeGame();
	    }
		if (infoPanelStatic)
		{
			infoPanelStatic.onGameResume();
		}
		GoogleMobileAdsController.HideAd ();
    }
	
	public static void onPlayerDeath()
	{
		isPlayerDead = true;
		isGameRunning = false;
		infoPanelStatic.onPlayerDeath();


		GoogleMobileAdsController.ShowAd();
	}


	void OnApplicationPause (bool pause)
	{
		if (isGameRunning && !isInMainMenu && pause) {
						pauseGame ();		
				}
		
	}
}
