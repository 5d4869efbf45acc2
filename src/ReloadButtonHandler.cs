/*
 * Button action that reloads the game scene on click; GameController's Awake resets the shared
 * statics for the new run.
 */
using UnityEngine;

public class ReloadButtonHandler : ButtonHandler {

	public override void onButtonPressed ()
	{
		//do nothing
	}

	public override void onButtonClicked ()
	{
		Application.LoadLevel (GlobalSettings.GAME_SCREEN);
	}

	public override void onButtonReleased ()
	{
		//do nothing
	}
}
