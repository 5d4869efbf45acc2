/*
 * When its fade completes, this starts every fader in the array at once.
 */
using UnityEngine;

public class MarsikFadeHandler : FadingHandler {

	public FadingTween[] faders = new FadingTween[3];

	public override void onFinish ()
	{

		foreach (FadingTween fader in faders) {
				fader.started = true;
		}
	
	}
}
