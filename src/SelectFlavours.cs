/*
 * When no dialogue is open, a tap shows the Scroller object and sets AppController.isScroller,
 * which stops ItemDrag. Unlike SelectFlavorOrig, this object stays visible.
 */
using UnityEngine;

[System.Serializable]
public class SelectFlavours : MonoBehaviour {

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

						AppController.isScroller = true;
					}
				}
			}
		}
	}
}
