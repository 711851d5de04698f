/*
 * A tap on the flavour fires its Drop animation trigger. The public methods show the sugar object,
 * set its Down or Off triggers, or show the next button; nothing in this class calls them.
 */
using UnityEngine;

[System.Serializable]
public class FlavourDrop : MonoBehaviour {
	
	public int flavourNo;
	
	public GameObject sugar;
	private Animator flavourAnimator;
	private Animator sugarAnimator;
	public GameObject NextBtn;

	public virtual void Awake() {
		flavourAnimator = (Animator)GetComponent(typeof(Animator));
		// sugar must be assigned and carry an Animator before Awake, since its Animator is fetched
		// here.
		sugarAnimator = (Animator)sugar.GetComponent(typeof(Animator));

	}
	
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

					flavourAnimator.SetTrigger("Drop");
				}
				
				
			}
		}
		
	}
	
	public virtual void SugarActive() {
	
		sugar.SetActive(true);
	}
	
	
	public virtual void NextBtnActive() {
	
		this.NextBtn.SetActive(true);
	}
	public virtual void SugarDeactive() {
	
		sugarAnimator.SetTrigger("Off");
	}
	
	
	public virtual void SugarAnimate() {
	
		sugarAnimator.SetTrigger("Down");
	}
}
