/*
 * Shows a vertical, touch-scrolled IMGUI grid of numItems options laid out two per row, with lock
 * overlays on items not yet earned. Update, OnGUI and DoWindow share cached rects and
 * scrollPosition as in StickScroller, but along y. A vertical move of more than 5 pixels turns a
 * tap into a drag, and a release inside the list starts a glide that fades out. A tap picks the
 * row from its y and the column from its x. A chosen item either opens the purchase prompt or
 * hands path plus the item number to the ChangeSprite on selectitem; it then clears isScroller,
 * shows the follow-up buttons and hides this scroller.
 */
using System;

[Serializable]
[UnityEngine.ExecuteInEditMode]
public class WTScroller : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin optionsSkin;
    public UnityEngine.GUIStyle rowSelectedStyle;
    private int selected = -1;
    private float scrollVelocity;
    private float timeTouchPhaseEnded;
    private float previousDelta;
    private UnityEngine.Rect rBtn;
    /// <summary>
    /// Right-column button rect; TouchToRowIndex compares the touch with its x, so it reflects the
    /// last DoWindow pass.
    /// </summary>
    private UnityEngine.Rect rBtnC1;
    private UnityEngine.Rect lockRect;
    private UnityEngine.Rect lockRectC1;
    private int direction;
    public UnityEngine.Vector2 scrollPosition;
    public float inertiaDuration =  0.75f;
    public int numRows;
    /// <summary>
    /// The item count, drawn in pairs; numRows is the row count, used for the content height and
    /// for clamping touches.
    /// </summary>
    public int numItems;
    public UnityEngine.Vector2 rowSize;
    public UnityEngine.Vector2 windowMargin;
    public UnityEngine.Vector2 listMargin;
    public UnityEngine.Vector2 buttonMargin;
    private UnityEngine.Rect windowRect;
    private UnityEngine.Vector2 listSize;
    public string path;
    private string itemNo;
    public UnityEngine.GameObject ScrollerBtn;
    public UnityEngine.GameObject selectitem;
    public UnityEngine.GameObject nextBtn;
    public int scrollerNo;
    private ChangeSprite spriteChanger;
    /// <summary>
    /// Per-item unlock thresholds from UnlockedArray.ItemsList[scrollerNo], indexed by item number;
    /// the array must cover numItems entries.
    /// </summary>
    private int[] unlockedArray;

    public virtual void Awake()
    {
        // selectitem must carry a ChangeSprite component, which OnSelectionSucceed uses.
        this.spriteChanger = (ChangeSprite)this.selectitem.GetComponent(typeof(ChangeSprite));
    }

    public virtual void Start()
    {
        this.unlockedArray = UnlockedArray.ItemsList[scrollerNo];
    }

    public virtual void Update()
    {
        if (!AppController.isDialogue)
        {
            if (UnityEngine.Input.touchCount != 1)
            {
                selected = -1;
                if (scrollVelocity != 0)
                {
                    // decrease scrollVelocity over time:
                    var elapsed = UnityEngine.Time.time;
                    elapsed -= timeTouchPhaseEnded;
                    // Uses the same inertia timing as StickScroller: a fraction of
                    // inertiaDuration, cleared once it reaches 1.
                    elapsed /= inertiaDuration;
                    var v = UnityEngine.Mathf.Lerp(scrollVelocity, 0, elapsed);
                    // A positive velocity, left by an upward flick, increases scrollPosition.y.
                    scrollPosition.y += (v * UnityEngine.Time.deltaTime);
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
                    // Any phase outside the list lands in this branch, so releasing outside never
                    // selects an item or starts a glide.
                    previousDelta = 0;
                }
                else if (touch.phase == UnityEngine.TouchPhase.Moved && isInsideList)
                {
                    // The user moved their finger on the list:
                    if (touch.deltaPosition.y > 5 || touch.deltaPosition.y < -5)
                    {
                        // Moves of 5 pixels or less keep the pending item, so a small wobble still
                        // counts as a tap.
                        selected = -1;
                        previousDelta = touch.deltaPosition.y;
                        scrollPosition.y += touch.deltaPosition.y;
                    }

                    // Later checks overwrite earlier ones: 30 gives 2, 80 gives 3 and -25 gives
                    // -2; a delta of exactly 20 matches none and keeps the old value.
                    if (touch.deltaPosition.y == 0)
                    {
                        direction = 0;
                    }

                    if (touch.deltaPosition.y < 20 && touch.deltaPosition.y > 0)
                    {
                        direction = 1;
                    }

                    if (touch.deltaPosition.y > 20)
                    {
                        direction = 2;
                    }

                    if (touch.deltaPosition.y > 70)
                    {
                        direction = 3;
                    }

                    if (touch.deltaPosition.y < 0 && touch.deltaPosition.y > -20)
                    {
                        direction = -1;
                    }

                    if (touch.deltaPosition.y <= -20)
                    {
                        direction = -2;
                    }

                    if (touch.deltaPosition.y < -70)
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
                            UnityEngine.Debug.Log("Selected : " + selected);
                            // An item is locked when its threshold is above gamePlayed; a locked
                            // item opens the purchase prompt unless isPurchased is 1.
                            if (CheckUnlockState(selected) == true && AppController.isPurchased != 1)
                            {
                                OnSelectionFailed(selected);
                            }
                            else
                            {
                                OnSelectionSucceed(selected);
                            }

                            selected = -1;
                            previousDelta = 0;
                            scrollVelocity = 0;
                        }
                        else
                        {
                            // Direction -3 over a last frame of 0.025 s gives -45 / 0.025 = -1800
                            // pixels per second.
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
            this.windowRect = new UnityEngine.Rect(AppController.getMWidth(this.windowMargin.x), AppController.getMHeight(this.windowMargin.y), UnityEngine.Screen.width - 2 * AppController.getMWidth(windowMargin.x), UnityEngine.Screen.height - 2 * AppController.getMHeight(windowMargin.y));
            // The list is inset by listMargin and reused by IsTouchInsideList. The GUI.Window call
            // below uses scrollerNo as its ID, which must differ from any other window drawn at
            // the same time.
            this.listSize = new UnityEngine.Vector2(this.windowRect.width - 2 * AppController.getMWidth(listMargin.x), this.windowRect.height - 2 * AppController.getMHeight(listMargin.y));
            // placing our list within a window:
            UnityEngine.GUI.Window(scrollerNo, this.windowRect, this.DoWindow, string.Empty, this.rowSelectedStyle);
        }
    }

    public virtual void DoWindow(int windowID)
    {
        var list = new UnityEngine.Rect(AppController.getMWidth(listMargin.x), AppController.getMHeight(listMargin.y), listSize.x, listSize.y);
        // The content height is numRows row pitches, each pitch being the row height plus the
        // vertical button margin.
        var viewableArea = new UnityEngine.Rect(0, 0, AppController.getMWidth(rowSize.x), (numRows * (AppController.getMHeight(rowSize.y) + AppController.getMHeight(buttonMargin.y)))); //calc the whole list size
        scrollPosition = UnityEngine.GUI.BeginScrollView(list, scrollPosition, viewableArea, false, false);
        // GUI ScrollViews need to know the SIZE of ALL the content between Begin~EndScrollView.
        this.rBtn = new UnityEngine.Rect((AppController.getMWidth(buttonMargin.x)), 0, (AppController.getMWidth(rowSize.x)), (AppController.getMHeight(rowSize.y))); // vertical slider
        // The right column starts after one row width and two horizontal margins.
        this.rBtnC1 = new UnityEngine.Rect((AppController.getMWidth((2 * (buttonMargin.x) + rowSize.x))), 0, (AppController.getMWidth(rowSize.x)), (AppController.getMHeight(rowSize.y))); // vertical slider j+1
        lockRect = new UnityEngine.Rect(AppController.getMWidth((rowSize.x / 2) + buttonMargin.x), (AppController.getMHeight(rowSize.y / 2)), (AppController.getMWidth(40.0f)), (AppController.getMHeight(60.0f))); // vertical slider
        // Each lock icon's top-left sits at the centre of its column's button, at half the row
        // height, in the units passed to getMWidth and getMHeight.
        lockRectC1 = new UnityEngine.Rect(AppController.getMWidth((((3 * rowSize.x)) / 2) + (2 * buttonMargin.x)), AppController.getMHeight(rowSize.y / 2), AppController.getMWidth(40.0f), AppController.getMHeight(60.0f)); // vertical slider j+1
        // Each pass draws items i and i + 1 side by side, so customStyles needs numItems + 1
        // entries, with the last one being the lock icon.
        for (var i = 0; i < numItems; i += 2)
        {
            // only drawing buttons inside the ScrollView rect
            if (!(rBtn.yMax < scrollPosition.y) && !(rBtn.yMin > (scrollPosition.y + list.height)))
            {
                // Rows wholly above or below the visible span are skipped, but they still advance
                // all four rects below.
                UnityEngine.GUI.Button(rBtn, string.Empty, this.optionsSkin.customStyles[i]);
                UnityEngine.GUI.Button(rBtnC1, string.Empty, this.optionsSkin.customStyles[i + 1]);
                // Overlays are drawn only when isPurchased is exactly 0.
                if (AppController.isPurchased == 0)
                {
                    if (CheckUnlockState(i))
                    {
                        UnityEngine.GUI.Button(lockRect, string.Empty, this.optionsSkin.customStyles[numItems]);
                    }

                    if (CheckUnlockState(i + 1))
                    {
                        UnityEngine.GUI.Button(lockRectC1, string.Empty, this.optionsSkin.customStyles[numItems]);
                    }
                }
            }

            // Place buttons right next to one another:
            rBtn.y += ((AppController.getMHeight(rowSize.y) + AppController.getMHeight(buttonMargin.y)));
            rBtnC1.y += ((AppController.getMHeight(rowSize.y) + AppController.getMHeight(buttonMargin.y)));
            lockRect.y += ((AppController.getMHeight(rowSize.y) + AppController.getMHeight(buttonMargin.y)));
            lockRectC1.y += ((AppController.getMHeight(rowSize.y) + AppController.getMHeight(buttonMargin.y)));
        }

        UnityEngine.GUI.EndScrollView();
    }

    public virtual int TouchToRowIndex(UnityEngine.Vector2 touchPos)
    {
        // Flip the touch y into GUI space, then shift by the scroll position and margins to get a
        // list-local point.
        var yPos = UnityEngine.Screen.height - touchPos.y;
        var xPos = touchPos.x;
        yPos += scrollPosition.y;
        yPos -= AppController.getMHeight(windowMargin.y);
        yPos -= AppController.getMHeight(listMargin.y);
        xPos -= AppController.getMWidth(windowMargin.x);
        xPos -= AppController.getMWidth(listMargin.x);
        // With a row pitch of 100, a yPos of 250 gives row 2, which is then clamped to numRows -
        // 1.
        var itemIndex = (int)(yPos / (AppController.getMHeight(rowSize.y) + AppController.getMHeight(buttonMargin.y)));
        itemIndex = UnityEngine.Mathf.Min(itemIndex, this.numRows - 1);
        // Row 2 becomes item 4 in the left column; a touch right of rBtnC1.x turns it into item 5.
        itemIndex *= 2;
        if (!(xPos <= rBtnC1.x))
        {
            itemIndex++;
        }

        return itemIndex;
    }

    public virtual bool IsTouchInsideList(UnityEngine.Vector2 touchPos)
    {
        var guiPoint = new UnityEngine.Vector2(touchPos.x, UnityEngine.Screen.height - touchPos.y);
        var viewPort = new UnityEngine.Rect((AppController.getMWidth(listMargin.x) + this.windowRect.x), (AppController.getMHeight(listMargin.y) + this.windowRect.y), listSize.x, listSize.y);
        return viewPort.Contains(guiPoint);
    }

    public virtual bool CheckUnlockState(int rowNo)
    {
        var item = unlockedArray[rowNo];
        // True means locked: a threshold of 4 with gamePlayed at 1 stays locked for three more
        // games.
        return item > AppController.gamePlayed;
    }

    public virtual void OnSelectionSucceed(int rowNo)
    {
        this.selectitem.SetActive(true);
        // Clearing isScroller lets NextBtnTouch and wrapNextBtn react to taps again.
        AppController.isScroller = false;
        this.ScrollerBtn.SetActive(true);
        nextBtn.SetActive(true);
        // The sprite key is path followed by the item number, so item 5 appends "5".
        this.spriteChanger.SpriteChange(path + rowNo);
        this.gameObject.SetActive(false);
    }

    public virtual void OnSelectionFailed(int rowNo)
    {
        var item = unlockedArray[rowNo];
        // toPlay is how many more games unlock the item: a threshold of 6 minus a gamePlayed of 2
        // gives 4.
        AppController.toPlay = item - AppController.gamePlayed;
        AppController.showPurchaseDialogue = true;
    }
}
