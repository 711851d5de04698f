// Stand-in for the store's in-app billing (CallInApp): the store is not here. A purchase request is
// logged and counted and never completed, so the game stays unpaid; the store would call
// Purchased.OnPurchaseSuccess on success, and only a test's own call does that here.
using UnityEngine;

public class CallInApp
{
	/// <summary>Host side: the purchase requests made.</summary>
	public static int requests;

	public static void CallInAppFun()
	{
		requests++;
		Debug.Log("CallInApp: purchase requested; the billing stand-in does not complete it");
	}
}
