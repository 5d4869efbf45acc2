/*
 * Button action that loads the main menu scene on click; pressing and releasing do nothing.
 */
using UnityEngine;

public class MainMenuButtonHandler : ButtonHandler {

	public override void onButtonPressed ()
	{
		//do nothing
	}

	public override void onButtonClicked ()
	{
		Application.LoadLevel (GlobalSettings.MAIN_MENU_SCREEN);
	}

	public override void onButtonReleased ()
	{
		//do nothing
	}
}
