/*
 * Once, on Start, calls generateGAScreenView on GoogleAnalytics.GAActivity, passing this
 * component's screenName.
 */
using System;

[Serializable]
public class GAScreenLog : UnityEngine.MonoBehaviour
{
    public string screenName;

    public virtual void Start()
    {
        GoogleAnalytics.GAActivity.Call("generateGAScreenView", new object[]{this.screenName});
    }

    public virtual void Update()
    {
    }
}
