/*
 * A tap on this button plays sound 0 when sound is on and loads the scene whose build index is
 * btn.
 */
using UnityEngine;

[System.Serializable]
public class NextBtn : MonoBehaviour {
	public int btn;
	public virtual void Start() {}
	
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

					Application.LoadLevel(btn);
					Debug.Log(btn + " Button is Touch");
				}	
			}
		}
	}
}
