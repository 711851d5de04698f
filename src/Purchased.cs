/*
 * Handles a purchase-success callback: it stores the purchased flag under "GamePurchased" in
 * PlayerPrefs, logs an analytics event and closes the purchase dialogue.
 */
using UnityEngine;

public class Purchased : MonoBehaviour {
	
	public void Start() {
		DontDestroyOnLoad(gameObject);
	}
	
	public void Update() {
	
	}
	
	public void OnPurchaseSuccess()
	{
					AppController.isPurchased = 1;
					PlayerPrefs.SetInt("GamePurchased", AppController.isPurchased);
					PlayerPrefs.Save();
					GoogleAnalytics.GAActivity.Call("generateGAEvent", "UX", "Purchased", "Done", null);
						AppController.isDialogue = false;
						AppController.showPurchaseDialogue = false;
	}
}
