/*
 * After a slide, this resets the tween so startTween can run it again, and aims it back at (0, 25,
 * -10).
 */
using UnityEngine;

public class InfoPanelTransitionHandler : TransitionHandler {

	public override void onFinish ()
	{
		TransitionTween tt = GetComponent<TransitionTween>();
		tt.started = false;
		tt.finished = false;
		tt.to = new Vector3 (0, 25, -10);
	}
}
