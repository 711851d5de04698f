using System.Linq;
using UnityEngine;
using Xunit;

public class CandyTests : SceneTest
{
	/// <summary>
	/// Adds an Animator to what Place builds, so a test can read the triggers set and the speed;
	/// the collider is off unless asked for.
	/// </summary>
	static GameObject Animated(string name, float x = 0, bool collider = false)
	{
		GameObject o = Place(name, x, collider: collider);
		o.AddComponent<Animator>();
		return o;
	}

	/// <summary>
	/// Three hidden objects, one for each flavourNoSelected value from 0 to 2.
	/// </summary>
	static GameObject[] HiddenFlavours() { return Enumerable.Range(0, 3).Select(i => Hidden("Flavour" + i)).ToArray(); }

	static Touch Finger(TouchPhase phase, float x, float y) { return new Touch(phase, OnScreen(x, y)); }

	[Fact]
	public void TheChosenFlavourIsShownAtStart()
	{
		AppController.flavourNoSelected = 1;
		GameObject[] flavours = HiddenFlavours();
		Place("Flavours", collider: false).AddComponent<Flavours>().flavour = flavours;
		Host.Frame();
		Assert.Equal(new[] { false, true, false }, flavours.Select(f => f.activeSelf));
	}

	[Fact]
	public void DroppingTheFlavourRunsTheSugarAndShowsTheNextButton()
	{
		GameObject sugar = Animated("Sugar");
		sugar.SetActive(false);
		GameObject flavour = Animated("Flavour", collider: true);
		FlavourDrop drop = flavour.AddComponent<FlavourDrop>();
		drop.sugar = sugar;
		drop.NextBtn = Hidden("Next");
		GameObject shower = Place("Shower", collider: false);
		shower.AddComponent<NextBtnShow>().nextBtn = Hidden("Next 2");
		Host.Frame();

		// A tap at the flavour's centre plays sound 0 once through the bridge; the bool argument
		// is logged by its ToString, hence False.
		TapAt(0, 0);
		Assert.Equal(new[] { "Drop" }, Triggers(flavour));
		Assert.Equal(1, Calls("playSound(0, False)"));
		foreach (string clipEvent in new[] { "SugarActive", "SugarAnimate", "SugarDeactive", "NextBtnActive" })
			flavour.SendMessage(clipEvent);
		shower.SendMessage("NextBtn");
		Assert.True(sugar.activeSelf && drop.NextBtn.activeSelf);
		Assert.Equal(new[] { "Down", "Off" }, Triggers(sugar));
		Assert.True(shower.GetComponent<NextBtnShow>().nextBtn.activeSelf);
	}

	[Fact]
	public void PressingTheCandySpinsItAndLiftingPausesItMoveTriggeringOnlyOnce()
	{
		AppController.flavourNoSelected = 2;
		GameObject arrow = Animated("Arrow");
		GameObject[] flavours = Enumerable.Range(0, 3).Select(i => Animated("Flavour" + i)).ToArray();
		MakeCandy candy = Place("Candy").AddComponent<MakeCandy>();
		candy.arrow = arrow;
		candy.flavour = flavours;
		Host.Frame();
		Animator spin = flavours[2].GetComponent<Animator>(), pointer = arrow.GetComponent<Animator>();

		// A press sets the chosen flavour's speed to 1; lifting sets both the flavour's and the
		// arrow's speed to 0.
		Host.Frame(Finger(TouchPhase.Began, 0, 0));
		Assert.Equal(1, spin.speed);
		Host.Frame(Finger(TouchPhase.Ended, 0, 0));
		Assert.Equal(0, spin.speed + pointer.speed);
		// A tap away from the candy, at (3, 3), must not restart it.
		TapAt(3, 3);
		Assert.Equal(0, spin.speed);
		Host.Frame(Finger(TouchPhase.Began, 0, 0));
		// Pressing again gives 1 + 1 = 2, yet each animator got Move only once, and flavour 0, not
		// chosen, got nothing.
		Assert.Equal(2, spin.speed + pointer.speed);
		Assert.Equal(new[] { "Move" }, Triggers(flavours[2]));
		Assert.Equal(new[] { "Move" }, Triggers(arrow));
		Assert.Empty(Triggers(flavours[0]));
	}

	[Fact]
	public void StickNextShowsTheFlavourLowersTheWrapButtonAndAsksForAnAd()
	{
		AppController.flavourNoSelected = 1;
		GameObject stickBtn = Place("Stick button", 3, collider: false), wrapBtn = Animated("Wrap button", 3);
		GameObject button = Place("Stick next");
		StickNextBtn next = button.AddComponent<StickNextBtn>();
		next.stickBtn = stickBtn;
		next.wrapBtn = wrapBtn;
		next.admobObj = AdObject();
		next.flavour = HiddenFlavours();
		Host.Frame();
		TapAt(0, 0);
		Assert.False(stickBtn.activeSelf || button.activeSelf);
		Assert.Equal(new[] { "Down" }, Triggers(wrapBtn));
		Assert.True(next.flavour[1].activeSelf);
		Assert.Equal(new[] { "stick chosen" }, Ads.asked);
	}

	[Fact]
	public void WrapNextLowersTheToppingButtonUnlessAListIsOpen()
	{
		GameObject wrapBtn = Place("Wrap button", 3, collider: false), toppingBtn = Animated("Topping button", 3);
		GameObject button = Place("Wrap next");
		wrapNextBtn next = button.AddComponent<wrapNextBtn>();
		next.wrapBtn = wrapBtn;
		next.toppingBtn = toppingBtn;
		Host.Frame();
		// An open list makes the first tap do nothing; the same tap after clearing isScroller goes
		// through.
		AppController.isScroller = true;
		TapAt(0, 0);
		Assert.True(button.activeSelf && wrapBtn.activeSelf);

		AppController.isScroller = false;
		TapAt(0, 0);
		Assert.False(button.activeSelf || wrapBtn.activeSelf);
		Assert.Equal(new[] { "Down" }, Triggers(toppingBtn));
	}

	static void Drag(float fromX, float fromY, float toX, float toY)
	{
		Host.Frame(Finger(TouchPhase.Began, fromX, fromY));
		Host.Frame(Finger(TouchPhase.Moved, toX, toY));
		Host.Frame(Finger(TouchPhase.Ended, toX, toY));
	}

	[Fact]
	public void ToppingFollowsTheFingerFromWhereItWasGrabbed()
	{
		GameObject topping = Place("Topping");
		topping.layer = 8;
		topping.AddComponent<ItemDrag>().layerDetect = 1 << 8;
		Host.Frame();
		// Grabbed at (0.25, 0.25), off its centre at (0, 0) by (0.25, 0.25); the finger ends at
		// (1.25, -0.75), and keeping that offset puts the centre at (1, -1).
		Drag(0.25f, 0.25f, 1.25f, -0.75f);
		Assert.Equal(new Vector3(1, -1, 0), topping.transform.position);
	}

	[Fact]
	public void ToppingStaysWhileEatingOrAListIsOpenOrAfterTheCandyIsFinishedOrOffItsLayer()
	{
		GameObject topping = Place("Topping");
		ItemDrag drag = topping.AddComponent<ItemDrag>();
		drag.layerDetect = 1;
		Host.Frame();
		// Pass 0 sets isEating, 1 isScroller, 2 clears itemDrag, and 3 sets the mask to 1 << 8
		// while the object stays on layer 0, which mask 1 matches in the other passes.
		for (int blocked = 0; blocked < 4; blocked++)
		{
			AppController.isEating = blocked == 0;
			AppController.isScroller = blocked == 1;
			AppController.itemDrag = blocked != 2;
			drag.layerDetect = blocked == 3 ? 1 << 8 : 1;
			Drag(0, 0, 1, 1);
			Assert.Equal(new Vector3(0, 0, 0), topping.transform.position);
		}
	}

	[Fact]
	public void ASecondFingerLetsGoOfTheTopping()
	{
		GameObject topping = Place("Topping");
		topping.AddComponent<ItemDrag>().layerDetect = 1;
		GameObject piece = Place("Piece", 2);
		piece.AddComponent<ItemDrag2>();
		Host.Frame();
		// First the topping at x 0, then the piece at x 2: a second finger begins while the first
		// holds still, then the first moves; neither object follows.
		foreach (float x in new[] { 0f, 2f })
		{
			Host.Frame(Finger(TouchPhase.Began, x, 0));
			Host.Frame(Finger(TouchPhase.Stationary, x, 0), Finger(TouchPhase.Began, -3, -3));
			Host.Frame(Finger(TouchPhase.Moved, x + 1, 1));
		}
		Assert.Equal(new Vector3(0, 0, 0), topping.transform.position);
		Assert.Equal(new Vector3(2, 0, 0), piece.transform.position);
	}

	[Fact]
	public void PieceIsDraggedWithAnOpenListButHeldInsideItsBounds()
	{
		GameObject piece = Place("Piece");
		piece.AddComponent<ItemDrag2>();
		// Unlike the topping, the piece still drags with a list open.
		AppController.isScroller = true;
		Host.Frame();
		// Grabbed 0.25 right of centre and moved to (1.25, 1), the piece lands at (1, 1); drags
		// toward (9, 9) and (-9, -9) stop at x 4.15 and -2.5, y 2 and -3.8.
		Drag(0.25f, 0, 1.25f, 1);
		Assert.Equal(new Vector3(1, 1, 0), piece.transform.position);
		Drag(1, 1, 9, 9);
		Assert.Equal(new Vector3(4.15f, 2, 0), piece.transform.position);
		Drag(4, 2, -9, -9);
		Assert.Equal(new Vector3(-2.5f, -3.8f, 0), piece.transform.position);
	}

	[Fact]
	public void FinishingCountsTheGameStopsDraggingAndAsksForAnAdUnlessAListIsOpen()
	{
		// From 3 games played, the finish tap gives 4, both in PlayerPrefs and in the static.
		AppController.gamePlayed = 3;
		GameObject menu = Animated("Menu", 3), eat = Animated("Eat", 3), topping = Place("Topping button", 3, collider: false);
		GameObject button = Place("Finish");
		NextBtnTouch finish = button.AddComponent<NextBtnTouch>();
		finish.mainMenuBtn = menu;
		finish.eatBtn = eat;
		finish.toppingBtn = topping;
		finish.admobInter = AdObject();
		Host.Frame();
		AppController.isScroller = true;
		TapAt(0, 0);
		Assert.True(button.activeSelf && AppController.itemDrag);

		AppController.isScroller = false;
		TapAt(0, 0);
		Assert.Equal(4, PlayerPrefs.GetInt("GamePlayed"));
		Assert.Equal(4, AppController.gamePlayed);
		Assert.False(AppController.itemDrag || button.activeSelf || topping.activeSelf);
		Assert.Equal(new[] { "Down" }, Triggers(menu));
		Assert.Equal(new[] { "Down" }, Triggers(eat));
		Assert.Equal(new[] { "candy finished" }, Ads.asked);
	}
}
