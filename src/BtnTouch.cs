/*
 * Handles taps on a menu button whose btn value picks the action. A value of 2 sends
 * chartBoostCall to chartBoostStatic and loads scene 2, while 1 and 3 log an analytics event and
 * open a store page. Taps are ignored while AppController.isDialogue is set.
 */
using UnityEngine;

[System.Serializable]
public class BtnTouch : MonoBehaviour {
	public int btn;


	public GameObject chartBoostStatic;


	public virtual void Start() {
	}
	
	public virtual void Update() {
		
		if(!AppController.isDialogue)
		{
			if(Input.touchCount > 0 )
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
					Vector2 touchPos = new Vector2(wp.x, wp.y);
				
					// Only the one collider that Physics2D.OverlapPoint returns at the touch
					// counts, so another collider at the same point can take the tap instead.
					if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos))
					{
						//audio sound
						if(AppController.isSound){
							SoundPoolInit.activity.Call<int>("playSound",0,false);
						}
						
						if(btn==2)
						{
							chartBoostStatic.SendMessage("chartBoostCall");
							// btn doubles as the scene build index here, so this loads scene 2.
							Application.LoadLevel(btn);
						}
						
						if(btn==1)
						{
							GoogleAnalytics.GAActivity.Call("generateGAEvent", new object[]{"UX", "touch", "MoreGames", null});
							Application.OpenURL("market://search?q=pub:Sample+Studio");
						}
						
						if(btn==3)
						{
							GoogleAnalytics.GAActivity.Call("generateGAEvent", new object[]{"UX", "touch", "RateUs", null});
							Application.OpenURL ("market://details?id=com.samplestudio.cottoncandymaker2");
						}
						
						Debug.Log(btn + " Button is Touch");
						
					}
				}
			}
		}
	}
}
