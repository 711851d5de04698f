/*
 * When no dialogue is open, a tap on this object shows the Scroller object and hides this one, so
 * it reacts only once until it is shown again.
 */
using UnityEngine;

[System.Serializable]
public class SelectFlavorOrig : MonoBehaviour {
	
	public GameObject Scroller;
	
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
					
					if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos))
					{
						Scroller.SetActive(true);
						gameObject.SetActive(false);
					}
				}
				
			}
		}
	}
}
