using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host's part for a test: a new engine and game state, objects placed as a scene holds
/// them, and taps at world points.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		Ads.asked.Clear();
		CallInApp.requests = 0;
		AppController.isDialogue = AppController.isEating = AppController.isScroller = false;
		AppController.showPurchaseDialogue = AppController.chartBoostMainMenu = AppController.isLastScene = false;
		AppController.isSound = AppController.isMusic = AppController.itemDrag = true;
		AppController.flavourNoSelected = AppController.isPurchased = AppController.toPlay = 0;
		AppController.gamePlayed = 1;
	}

	/// <summary>An object at a world point, with a collider of one unit square unless told otherwise.</summary>
	protected static GameObject Place(string name, float x = 0, float y = 0, bool collider = true)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		if (collider) o.AddComponent<Collider2D>();
		return o;
	}

	protected static GameObject Hidden(string name)
	{
		GameObject o = Place(name, collider: false);
		o.SetActive(false);
		return o;
	}

	protected static GameObject AdObject()
	{
		GameObject ads = Place("Ads", collider: false);
		ads.AddComponent<Ads>();
		return ads;
	}

	protected static Vector2 OnScreen(float x, float y) { return Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)); }

	protected static void Tap(Vector2 screen)
	{
		Host.Frame(new Touch(TouchPhase.Began, screen));
		Host.Frame(new Touch(TouchPhase.Ended, screen));
	}

	protected static void TapAt(float x, float y) { Tap(OnScreen(x, y)); }

	protected static int Calls(string call) { return AndroidJavaObject.calls.Count(c => c.Contains(call)); }

	protected static string[] Triggers(GameObject o) { return o.GetComponent<Animator>().triggers.ToArray(); }
}
