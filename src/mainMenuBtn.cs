/*
 * A tap on this object's collider requests sound 0 when sound is on, sets chartBoostMainMenu,
 * clears isLastScene and loads the scene whose build index is btn.
 */
using System;

[Serializable]
public class mainMenuBtn : UnityEngine.MonoBehaviour
{
    public int btn;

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
                // OverlapPoint returns one collider, so another collider overlapping the same
                // point can block this tap.
                if (this.GetComponent<UnityEngine.Collider2D>() == UnityEngine.Physics2D.OverlapPoint(touchPos))
                {
                    if (AppController.isSound)
                        SoundPoolInit.activity.Call<int>("playSound", 0, false);
                    AppController.chartBoostMainMenu = true;
                    AppController.isLastScene = false;
                    // The scene is loaded by build index, so btn must match the scene order in the
                    // build settings.
                    UnityEngine.Application.LoadLevel(btn);
                    UnityEngine.Debug.Log(btn + " Button is Touch");
                }
            }
        }
    }
}
