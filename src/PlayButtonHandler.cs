/*
 * Loads the game scene on click and clears firstRun, so CoverScript then skips the cover.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class PlayButtonHandler : ButtonHandler {

	public override void onButtonPressed ()
	{
		//do nothing
	}

	public override void onButtonClicked ()
	{
		Application.LoadLevel (GlobalSettings.GAME_SCREEN);
		GlobalSettings.firstRun = false;
	}

	public override void onButtonReleased ()
	{
		//do nothing
	}
}
