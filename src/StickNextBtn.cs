/*
 * A tap on this object's collider hides stickBtn, fires the wrap button's Down trigger and shows
 * the flavour object chosen by AppController.flavourNoSelected. It then sends CallAdMobWait to
 * admobObj and hides itself. Unlike NextBtnTouch and wrapNextBtn, it does not check isScroller.
 */
using System;

[Serializable]
public class StickNextBtn : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject stickBtn;
    public UnityEngine.GameObject wrapBtn;
    public UnityEngine.GameObject admobObj;
    public UnityEngine.GameObject[] flavour;
    private UnityEngine.Animator WrapBtnAnimator;

    public virtual void Awake()
    {
        // Cached once in Awake, so wrapBtn must have an Animator.
        this.WrapBtnAnimator = (UnityEngine.Animator)this.wrapBtn.GetComponent(typeof(UnityEngine.Animator));
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.touchCount > 0)
        {
            if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
            {
                UnityEngine.Vector3 wp = UnityEngine.Camera.main.ScreenToWorldPoint(UnityEngine.Input.GetTouch(0).position);
                UnityEngine.Vector2 touchPos = new UnityEngine.Vector2(wp.x, wp.y);
                if (this.GetComponent<UnityEngine.Collider2D>() == UnityEngine.Physics2D.OverlapPoint(touchPos))
                {
                    if (AppController.isSound)
                        SoundPoolInit.activity.Call<int>("playSound", 0, false);
                    this.stickBtn.SetActive(false);
                    this.WrapBtnAnimator.SetTrigger("Down");
                    // flavourNoSelected must be a valid index into flavour; otherwise this throws
                    // before the ad message is sent and before the button hides.
                    this.flavour[AppController.flavourNoSelected].SetActive(true);
                    this.admobObj.SendMessage("CallAdMobWait");
                    this.gameObject.SetActive(false);
                }
            }
        }
    }
}
