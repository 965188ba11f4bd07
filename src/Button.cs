/*
 * Base class for sprite buttons. Each frame it finds the object under the mouse, remembers which
 * button a press started on, and routes press, release and hover into virtual hooks. A click
 * counts only when press and release both land on this object. WaitButton then plays the sound,
 * waits briefly, and calls the subclass's OnClick.
 */
using UnityEngine;
using System.Collections;

public abstract class Button : MonoBehaviour {

	/// <summary>
	/// This is shared by every Button, so it holds whichever button received the latest press.
	/// </summary>
	public static GameObject buttonClicked;


	[HideInInspector] public SpriteRenderer sprite;
	public Sprite onNormalSprite;
	public Sprite onClickSprite;
	public bool isClickable;

	void OnEnable () {
		Init();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Vector2 rayPos = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
		// A cast with zero direction returns the collider at that point, if there is one.
		RaycastHit2D hit = Physics2D.Raycast(rayPos, Vector2.zero);

		if (isClickable) {
			if (Input.GetMouseButtonDown (0)) {

				if (hit.transform != null) {
					if(hit.transform.gameObject == transform.gameObject) {
						buttonClicked = hit.transform.gameObject;
						
						OnClickDown ();
					}
				}
			}
			if (Input.GetMouseButtonUp(0)) {
				if (hit.transform != null) {
					if(hit.transform.gameObject == buttonClicked && hit.transform.gameObject == transform.gameObject) {

						StartCoroutine(WaitButton());
					}
				}

				// This runs on release even after the pointer has left the button, so the pressed
				// sprite is reset without a click firing.
				if(transform.gameObject == buttonClicked) {
					OnClickUp();
				}
			}
		}

		if (hit.transform != null) {
			if(hit.transform.gameObject == transform.gameObject) {
				if(isClickable) {
					OnHoverClickable();
				}
				else {
					OnHoverNotClickable();
				}
			}
		}
		else {
			// This is reached only when the ray hits nothing; hovering over some other object
			// calls neither hover hook.
			if(isClickable) {
				OnNotHoverClickable();
			}
			else {
				OnNotHoverNotClickable();
			}
		}
	}

	public virtual void OnClickDown() {
		sprite.sprite = onClickSprite;
	}

	public virtual void OnClickUp() {
		sprite.sprite = onNormalSprite;
	}

	public virtual void OnHoverClickable() {
		
	}

	public virtual void OnNotHoverClickable() {
		
	}

	public virtual void OnHoverNotClickable() {

	}

	public virtual void OnNotHoverNotClickable() {

	}

	public abstract void OnClick();

	public virtual void Init() {
		sprite = transform.gameObject.GetComponent<SpriteRenderer>();
		isClickable = true;
	}
		

	public virtual IEnumerator WaitButton() {
		// While the collider is off, the ray cannot hit this button, so no second press can start
		// during the delay.
		transform.gameObject.GetComponent<Collider2D> ().enabled = false;
		audio.PlayOneShot (audio.clip);
		yield return new WaitForSeconds(0.1f);
		OnClick ();
		transform.gameObject.GetComponent<Collider2D> ().enabled = true;
	}
}
