/*
 * Callbacks a ButtonController invokes on press, on click (touch ended) and on cancel.
 */
using UnityEngine;

public abstract class ButtonHandler : MonoBehaviour {

	public abstract void onButtonPressed();
	public abstract void onButtonClicked ();
	public abstract void onButtonReleased();
}
