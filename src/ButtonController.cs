/*
 * Turns a single touch on this object's 2D collider into calls on a ButtonHandler, and swaps the
 * sprite to match: pressed while the touch begins or holds, normal again when it ends or is
 * canceled.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class ButtonController : MonoBehaviour {

	public Sprite btnNormal;
	public Sprite btnPressed;
	public ButtonHandler btnHandler;
	public bool isActive = true;
	private Touch touch;
	private Vector3 wp;
	private Vector2 touchPos;
	private SpriteRenderer spriteRenderer;
	
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount == 1 && isActive)
		{
			touch = Input.GetTouch(0);
			wp = Camera.main.ScreenToWorldPoint(touch.position);
			touchPos = new Vector2(wp.x, wp.y);
			// The touch is converted to world space, and the button reacts only when the collider
			// Physics2D finds at that point is this one; a touch elsewhere just restores the
			// normal sprite.
			if (collider2D == Physics2D.OverlapPoint(touchPos))
			{   
				if (touch.phase == TouchPhase.Stationary ||
				         touch.phase == TouchPhase.Began)
				{
					btnHandler.onButtonPressed();
					spriteRenderer.sprite = btnPressed;

				} else if (touch.phase == TouchPhase.Ended)
				{
					btnHandler.onButtonClicked();
					spriteRenderer.sprite = btnNormal;					

				} else if (touch.phase == TouchPhase.Canceled) {
					btnHandler.onButtonReleased();
				    spriteRenderer.sprite = btnNormal;

				}

			} else if (spriteRenderer.sprite != btnNormal) {

				spriteRenderer.sprite = btnNormal;

			}
			
			

		}
	}
}
