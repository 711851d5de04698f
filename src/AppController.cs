using UnityEngine;

/// <summary>
/// State the scenes share, kept in statics so it outlives scene loads, and the scaling of lengths
/// written for the 1280 x 800 reference screen to the current one.
/// </summary>
public class AppController {
	
	public static bool isDialogue;
	public static bool isSound = true;
	public static bool isMusic = true;
	public static bool isEating;
	public static bool itemDrag = true;
	public static bool isScroller;
	public static bool showPurchaseDialogue;
	public static bool chartBoostMainMenu;
	public static bool isLastScene;
	
	public static int flavourNoSelected;
	public static int gamePlayed;
	public static int isPurchased;
	public static int toPlay;
	
	public const float referenceWidth = 1280;
	public const float referenceHeight = 800;
	
	public static float getMWidth(float width) {
		return width * Screen.width / referenceWidth;
	}
	
	public static float getMHeight(float height) {
		return height * Screen.height / referenceHeight;
	}
	
	public static float getRWidth(float width) {
		return width * referenceWidth / Screen.width;
	}
	
	public static float getRHeight(float height) {
		return height * referenceHeight / Screen.height;
	}
}
