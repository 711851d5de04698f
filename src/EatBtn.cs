/*
 * Works as a one-shot eat button. A tap hides wrap, logs an Eat analytics event and sets
 * AppController.isEating, which lets DummySprite take bites and stops ItemDrag. The button then
 * hides itself, which ends its Update.
 */
using UnityEngine;

[System.Serializable]
public class EatBtn : MonoBehaviour {
	
	
	public GameObject wrap;
	
	public virtual void Start() {
		
	}
	
	public virtual void Update() {
		
		if(Input.touchCount > 0 )
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 touchPos = new Vector2(wp.x, wp.y);
				
				if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos))
				{
					if(AppController.isSound){
						SoundPoolInit.activity.Call<int>("playSound",0,false);
					}

					wrap.SetActive(false);
					GoogleAnalytics.GAActivity.Call("generateGAEvent", new object[]{"UX", "touch", "Eat", null});
					AppController.isEating = true;
					gameObject.SetActive(false);
				}
			}
		}
		
	}
}
