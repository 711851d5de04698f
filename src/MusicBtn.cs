/*
 * Toggles game music when the first touch begins over this object's 2D collider. It pauses or
 * resumes audio through AudioListener.pause and flips AppController.isMusic. The Animator's "On"
 * and "Off" triggers keep the button's look in step with the flag.
 */
using UnityEngine;

public class MusicBtn : MonoBehaviour {
	private Animator itemAnimator;
	
	public void Awake ()
	{
		// The Animator is cached in Awake so that Start can already use it.
		itemAnimator = (Animator) GetComponent(typeof(Animator));
	}
	
	public void Start ()
	{
		// This syncs the button's look with a saved music-off state at startup.
		if (!AppController.isMusic) itemAnimator.SetTrigger("Off");
	}
	
	public void Update ()
	{
		//For android:
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				Vector3 Pos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 touchPos = new Vector2(Pos.x, Pos.y);
				// The toggle only fires when the collider found at the touch point is this
				// object's.
				if (gameObject.GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos)) {
					
					if (AppController.isMusic) {
						// play sound button.
						if (AppController.isSound) SoundPoolInit.activity.Call<int>("playSound", 0, false);
						AudioListener.pause = true;
						AppController.isMusic = false;
						itemAnimator.SetTrigger("Off");
					}
					else if (!AppController.isMusic) {
						AudioListener.pause = false;
						AppController.isMusic = true;
						itemAnimator.SetTrigger("On");
					}
				}
			}
		}
	}
}
