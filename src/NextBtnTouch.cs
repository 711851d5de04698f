/*
 * Acts as a button that ends a round. A touch Began on its own collider, while no scroller is
 * active, plays a sound, hides the topping button, fires the Down trigger on both cached animators
 * and hides this object. It then increments AppController.gamePlayed and saves it under
 * "GamePlayed"; the scrollers compare that count against their unlock thresholds. Finally it
 * switches off dragging and sends CallChartBoost to admobInter.
 */
using System;

[Serializable]
public class NextBtnTouch : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject mainMenuBtn;
    public UnityEngine.GameObject eatBtn;
    public UnityEngine.GameObject toppingBtn;
    public UnityEngine.GameObject admobInter;
    private UnityEngine.Animator mainmenuBtnAnimator;
    private UnityEngine.Animator eatBtnAnimator;

    public virtual void Awake()
    {
        // Awake caches both Animators, so mainMenuBtn and eatBtn must each carry one before the
        // first tap.
        this.mainmenuBtnAnimator = (UnityEngine.Animator)this.mainMenuBtn.GetComponent(typeof(UnityEngine.Animator));
        this.eatBtnAnimator = (UnityEngine.Animator)this.eatBtn.GetComponent(typeof(UnityEngine.Animator));
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.touchCount > 0 && !AppController.isScroller)
        {
            if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
            {
                UnityEngine.Vector3 wp = UnityEngine.Camera.main.ScreenToWorldPoint(UnityEngine.Input.GetTouch(0).position);
                UnityEngine.Vector2 touchPos = new UnityEngine.Vector2(wp.x, wp.y);
                // OverlapPoint returns a single collider, so another collider at the same point
                // can take the tap instead.
                if (this.GetComponent<UnityEngine.Collider2D>() == UnityEngine.Physics2D.OverlapPoint(touchPos))
                {
                    if (AppController.isSound)
                        SoundPoolInit.activity.Call<int>("playSound", 0, false);
                    this.toppingBtn.SetActive(false);
                    this.mainmenuBtnAnimator.SetTrigger("Down");
                    this.eatBtnAnimator.SetTrigger("Down");
                    this.gameObject.SetActive(false);
                    AppController.gamePlayed++;
                    UnityEngine.PlayerPrefs.SetInt("GamePlayed", AppController.gamePlayed);
                    UnityEngine.PlayerPrefs.Save();
                    AppController.itemDrag = false;
                    this.admobInter.SendMessage("CallChartBoost");
                }
            }
        }
    }
}
