/*
 * Holding a finger on this object plays the selected flavour's animation and the arrow animation.
 * Lifting the finger pauses both by setting their speed to 0. The first tap also fires the Move
 * trigger on both, and only once.
 */
using UnityEngine;

[System.Serializable]
public class MakeCandy : MonoBehaviour {
	
	
	
	
	
	public GameObject arrow;
	public GameObject[] flavour;
	private Animator[] flavourAnimator;
	private Animator arrowsAnimator;
	
	private bool isDetected = false;
	private bool istriger = true;
	
	public virtual void Awake() {
		arrowsAnimator = (Animator)arrow.GetComponent(typeof(Animator));

		// Holds one Animator per flavour object, indexed like flavour, so
		// AppController.flavourNoSelected must be a valid index.
		flavourAnimator = new Animator[flavour.Length];
		
		for(int i=0; i< flavour.Length; i++)
			flavourAnimator[i] = (Animator)flavour[i].GetComponent(typeof(Animator));
	}
	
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
					
					flavourAnimator[AppController.flavourNoSelected].speed = 1;
					arrowsAnimator.speed = 1;
					
					// istriger lets the Move triggers fire only once; later holds only resume
					// playback through speed.
					if(istriger)
					{
						
						flavourAnimator[AppController.flavourNoSelected].SetTrigger("Move");
						arrowsAnimator.SetTrigger("Move");
						
						istriger = false;
					}
					
					
					isDetected = true;
				}
				
				
			}
			
			
			// Once a touch has begun on this object, lifting the finger anywhere on screen pauses
			// both animations.
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				if(isDetected)
				{
					flavourAnimator[AppController.flavourNoSelected].speed = 0;
					arrowsAnimator.speed = 0;
					
					isDetected = false;
				}
			}
		}
	}
}
