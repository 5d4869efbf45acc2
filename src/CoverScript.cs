/*
 * When firstRun is false, this finishes the fade at once, destroys the cover and sets firstRun
 * back.
 */
using UnityEngine;

public class CoverScript : MonoBehaviour {

	public FadingHandler fh;

	void Start () {
		if (!GlobalSettings.firstRun) {
			fh.onFinish();
			DestroyObject(gameObject);
			GlobalSettings.firstRun = true;
		}
	}
}
