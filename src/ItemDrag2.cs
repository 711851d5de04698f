/*
 * Lets a single touch drag this object's 2D collider around a clamped area of the world, but only
 * while AppController.itemDrag is on and isEating is off. A Began touch on the collider records
 * the grab offset and sets detected. Later Moved or Stationary frames place the object at the
 * touch plus that offset. Ended or Canceled clears detected, and so does any frame whose touch
 * count is not exactly one.
 */
using System;

[Serializable]
public class ItemDrag2 : UnityEngine.MonoBehaviour
{
    private bool detected;

    private UnityEngine.Vector2 offset;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (!AppController.isEating && AppController.itemDrag)
            if (UnityEngine.Input.touchCount == 1)
            {
                UnityEngine.Vector3 wp = UnityEngine.Camera.main.ScreenToWorldPoint(UnityEngine.Input.GetTouch(0).position);
                UnityEngine.Vector2 touchPos = new UnityEngine.Vector2(wp.x, wp.y);
                if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began && !detected && this.GetComponent<UnityEngine.Collider2D>() == UnityEngine.Physics2D.OverlapPoint(touchPos))
                {
                    if (AppController.isSound)
                        SoundPoolInit.activity.Call<int>("playSound", 0, false);
                    // Keeps the grab point under the finger: an object at (1.5, 0.5) touched at
                    // (1, 1) gives an offset of (0.5, -0.5).
                    offset = new UnityEngine.Vector2(this.transform.position.x - touchPos.x, this.transform.position.y - touchPos.y);
                    detected = true;
                }

                if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Moved && detected)
                    this.transform.position = new UnityEngine.Vector3(UnityEngine.Mathf.Clamp((touchPos.x + offset.x), -2.5f, 4.15f), UnityEngine.Mathf.Clamp((touchPos.y + offset.y), -3.8f, 2.0f), this.transform.position.z);
                if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Stationary && detected)
                    this.transform.position = new UnityEngine.Vector3(UnityEngine.Mathf.Clamp((touchPos.x + offset.x), -2.5f, 4.15f), UnityEngine.Mathf.Clamp((touchPos.y + offset.y), -3.8f, 2.0f), this.transform.position.z);
                if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Ended || UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Canceled)
                    if (detected)
                        detected = false;
            }
            else
            {
                detected = false;
            }
    }
}
