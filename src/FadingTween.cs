/*
 * Fades this sprite's alpha to 1 (IN) or 0 (OUT) over duration seconds, then calls the handler's
 * onFinish. It waits until started is set and startDelay has passed.
 */
using UnityEngine;

public class FadingTween : MonoBehaviour {

	public FadingHandler fadingHandler;
	public float duration;
	public float startDelay;
	public Fade fadeType;
	public enum Fade {IN, OUT};

	private float elapsedTime;
	private float delayElapsedTime;
	private Color colorStart;
	private Color colorEnd;
    private SpriteRenderer spriteRenderer;
	private bool finished;
	public bool started;
	
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		colorStart = spriteRenderer.color;
		colorEnd = new Color(colorStart.r, colorStart.g, colorStart.b, (fadeType.Equals(Fade.IN) ? 1 : 0));

	}
	
	// Update is called once per frame
	void Update () {
		if (started && !finished) {
			delayElapsedTime += Time.deltaTime;
			if (delayElapsedTime >= startDelay) {

				elapsedTime += Time.deltaTime;
				// This lerps from the colour captured in Start, so the fade is linear. Color.Lerp
				// clamps t, so once elapsedTime reaches duration the colour equals colorEnd and
				// the fade finishes.
				spriteRenderer.color = Color.Lerp(colorStart, colorEnd, elapsedTime / duration);
			
				if (spriteRenderer.color == colorEnd) {
					finished = true;
					elapsedTime = 0;
					delayElapsedTime = 0;
					fadingHandler.onFinish();
				}

			}
			
		}
	}
}
