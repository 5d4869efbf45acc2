/*
 * When its fade completes, this re-enables the linked button so it answers touches again.
 */
using UnityEngine;

public class ButtonFadingHandler : FadingHandler {

	public ButtonController bc;

	public override void onFinish ()
	{
		bc.isActive = true;
	}
}
