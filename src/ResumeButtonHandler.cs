/*
 * Resumes the game and slides the pop-up to (-100, 25, -10) over 2 seconds; pressing and releasing
 * do nothing.
 */
using UnityEngine;

public class ResumeButtonHandler : ButtonHandler {
	
	public TransitionTween popUp;
	public override void onButtonClicked ()
	{
		popUp.to = new Vector3 (-100, 25, -10);
		popUp.duration = 2f;
		popUp.startTween ();
		GameController.resumeGame ();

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
