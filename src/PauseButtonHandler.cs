/*
 * Button action that pauses the game on click; pressing and releasing do nothing.
 */
using UnityEngine;

public class PauseButtonHandler : ButtonHandler {

	public override void onButtonClicked ()
	{
		GameController.pauseGame();
	}

	public override void onButtonPressed ()
	{
		//do nothing
	}

	public override void onButtonReleased ()
	{
		//do nothing
	}
}
