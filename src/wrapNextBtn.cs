/*
 * A tap on this object's collider, while no scroller is active, requests sound 0 when sound is on.
 * It then hides wrapBtn, fires the Down trigger on the topping button's Animator and hides itself.
 */
using System;

[Serializable]
public class wrapNextBtn : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject wrapBtn;
    public UnityEngine.GameObject toppingBtn;
    private UnityEngine.Animator topBtnAnimator;

    public virtual void Awake()
    {
        // Cached in Awake, so toppingBtn must have an Animator before any tap.
        this.topBtnAnimator = (UnityEngine.Animator)this.toppingBtn.GetComponent(typeof(UnityEngine.Animator));
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // isScroller blocks taps while a scroller is open; WTScroller clears it when an item is
        // chosen.
        if (UnityEngine.Input.touchCount > 0 && !AppController.isScroller)
        {
            if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
            {
                UnityEngine.Vector3 wp = UnityEngine.Camera.main.ScreenToWorldPoint(UnityEngine.Input.GetTouch(0).position);
                UnityEngine.Vector2 touchPos = new UnityEngine.Vector2(wp.x, wp.y);
                if (this.GetComponent<UnityEngine.Collider2D>() == UnityEngine.Physics2D.OverlapPoint(touchPos))
                {
                    if (AppController.isSound)
                        SoundPoolInit.activity.Call<int>("playSound", 0, false);
                    wrapBtn.SetActive(false);
                    this.topBtnAnimator.SetTrigger("Down");
                    this.gameObject.SetActive(false);
                }
            }
        }
    }
}
