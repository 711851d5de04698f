/*
 * Draws a horizontal scrolling strip of flavour buttons with immediate-mode GUI and reads touches
 * itself. Update turns a tap into a row selection and a horizontal drag into changes of
 * scrollPosition, with a fling that fades out. OnGUI and DoWindow draw only the rows in view.
 * OnGUI recomputes windowRect and listSize on every GUI pass, and IsTouchInsideList uses those
 * values, so touches are tested against the latest layout. A row is locked while its threshold
 * exceeds AppController.gamePlayed, unless AppController.isPurchased is 1; picking a locked row
 * opens the purchase dialogue.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class FlavourScroller : MonoBehaviour {
	
	public GUISkin optionsSkin;
	public GUIStyle rowSelectedStyle;
	
	public Vector2 scrollPosition;
	
	/// <summary>
	/// A value of -1 means no row is held.
	/// </summary>
	private int selected = -1;
	private float scrollVelocity;
	private float timeTouchPhaseEnded;
	/// <summary>
	/// Seconds a fling takes to slow from its release speed to zero.
	/// </summary>
	public float inertiaDuration = 0.75f;
	private float previousDelta;
	/// <summary>
	/// Speed bucket, from -3 to 3, of the last horizontal move; it sets the fling speed on release.
	/// </summary>
	private int direction;
	

	public int numRows;
	public Vector2 rowSize;
	public Vector2 windowMargin;	//Screen to Scroller Window
	public Vector2 listMargin;		//Scroller Window to Row
	public Vector2 buttonMargin;


	public int scrollerNo;
	private Rect windowRect;
	private Vector2 listSize;
	
	private Rect rBtn;
	private Rect lockRect;

	public GameObject[] selectflavour; //Add flavour

	/// <summary>
	/// Per-row play counts needed to unlock each row, taken from
	/// UnlockedArray.ItemsList[scrollerNo] in Start.
	/// </summary>
	int[] unlockedArray;
	public GameObject nextBtn;

	public virtual void Awake()
	{
	}

	public virtual void OnEnable() {
	}
	
	public virtual void OnDisable() {

	}
	
	public virtual void Start() 
	{
		unlockedArray = UnlockedArray.ItemsList[scrollerNo];
	}


	public virtual void Update() {
		if(!AppController.isDialogue)
		{
			if( Input.touchCount == 1)
			{
				Touch touch = Input.touches[0];
				bool inside = IsTouchInsideList(touch.position);
				
				//Select Item
				if (touch.phase == TouchPhase.Began && inside != false)
				{
					selected = TouchToRowIndex(touch.position);
					previousDelta = 0;
					scrollVelocity = 0;
				}
				
				//Deselect
				else if (touch.phase == TouchPhase.Canceled || !inside)
				{
					selected = -1;
					previousDelta = 0;
				}
				
				//moving items 
				else if (touch.phase == TouchPhase.Moved && inside != false)
				{
					// Moves of 5 pixels or less keep the selection, so a slightly shaky tap still
					// selects. Larger moves cancel the selection and scroll the list by the
					// finger's delta.
					if(touch.deltaPosition.x > 5 || touch.deltaPosition.x < -5)
					{
						selected = -1;
						previousDelta = touch.deltaPosition.x;
						scrollPosition.x += touch.deltaPosition.x;

					}	
					
					if(touch.deltaPosition.x == 0) direction = 0;
					// Up to 20 pixels per frame gives 1, over 20 gives 2 and over 70 gives 3, with
					// matching negative values to the left. Later tests override earlier ones.
					if(touch.deltaPosition.x < 20 && touch.deltaPosition.x > 0) direction = 1;
					if(touch.deltaPosition.x > 20) direction = 2;
					if(touch.deltaPosition.x > 70) direction = 3;
					
					if(touch.deltaPosition.x < 0 && touch.deltaPosition.x > -20) direction = -1;
					
					if(touch.deltaPosition.x <= -20) direction = -2;
					
					if(touch.deltaPosition.x < -70) direction = -3;
				}
				
				
				
				else if (touch.phase == TouchPhase.Ended)	
				{
					//Select the item
					if(inside == true)
					{	
						if(selected > -1)
						{
							
							//Do what you want with this item here:
							scrollVelocity = 0;	
							previousDelta = 0;
							direction = 0;
							
							Debug.Log ("Player selected Item Number " + selected);

							if(AppController.isSound){
								SoundPoolInit.activity.Call<int>("playSound",0,false);
							}
							
							// CheckUnlockState returns true for a locked row, so the row opens
							// when it is unlocked or when the game is purchased.
							if (CheckUnlockState(selected) != true ||  AppController.isPurchased == 1)
							{
								OnSelectionSucceed(selected);
								
							}
							else
							{
								OnSelectionFailed(selected);
					
							}
							
							selected = -1;
						}
						else if(selected == -2)
						{	
		
							scrollVelocity = (direction * 15) / touch.deltaTime;
							
							timeTouchPhaseEnded = Time.time;
						}
						else
						{
				
							// Release speed is direction times 15 pixels, divided by the last
							// frame's time. For example, direction 2 and a 0.02 s frame give 1500
							// pixels per second.
							scrollVelocity = (direction * 15) / touch.deltaTime;
							timeTouchPhaseEnded = Time.time;
						}
					}	
				}
				
				
			}
			//No Touch so apply inertia.
			else
			{
				selected = -1;
				
				if(scrollVelocity != 0)
				{
					//Slow down over time
					float t = Time.time;
					// t is the fraction of inertiaDuration passed since release. With 0.75 s, t is
					// 0.5 at 0.375 s after release, and the speed is half the release speed. Once
					// t reaches 1 the fling stops.
					t -= timeTouchPhaseEnded;
					
					t /= (inertiaDuration);
					
					float deltaSpeed =   Mathf.Lerp(scrollVelocity, 0f, t);
					
					scrollPosition.x = scrollPosition.x + (deltaSpeed * Time.deltaTime);
					
					if(t >= 1)
					{
						scrollVelocity = 0;
					}
					
				}
			}
		}

	}

	public virtual void OnGUI() 
	{

		if(!AppController.isDialogue)
		{
			windowRect = new Rect(AppController.getMWidth(5),AppController.getMHeight(20),Screen.width - 2 * AppController.getMWidth(windowMargin.x),Screen.height - 2 * AppController.getMHeight(windowMargin.y));
			listSize = new Vector2(windowRect.width - 2 * AppController.getMWidth(listMargin.x),windowRect.height - 2 * AppController.getMHeight(listMargin.y));
			// scrollerNo doubles as the GUI window id, and DoWindow draws the window content.
			GUI.Window(scrollerNo,windowRect,DoWindow,string.Empty,rowSelectedStyle);
		}
	}

	
	
	public virtual void DoWindow(int windowID) 
	{
		Rect listRect = new Rect(AppController.getMWidth(listMargin.x), AppController.getMHeight(listMargin.y), listSize.x, listSize.y);
		// gridRect is the full strip: numRows buttons, each followed by a scaled buttonMargin.x
		// gap.
		Rect gridRect = new Rect(0, 0, numRows * (AppController.getMWidth(rowSize.x) + AppController.getMWidth(buttonMargin.x)), AppController.getMHeight(rowSize.y));

		scrollPosition = GUI.BeginScrollView(listRect, scrollPosition, gridRect, false,false);

		rBtn =  new Rect(AppController.getMWidth(buttonMargin.x),AppController.getMHeight(buttonMargin.y), AppController.getMWidth(rowSize.x),AppController.getMHeight(rowSize.y));
		// lockRect is 40 by 60 unscaled units centred on the first button, then scaled; it
		// advances with rBtn.
		lockRect =  new Rect(AppController.getMWidth((rowSize.x/2)-20+buttonMargin.x),AppController.getMHeight((rowSize.y/2)-30), AppController.getMWidth(40),AppController.getMHeight(60));

		for (int i = 0; i < numRows; i++) {
			// Buttons outside the visible range, from scrollPosition.x to scrollPosition.x plus
			// the list width, are not drawn, but their rectangles still advance.
			if(rBtn.xMax >= scrollPosition.x && rBtn.xMin <= scrollPosition.x + listRect.width)
			{
				
				GUI.Button(rBtn, string.Empty, optionsSkin.customStyles[i]);

				if(AppController.isPurchased == 0)
				{

					if(CheckUnlockState(i) == true)
					{
					
						// The lock icon uses style index numRows, so optionsSkin.customStyles
						// needs numRows + 1 entries.
						GUI.Button(lockRect, string.Empty, optionsSkin.customStyles[numRows]);
					}
				}
					
			}
			rBtn.x = rBtn.x+ (AppController.getMWidth(rowSize.x) + AppController.getMWidth(buttonMargin.x));
			lockRect.x = lockRect.x + (AppController.getMWidth(rowSize.x) + AppController.getMWidth(buttonMargin.x));
			
		}
		
		GUI.EndScrollView ();
		
		
	}

	public virtual int TouchToRowIndex(Vector2 touchPos) {
		
		int rowNo = -1;
		
		float x = touchPos.x;
		x += scrollPosition.x;
		// The screen x becomes a row by adding the scroll offset, removing the margins and
		// dividing by the row step. With a step of 200, a touch at 450, a scroll of 100 and
		// margins of 20 and 30, x is 500 and the row is 2.
		x -= AppController.getMWidth(windowMargin.x);
		x -= AppController.getMWidth(listMargin.x);


		
		rowNo = (int)(x / (AppController.getMWidth(rowSize.x) + AppController.getMWidth(buttonMargin.x)));


		// A touch past the last row selects the last row.
		rowNo = Mathf.Min(rowNo,numRows - 1);
		return rowNo;
	}

	public virtual bool IsTouchInsideList(Vector2 touchPos)
	{
		// Touch y counts up from the bottom of the screen while GUI y counts down from the top, so
		// y is flipped before the test.
		Vector2 p = new Vector2(touchPos.x,Screen.height-touchPos.y);
		
		Rect listRect = new Rect(AppController.getMWidth(listMargin.x) + windowRect.x, AppController.getMHeight(listMargin.y) + windowRect.y, listSize.x, listSize.y);
		
		return listRect.Contains(p);
	}
	
	public virtual bool CheckUnlockState(int rowNo)
	{
		int checkNum = unlockedArray[rowNo];
	
		// A row stays locked while its threshold is greater than the number of games played.
		return ( checkNum > AppController.gamePlayed);
		
	}
	
	public virtual void OnSelectionSucceed(int rowNo)
	{
			
			
		selectflavour[rowNo].SetActive(true);
		nextBtn.SetActive(true);
		AppController.flavourNoSelected = rowNo;
		Debug.Log("Player selected Item Number OnSelectionSucceed " + selected);
		 
		// Hiding the scroller ends both its touch handling and its drawing.
		gameObject.SetActive(false);
	}	
	
	public virtual  void OnSelectionFailed(int rowNo)
	{
		int rNo = unlockedArray[rowNo];
		// toPlay is the number of games still needed: a threshold of 3 with 1 game played gives 2.
		AppController.toPlay = rNo - AppController.gamePlayed;
		AppController.showPurchaseDialogue = true;
	}
}
