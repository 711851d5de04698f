/*
 * Quits the app on Escape when escapebtn is 0 or 1, otherwise loads the scene indexed one below
 * it; Escape is ignored while a dialogue is open.
 */
using System;

[Serializable]
public class EscapeKey : UnityEngine.MonoBehaviour
{
    public int escapebtn;

    public virtual void Start()
    {
        UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape) && !AppController.isDialogue)
            if (escapebtn == 0 || escapebtn == 1)
                UnityEngine.Application.Quit();
            else
            {
                // The -= also lowers the stored field before the level loads.
                UnityEngine.Application.LoadLevel(escapebtn -= 1);
            }
    }
}
