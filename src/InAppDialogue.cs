/*
 * Draws an in-app purchase prompt with immediate-mode GUI while AppController.showPurchaseDialogue
 * is set, and marks AppController.isDialogue while it shows. The panel text shows the current
 * AppController.toPlay count. The left button logs an analytics event and starts the purchase
 * through CallInApp. The right button clears both flags to close the prompt. The object is kept
 * across scene loads, so any scene can raise the prompt by setting the flag.
 */
using UnityEngine;

public class InAppDialogue : MonoBehaviour
{
	public GUISkin newSkin;
	private string inAppText;
	
	public void Start ()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	public void Update ()
	{
	}
	
	public void OnGUI ()
	{
		// OnGUI can run more than once per frame, so the panel is redrawn on every call while the
		// flag stays set, and it disappears on the first pass after the flag is cleared.
		if (AppController.showPurchaseDialogue) {
			AppController.isDialogue = true;
						UnlockDialogue ();
		}
	}
	
	public void UnlockDialogue ()
	{
		// The text is rebuilt on every draw, so it follows changes to AppController.toPlay.
		inAppText = "Make " + AppController.toPlay + " more\nCandies to\nunlock items or\npay $0.99 to\nunlock all game\ncontents";
		
		// The panel is centred by subtracting half of the label background's scaled size; the
		// extra 40 added before scaling lifts it above true centre.
		Rect inAppBG = new Rect(
			Screen.width / 2 - AppController.getMWidth (newSkin.GetStyle ("label").normal.background.width / 2),
			Screen.height / 2 - AppController.getMHeight (newSkin.GetStyle ("label").normal.background.height / 2 + 40),
			AppController.getMWidth (newSkin.GetStyle ("label").normal.background.width),
			AppController.getMHeight (newSkin.GetStyle ("label").normal.background.height)
		);
		// Rects inside the group are relative to the top-left corner of inAppBG.
		GUI.BeginGroup(inAppBG, string.Empty, newSkin.GetStyle ("label"));
			newSkin.customStyles[2].fontSize = (int) AppController.getMWidth (45);
			newSkin.customStyles[2].normal.textColor = Color.white;
			GUI.Label(new Rect(
				AppController.getMWidth (210),
				AppController.getMHeight (140),
				0, 0
				), inAppText, newSkin.customStyles[2]);
			
			// This is the purchase button; its width is the style background's width minus 70,
			// before scaling.
			if (GUI.Button(new Rect(
				AppController.getMWidth (170),
				AppController.getMHeight (480),
				AppController.getMWidth (newSkin.customStyles[0].normal.background.width - 70),
				AppController.getMHeight (newSkin.customStyles[0].normal.background.height)
				
				), string.Empty, newSkin.customStyles[0])) {
				// play sound button.
				if (AppController.isSound) SoundPoolInit.activity.Call<int>("playSound", 0, false);
				GoogleAnalytics.GAActivity.Call("generateGAEvent", "UX", "Purchased", "Buy", null);
						// The dialogue flags are not cleared here, so the prompt stays up until
						// the purchase callback or the close button clears them.
						CallInApp.CallInAppFun ();
			}
			
			if (GUI.Button(new Rect(
				AppController.getMWidth (370),
				AppController.getMHeight (480),
				AppController.getMWidth (newSkin.customStyles[1].normal.background.width - 70),
				AppController.getMHeight (newSkin.customStyles[1].normal.background.height)
				
				), string.Empty, newSkin.customStyles[1])) {
				// play sound button.
				if (AppController.isSound) SoundPoolInit.activity.Call<int>("playSound", 0, false);
						// Both flags are cleared so the next OnGUI pass stops drawing the panel.
						AppController.isDialogue = false;
						AppController.showPurchaseDialogue = false;
			}
		GUI.EndGroup();
	}
}
