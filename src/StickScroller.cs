/*
 * Shows a horizontal, touch-scrolled IMGUI list of numRows stick options, some of them locked
 * until enough games have been played. OnGUI rebuilds windowRect and listSize on each GUI pass,
 * and DoWindow draws the visible buttons with lock overlays. Update reads those cached rects to
 * hit-test the single touch. A touch Began inside the list marks a row, and a horizontal move of
 * more than 5 pixels turns it into a drag. On Ended, either the marked row is chosen or the last
 * drag direction starts a glide that fades out. A chosen row either opens the purchase prompt or
 * loads its sprite onto stick and hides this scroller.
 */
using System;

[Serializable]
[UnityEngine.ExecuteInEditMode]
public class StickScroller : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin optionsSkin;
    public UnityEngine.GUIStyle rowSelectedStyle;
    /// <summary>
    /// -1 means no row is pending; otherwise it holds the row touched at Began, which is chosen if
    /// the touch ends without dragging.
    /// </summary>
    private int selected = -1;
    /// <summary>
    /// Pixels per second added to scrollPosition.x after release; zero means there is no glide.
    /// </summary>
    private float scrollVelocity;
    private float timeTouchPhaseEnded;
    private float previousDelta;
    /// <summary>
    /// Coarse drag speed from -3 to 3, set on each Moved frame and turned into scrollVelocity on
    /// Ended.
    /// </summary>
    private int direction;
    private UnityEngine.Rect rBtn;
    public UnityEngine.Vector2 scrollPosition;
    public float inertiaDuration =  0.75f;
    public int numRows;
    public UnityEngine.Vector2 rowSize;
    public UnityEngine.Vector2 windowMargin;
    public UnityEngine.Vector2 listMargin;
    public UnityEngine.Vector2 buttonMargin;
    public int scrollerNo;
    private UnityEngine.Rect windowRect;
    private UnityEngine.Vector2 listSize;
    private UnityEngine.Rect lockRect;
    /// <summary>
    /// Per-row unlock thresholds, in games played, loaded in Start from
    /// UnlockedArray.ItemsList[scrollerNo]; the array needs at least numRows entries.
    /// </summary>
    private int[] unlockedArray;
    public UnityEngine.GameObject nextBtn;
    public UnityEngine.GameObject stick;
    private UnityEngine.SpriteRenderer buttonSprite;
    public string path;

    public virtual void Awake()
    {
        // stick must have a SpriteRenderer, because OnSelectionSucceed swaps its sprite.
        this.buttonSprite = (UnityEngine.SpriteRenderer)this.stick.GetComponent(typeof(UnityEngine.SpriteRenderer));
    }

    public virtual void OnEnable()
    {
    }

    public virtual void OnDisable()
    {
    }

    public virtual void Start()
    {
        this.unlockedArray = UnlockedArray.ItemsList[scrollerNo];
    }

    public virtual void Update()
    {
        if (!AppController.isDialogue)
        {
            // No touch or several touches: drop any pending selection and let the glide decay.
            if (UnityEngine.Input.touchCount != 1)
            {
                selected = -1;
                if (scrollVelocity != 0)
                {
                    // decrease scrollVelocity over time:
                    var elapsed = UnityEngine.Time.time;
                    elapsed -= timeTouchPhaseEnded;
                    elapsed /= inertiaDuration;
                    // Mathf.Lerp clamps its fraction to [0, 1]; with a release speed of 1500 and
                    // 0.375 s elapsed of 0.75, v is 750, and the glide stops for good once elapsed
                    // reaches 1.
                    var v = UnityEngine.Mathf.Lerp(scrollVelocity, 0, elapsed);
                    scrollPosition.x += (v * UnityEngine.Time.deltaTime);
                    if (elapsed >= 1)
                    {
                        scrollVelocity = 0;
                    }
                }
            }
            else
            {
                // We have a single touch on this scroll view's list:
                UnityEngine.Touch touch = UnityEngine.Input.touches[0];
                // Uses windowRect and listSize from the last OnGUI, so before the first GUI pass
                // the hit area has zero size and every touch counts as outside.
                bool isInsideList = IsTouchInsideList(touch.position);
                if (touch.phase == UnityEngine.TouchPhase.Began && isInsideList)
                {
                    // Decelerate the list:
                    selected = TouchToRowIndex(touch.position);
                    previousDelta = 0;
                    scrollVelocity = 0;
                }
                else if (touch.phase == UnityEngine.TouchPhase.Canceled || !isInsideList)
                {
                    // The user moved their finger outside the list or the touch was cancelled:
                    selected = -1;
                    // Any phase outside the list lands in this branch, so a touch released outside
                    // neither selects a row nor starts a glide.
                    previousDelta = 0;
                }
                else if (touch.phase == UnityEngine.TouchPhase.Moved && isInsideList)
                {
                    // The user moved their finger on the list:
                    if (touch.deltaPosition.x > 5 || touch.deltaPosition.x < -5)
                    {
                        // Moves of 5 pixels or less keep the pending row, so a slightly shaky tap
                        // still selects it.
                        selected = -1;
                        previousDelta = touch.deltaPosition.x;
                        scrollPosition.x += touch.deltaPosition.x;
                    }

                    // The checks below run in order, and later ones overwrite earlier ones: 30
                    // gives 2, 80 gives 3 and -10 gives -1; a delta of exactly 20 matches none and
                    // keeps the previous direction.
                    if (touch.deltaPosition.x == 0)
                    {
                        direction = 0;
                    }

                    if (touch.deltaPosition.x < 20 && touch.deltaPosition.x > 0)
                    {
                        direction = 1;
                    }

                    if (touch.deltaPosition.x > 20)
                    {
                        direction = 2;
                    }

                    if (touch.deltaPosition.x > 70)
                    {
                        direction = 3;
                    }

                    if (touch.deltaPosition.x < 0 && touch.deltaPosition.x > -20)
                    {
                        direction = -1;
                    }

                    if (touch.deltaPosition.x <= -20)
                    {
                        direction = -2;
                    }

                    if (touch.deltaPosition.x < -70)
                    {
                        direction = -3;
                    }
                }
                else if (touch.phase == UnityEngine.TouchPhase.Ended)
                {
                    if (isInsideList)
                    {
                        // The touch ended within the list rect: either inertia or selection
                        if (selected > -1)
                        {
                            scrollVelocity = 0;
                            previousDelta = 0;
                            direction = 0;
                            UnityEngine.Debug.Log("Player selected Item Number " + selected);
                            if (AppController.isSound)
                                SoundPoolInit.activity.Call<int>("playSound", 0, false);
                            // A row is locked when its threshold is above gamePlayed; a locked row
                            // opens the purchase prompt unless isPurchased is 1.
                            if (CheckUnlockState(selected) == true && AppController.isPurchased != 1)
                            {
                                OnSelectionFailed(selected);
                            }
                            else
                            {
                                OnSelectionSucceed(selected);
                            }

                            selected = -1;
                        }
                        else
                        {
                            // Direction 2 over a last frame of 0.02 s gives 30 / 0.02 = 1500
                            // pixels per second; the direction used is whatever the last Moved
                            // frame left behind.
                            scrollVelocity = (direction * 15) / touch.deltaTime;
                            timeTouchPhaseEnded = UnityEngine.Time.time;
                        }
                    }
                }
            }
        }
    }

    public virtual void OnGUI()
    {
        if (!AppController.isDialogue)
        {
            // set up positions and children for GUI.BeginScrollView and others
            this.windowRect = new UnityEngine.Rect(AppController.getMWidth(5.0f), AppController.getMHeight(20.0f), UnityEngine.Screen.width - 2 * AppController.getMWidth(windowMargin.x), UnityEngine.Screen.height - 2 * AppController.getMHeight(windowMargin.y));
            // The window shrunk by listMargin on each side; IsTouchInsideList reuses it. The
            // GUI.Window call below uses scrollerNo as its window ID, so that ID must differ from
            // any other window drawn at the same time.
            this.listSize = new UnityEngine.Vector2(this.windowRect.width - 2 * AppController.getMWidth(listMargin.x), this.windowRect.height - 2 * AppController.getMHeight(listMargin.y));
            // placing our list within a window:
            UnityEngine.GUI.Window(this.scrollerNo, this.windowRect, this.DoWindow, string.Empty, rowSelectedStyle);
        }
    }

    public virtual void DoWindow(int windowID)
    {
        var list = new UnityEngine.Rect(AppController.getMWidth(listMargin.x), AppController.getMHeight(listMargin.y), listSize.x, listSize.y);
        // The content width is numRows row pitches, each pitch being the row width plus the
        // horizontal button margin.
        var viewableArea = new UnityEngine.Rect(0, 0, (numRows * (AppController.getMWidth(rowSize.x) + AppController.getMWidth(buttonMargin.x))), AppController.getMHeight(rowSize.y)); //calc the whole list size
        scrollPosition = UnityEngine.GUI.BeginScrollView(list, scrollPosition, viewableArea, false, false);
        // GUI ScrollViews need to know the SIZE of ALL the content between Begin~EndScrollView.
        rBtn = new UnityEngine.Rect((AppController.getMWidth(buttonMargin.x)), (AppController.getMHeight(buttonMargin.y)), (AppController.getMWidth(rowSize.x)), (AppController.getMHeight(rowSize.y))); // horizontal slider
        // The lock icon's position subtracts half of its 40 by 60 size from half the row size,
        // which centres it over the row before scaling.
        lockRect = new UnityEngine.Rect(AppController.getMWidth(((rowSize.x / 2) - 20) + buttonMargin.x), (AppController.getMHeight((rowSize.y / 2) - 30)), (AppController.getMWidth(40.0f)), (AppController.getMHeight(60.0f))); // horizontal slider

        // Every row advances rBtn and lockRect by one pitch, but rows lying wholly left or right
        // of the span from scrollPosition.x to scrollPosition.x plus the list width are not drawn.
        for (var i = 0; i < numRows; i++)
        {
            // only drawing buttons inside the ScrollView rect
            if (!(rBtn.xMax < scrollPosition.x) && !(rBtn.xMin > (scrollPosition.x + list.width)))
            {
                // customStyles[i] holds row i's look and customStyles[numRows] holds the lock
                // icon, so the skin needs numRows + 1 custom styles.
                UnityEngine.GUI.Button(rBtn, string.Empty, this.optionsSkin.customStyles[i]);
                // The overlay is drawn only when isPurchased is exactly 0 and the row's threshold
                // is above gamePlayed.
                if (AppController.isPurchased == 0 && CheckUnlockState(i))
                {
                    UnityEngine.GUI.Button(lockRect, string.Empty, this.optionsSkin.customStyles[numRows]);
                }
            }

            // Place buttons right next to one another:
            rBtn.x += ((AppController.getMWidth(rowSize.x) + AppController.getMWidth(buttonMargin.x)));
            lockRect.x += ((AppController.getMWidth(rowSize.x) + AppController.getMWidth(buttonMargin.x)));
        }

        UnityEngine.GUI.EndScrollView();
    }

    public virtual int TouchToRowIndex(UnityEngine.Vector2 touchPos)
    {
        var xPos = touchPos.x;
        xPos += scrollPosition.x;
        xPos -= AppController.getMWidth(windowMargin.x);
        xPos -= AppController.getMWidth(listMargin.x);
        // Divides the list-local x by the row pitch: with a pitch of 100, an xPos of 250 gives row
        // 2. The int cast truncates toward zero.
        var rowNo = (int)(xPos / (AppController.getMWidth(rowSize.x) + AppController.getMWidth(buttonMargin.x)));
        // A touch past the last row selects the last row.
        rowNo = UnityEngine.Mathf.Min(rowNo, this.numRows - 1);
        return rowNo;
    }

    public virtual bool IsTouchInsideList(UnityEngine.Vector2 touchPos)
    {
        // Touch y counts up from the bottom of the screen while GUI rects count down from the top,
        // so y is flipped first.
        var guiPoint = new UnityEngine.Vector2(touchPos.x, UnityEngine.Screen.height - touchPos.y);
        var viewPort = new UnityEngine.Rect((AppController.getMWidth(listMargin.x) + this.windowRect.x), (AppController.getMHeight(listMargin.y) + this.windowRect.y), listSize.x, listSize.y);
        return viewPort.Contains(guiPoint);
    }

    public virtual bool CheckUnlockState(int rowNo)
    {
        var item = unlockedArray[rowNo];
        // True means locked: a threshold of 5 with gamePlayed at 3 stays locked until gamePlayed
        // reaches 5.
        return item > AppController.gamePlayed;
    }

    public virtual void OnSelectionSucceed(int rowNo)
    {
        nextBtn.SetActive(true);
        stick.SetActive(true);
        // Loads a Sprite from Resources at path followed by the row number, so row 3 appends "3".
        buttonSprite.sprite = (UnityEngine.Sprite)UnityEngine.Resources.Load(path + rowNo, typeof(UnityEngine.Sprite));
        UnityEngine.Debug.Log("!@!@@@@! :" + path + rowNo);
        this.gameObject.SetActive(false);
    }

    public virtual void OnSelectionFailed(int rowNo)
    {
        var item = unlockedArray[rowNo];
        // The number of games still needed: a threshold of 5 with gamePlayed at 2 gives toPlay 3.
        AppController.toPlay = item - AppController.gamePlayed;
        AppController.showPurchaseDialogue = true;
    }
}
