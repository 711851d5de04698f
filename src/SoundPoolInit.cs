using UnityEngine;

/// <summary>
/// Bridge to the Android sound pool: playSound(index, loop) plays a loaded sound and returns its
/// stream id.
/// </summary>
public class SoundPoolInit {
	
	public static AndroidJavaObject activity = new AndroidJavaObject("SoundPoolInit");
}
