/*
 * Callback a TransitionTween invokes when it reaches its target position.
 */
using UnityEngine;

public abstract class TransitionHandler : MonoBehaviour {

	public abstract void onFinish ();
}
