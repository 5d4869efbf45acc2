/*
 * Callback a FadingTween invokes once its sprite reaches the target alpha.
 */
using UnityEngine;

public abstract class FadingHandler : MonoBehaviour {

	public abstract void onFinish ();
}
