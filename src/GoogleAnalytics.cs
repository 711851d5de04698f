using UnityEngine;

/// <summary>
/// Bridge to the Android analytics tracker: generateGAEvent(category, action, label, value) and
/// generateGAScreenView(name).
/// </summary>
public class GoogleAnalytics {
	
	public static AndroidJavaObject GAActivity = new AndroidJavaObject("GoogleAnalytics");
}
