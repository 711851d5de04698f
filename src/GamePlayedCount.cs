/*
 * At scene start, loads the play count and purchase flag from PlayerPrefs into AppController,
 * storing 1 and 0 the first time. It then logs the play count as a GamePlayed analytics event.
 */
using UnityEngine;

[System.Serializable]
public class GamePlayedCount : MonoBehaviour {

	public virtual void Start() {
		
		if(!PlayerPrefs.HasKey("GamePlayed"))
		{
			PlayerPrefs.SetInt("GamePlayed", 1);
			AppController.gamePlayed = 1;
			GoogleAnalytics.GAActivity.Call("generateGAEvent", new object[]{"UX", "GamePlayed", string.Empty + AppController.gamePlayed, null});
		}
		else
		{
			AppController.gamePlayed = PlayerPrefs.GetInt("GamePlayed");
			GoogleAnalytics.GAActivity.Call("generateGAEvent", new object[]{"UX", "GamePlayed", string.Empty + AppController.gamePlayed, null});
		}
		
		if(!PlayerPrefs.HasKey("GamePurchased"))
		{
			PlayerPrefs.SetInt("GamePurchased", 0);
			AppController.isPurchased = 0;
		}
		else
		{

			AppController.isPurchased = PlayerPrefs.GetInt("GamePurchased");
		}
	}
	
	
	public virtual void Update() {}
}
