/*
 * Lets the player drag the item with one finger while dragging is on and neither eating nor a
 * scroller is active. The grab offset keeps the item from jumping to the finger.
 */
using UnityEngine;

[System.Serializable]
public class ItemDrag : MonoBehaviour {
	
	private bool detected;
	private Vector2 offset;
	public LayerMask layerDetect;
	
	public virtual void Start() {
	
	}
	
	public virtual void Update() {
		if(!AppController.isEating && AppController.itemDrag && !AppController.isScroller)
		{

			if(Input.touchCount == 1)
			{
				Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 touchPos = new Vector2(wp.x, wp.y);
				
				if (Input.GetTouch(0).phase == TouchPhase.Began && !detected)
				{
					// Only a collider in layerDetect can be grabbed, and only the one that
					// OverlapPoint returns.
					if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos,layerDetect))
					{
					
						if(AppController.isSound){
							SoundPoolInit.activity.Call<int>("playSound",0,false);
						}

						// Item at (2, 1) and touch at (1.5, 1) give an offset of (0.5, 0). Moving
						// the finger to (3, 2) then places the item at (3.5, 2).
						offset = new Vector2((transform.position.x - touchPos.x),(transform.position.y - touchPos.y));
						detected = true;
					}
					

					
				}	
			
				if (Input.GetTouch(0).phase == TouchPhase.Moved && detected)
				{
					// The item's z value is kept unchanged while it follows the finger.
					transform.position = new Vector3((touchPos.x + offset.x), (touchPos.y + offset.y),transform.position.z);
				}
				
				if (Input.GetTouch(0).phase == TouchPhase.Stationary && detected)
				{
					transform.position = new Vector3((touchPos.x + offset.x), (touchPos.y + offset.y),transform.position.z);
	
				}
					
				if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
				{
					if(detected)
					{
						detected = false;
					}
				}
				
				
			}
			else
			{
				// Any finger count other than one drops the grab.
				detected = false;
			}
		}
	}
}
