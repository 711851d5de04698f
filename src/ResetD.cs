/*
 * On Start, clears isEating and turns itemDrag back on, which lets ItemDrag2 dragging work again.
 */
using System;

[Serializable]
public class ResetD : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        AppController.isEating = false;
        AppController.itemDrag = true;
    }

    public virtual void Update()
    {
    }
}
