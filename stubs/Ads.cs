// Stand-in for the ad networks' component (interstitial ads): no ad is shown. Each ad asked for is
// logged and kept for the host; on Start it asks for the main-menu ad when mainMenuBtn has set
// AppController.chartBoostMainMenu, and clears the flag.
using System.Collections.Generic;
using UnityEngine;

public class Ads : MonoBehaviour
{
	/// <summary>Host side: the ads asked for, in order.</summary>
	public static readonly List<string> asked = new List<string>();

	public virtual void Start()
	{
		if (!AppController.chartBoostMainMenu) return;
		AppController.chartBoostMainMenu = false;
		Show("main menu");
	}

	public virtual void chartBoostCall() { Show("play"); }
	public virtual void CallChartBoost() { Show("candy finished"); }
	public virtual void CallAdMobWait() { Show("stick chosen"); }

	void Show(string placement)
	{
		asked.Add(placement);
		Debug.Log("Ads: interstitial asked for at " + placement);
	}
}
