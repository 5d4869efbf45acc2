/*
 * Scene names, two key strings, and the firstRun flag, which PlayButtonHandler clears and
 * CoverScript reads and sets back.
 */
using UnityEngine;

public class GlobalSettings : MonoBehaviour {

	public static string GAME_SCREEN = "GameScreen";
	public static string MAIN_MENU_SCREEN = "MainMenuScreen";
	public static string BEST_SCORE_KEY = "BestScore";
	public static string BEST_TIME_KEY = "BestTime";
	public static bool firstRun = true;
	

	void Awake () {

	}

	
}
