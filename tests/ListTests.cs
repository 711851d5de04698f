/*
 * Drives the three choice lists through taps and drags given in screen pixels. FlavourScroller
 * rows show a hidden flavour object. StickScroller rows put the sprite stored at path plus row
 * index on the stick, and WTScroller's two-column grid does the same for an item. A choice shows
 * the shared next button and hides the list. A locked entry instead raises
 * AppController.showPurchaseDialogue, and InAppDialogue then blocks the list until Close or a
 * Purchased success.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ListTests : SceneTest
{
	// Horizontal lists: rows 200 wide from x 5; the item grid: two columns 200 wide, rows 200 high
	// from the top of the screen. Unlock thresholds 1, 1, 1, 2, ... with one game played.
	GameObject next = Hidden("Next");

	/// <summary>
	/// One blank custom style per entry plus one more, as each list below is given rows + 1 or
	/// items + 1.
	/// </summary>
	static GUISkin Skin(int styles) { return new GUISkin { customStyles = Enumerable.Range(0, styles).Select(i => new GUIStyle()).ToArray() }; }

	/// <summary>
	/// Row i spans x 5 + 200i to 205 + 200i, so 105 + 200i is its centre; for example, Row(2) is at
	/// x 505.
	/// </summary>
	static Vector2 Row(int i) { return new Vector2(105 + 200 * i, 400); }

	/// <summary>
	/// Item i sits in column i % 2 and grid row i / 2, with each grid row 200 pixels lower on
	/// screen. For example, Item(3) is (300, 500): column 1 of the second row.
	/// </summary>
	static Vector2 Item(int i) { return new Vector2(i % 2 == 0 ? 100 : 300, 700 - 200 * (i / 2)); }

	FlavourScroller FlavourList(int rows)
	{
		FlavourScroller list = Place("Flavour list", collider: false).AddComponent<FlavourScroller>();
		list.numRows = rows;
		list.rowSize = new Vector2(200, 200);
		list.windowMargin = new Vector2(5, 20);
		list.optionsSkin = Skin(rows + 1);
		// One hidden flavour object per row; a choice shows the one at the tapped index.
		list.selectflavour = Enumerable.Range(0, rows).Select(i => Hidden("Flavour" + i)).ToArray();
		list.nextBtn = next;
		return list;
	}

	StickScroller StickList(int rows)
	{
		GameObject stick = Hidden("Stick");
		stick.AddComponent<SpriteRenderer>();
		StickScroller list = Place("Stick list", collider: false).AddComponent<StickScroller>();
		list.stick = stick;
		list.scrollerNo = 1;
		list.numRows = rows;
		list.rowSize = new Vector2(200, 200);
		list.windowMargin = new Vector2(5, 20);
		list.optionsSkin = Skin(rows + 1);
		list.nextBtn = next;
		list.path = "Sticks/";
		return list;
	}

	WTScroller ItemList(int items)
	{
		GameObject wrap = Hidden("Wrap");
		wrap.AddComponent<SpriteRenderer>();
		wrap.AddComponent<ChangeSprite>();
		WTScroller list = Place("Wrap list", collider: false).AddComponent<WTScroller>();
		list.selectitem = wrap;
		list.ScrollerBtn = Hidden("List button");
		list.scrollerNo = 2;
		list.numItems = items;
		// Two items per row, so 6 items give 3 rows.
		list.numRows = items / 2;
		list.rowSize = new Vector2(200, 200);
		list.optionsSkin = Skin(items + 1);
		list.nextBtn = next;
		list.path = "Wraps/";
		return list;
	}

	static Sprite Art(string path)
	{
		Sprite sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f), 100);
		Resources.assets[path] = sprite;
		return sprite;
	}

	[Fact]
	public void FlavourButtonOpensTheListWhereATapChoosesAFlavour()
	{
		FlavourScroller list = FlavourList(4);
		list.gameObject.SetActive(false);
		GameObject button = Place("Choose", 0, -3.5f);
		button.AddComponent<SelectFlavorOrig>().Scroller = list.gameObject;
		Host.Frame();
		TapAt(0, -3.5f);
		Assert.False(button.activeSelf);
		Host.Frame();
		Tap(Row(2));
		Assert.True(list.selectflavour[2].activeSelf && next.activeSelf);
		Assert.Equal(2, AppController.flavourNoSelected);
		Assert.False(list.gameObject.activeSelf);
		Assert.Equal(1, Calls("playSound"));
	}

	[Fact]
	public void ASidewaysDragScrollsAndFlingsTheListWhileJitterStillSelects()
	{
		FlavourScroller list = FlavourList(10);
		Host.Frame();
		// The drag is Began, Moved by 30 and Ended over 0.02 s, so the list scrolls by exactly the
		// 30 dragged.
		Host.Frame(new Touch(TouchPhase.Began, Row(1)));
		Host.Frame(new Touch(TouchPhase.Moved, Row(1)) { deltaPosition = new Vector2(30, 0) });
		Host.Frame(new Touch(TouchPhase.Ended, Row(1)) { deltaTime = 0.02f });
		Assert.Equal(30, list.scrollPosition.x);
		// With no touch, the next two frames carry the fling past 80, and no flavour is chosen, so
		// a drag never counts as a tap.
		Host.Frame();
		Host.Frame();
		Assert.True(list.scrollPosition.x > 80);
		Assert.True(list.gameObject.activeSelf);
		Assert.DoesNotContain(list.selectflavour, f => f.activeSelf);

		float scrolled = list.scrollPosition.x;
		// Row(1) at x 305 plus a scroll under 100 stays within row 1's span of 205..405, and a
		// 3-pixel move does not scroll.
		Host.Frame(new Touch(TouchPhase.Began, Row(1)));
		Host.Frame(new Touch(TouchPhase.Moved, Row(1)) { deltaPosition = new Vector2(3, 0) });
		Host.Frame(new Touch(TouchPhase.Ended, Row(1)));
		Assert.Equal(scrolled, list.scrollPosition.x);
		// Scrolled by less than half a row, so row 1 is still under the finger.
		Assert.Equal(1, AppController.flavourNoSelected);
		Assert.False(list.gameObject.activeSelf);
	}

	[Fact]
	public void StickListShowsTheChosenStick()
	{
		// The art is registered at path plus index, so a tap on row 2 must put this very sprite on
		// the stick.
		Sprite art = Art("Sticks/2");
		StickScroller list = StickList(4);
		Host.Frame();
		Tap(Row(2));
		Assert.True(list.stick.activeSelf && next.activeSelf);
		Assert.Same(art, list.stick.GetComponent<SpriteRenderer>().sprite);
		Assert.False(list.gameObject.activeSelf);
	}

	[Fact]
	public void WrapButtonOpensTheItemGridWhereATapShowsTheItem()
	{
		Sprite art = Art("Wraps/3");
		WTScroller list = ItemList(6);
		list.gameObject.SetActive(false);
		Place("Wraps", 0, -3.5f).AddComponent<SelectFlavours>().Scroller = list.gameObject;
		Host.Frame();
		TapAt(0, -3.5f);
		// The grid opens on the button tap and AppController.isScroller is raised with it;
		// choosing an item lowers the flag again.
		Assert.True(list.gameObject.activeSelf && AppController.isScroller);
		Host.Frame();
		Tap(Item(3));
		Assert.Same(art, list.selectitem.GetComponent<SpriteRenderer>().sprite);
		Assert.True(list.selectitem.activeSelf && list.ScrollerBtn.activeSelf && next.activeSelf);
		Assert.False(AppController.isScroller || list.gameObject.activeSelf);
	}

	[Fact]
	public void LockedItemsAskForThePurchaseUntilTheGameIsBought()
	{
		FlavourScroller flavours = FlavourList(4);
		StickScroller sticks = StickList(4);
		WTScroller items = ItemList(6);
		// The three lists overlap on screen, so each is shown alone.
		MonoBehaviour[] lists = { flavours, sticks, items };
		// With one game played, Row(3) in both lists and Item(4) in the grid are locked, while
		// Item(3) opens freely in the wrap test.
		Vector2[] locked = { Row(3), Row(3), Item(4) };
		for (int i = 0; i < 3; i++)
		{
			foreach (MonoBehaviour l in lists) l.gameObject.SetActive(l == lists[i]);
			Host.Frame();
			// Reset on every pass, because the previous pass left the game bought.
			AppController.isPurchased = 0;
			Tap(locked[i]);
			Assert.True(AppController.showPurchaseDialogue);
			// For row 3, a threshold of 2 less the one game played leaves toPlay at 1.
			Assert.Equal(1, AppController.toPlay);
			Assert.True(lists[i].gameObject.activeSelf);

			AppController.showPurchaseDialogue = false;
			AppController.isPurchased = 1;
			// Once the game is bought, the same tap goes through and hides the list without the
			// dialogue.
			Tap(locked[i]);
			Assert.False(lists[i].gameObject.activeSelf);
			Assert.False(AppController.showPurchaseDialogue);
		}
		Assert.True(flavours.selectflavour[3].activeSelf);
	}

	[Fact]
	public void ATapPastTheLastRowChoosesTheLastRow()
	{
		// Ten games played lift the locks on these last entries, so only where the tap lands is
		// tested.
		AppController.gamePlayed = 10;
		FlavourScroller flavours = FlavourList(4);
		Host.Frame();
		// x 1000 lies past row 3's end at 805, yet it picks index 3, the last of four rows.
		Tap(new Vector2(1000, 400));
		Assert.True(flavours.selectflavour[3].activeSelf);

		Sprite stickArt = Art("Sticks/3");
		StickScroller sticks = StickList(4);
		Host.Frame();
		Tap(new Vector2(1000, 400));
		Assert.Same(stickArt, sticks.stick.GetComponent<SpriteRenderer>().sprite);

		Sprite wrapArt = Art("Wraps/3");
		WTScroller items = ItemList(4);
		Host.Frame();
		// By Item's formula, y 100 would be grid row 3, past the two rows of four items, so the
		// last item, index 3, is picked.
		Tap(new Vector2(300, 100));
		Assert.Same(wrapArt, items.selectitem.GetComponent<SpriteRenderer>().sprite);
	}

	// The dialogue's art is 600 x 500 and its buttons 200 x 100, so at the reference screen Buy and
	// Close sit at (575, 160) and (775, 160).
	static readonly Vector2 Buy = new Vector2(575, 160), Close = new Vector2(775, 160);

	static void Dialogue()
	{
		// The label's background is the 600 x 500 dialogue art, styles 0 and 1 share the 200 x 100
		// button background, and style 2 stays blank.
		GUISkin skin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };
		skin.label.normal.background = new Texture2D(600, 500);
		skin.customStyles[0].normal.background = skin.customStyles[1].normal.background = new Texture2D(200, 100);
		Place("Dialogue", collider: false).AddComponent<InAppDialogue>().newSkin = skin;
	}

	[Fact]
	public void PurchaseDialogueBlocksTheListBuyLeavesTheGameUnpaidAndCloseFreesTheList()
	{
		FlavourScroller list = FlavourList(4);
		Dialogue();
		Host.Frame();
		// Row 3 is locked, so this tap opens the dialogue, whose text asks for 1 more game.
		Tap(Row(3));
		Assert.Equal("Make 1 more\nCandies to\nunlock items or\npay $0.99 to\nunlock all game\ncontents", GUI.lastLabel);
		Assert.True(AppController.isDialogue);

		// While the dialogue is open, the list takes no taps.
		Tap(Row(0));
		Assert.False(list.selectflavour[0].activeSelf);
		Tap(Buy);
		Assert.Equal(1, CallInApp.requests);
		Assert.Equal(1, Calls("generateGAEvent(UX, Purchased, Buy, null)"));
		// Buy only sends the request: the game stays unpaid and the dialogue stays open.
		Assert.Equal(0, AppController.isPurchased);
		Assert.True(AppController.isDialogue);

		Tap(Close);
		Assert.False(AppController.isDialogue || AppController.showPurchaseDialogue);
		// Close sends no further request.
		Assert.Equal(1, CallInApp.requests);
		Tap(Row(0));
		Assert.True(list.selectflavour[0].activeSelf);
		// There are four sounds over five taps, so one of the taps makes none.
		Assert.Equal(4, Calls("playSound"));
	}

	[Fact]
	public void PurchaseSuccessStoresThePurchaseUnlocksEveryItemAndClosesTheDialogue()
	{
		FlavourScroller list = FlavourList(4);
		Dialogue();
		Purchased store = Place("Purchased", collider: false).AddComponent<Purchased>();
		Host.Frame();
		Tap(Row(3));
		Assert.True(AppController.isDialogue);

		// Called directly, as a store result would be; it writes GamePurchased to PlayerPrefs.
		store.OnPurchaseSuccess();
		Assert.Equal(1, PlayerPrefs.GetInt("GamePurchased"));
		Assert.False(AppController.isDialogue || AppController.showPurchaseDialogue);
		Tap(Row(3));
		Assert.True(list.selectflavour[3].activeSelf);
	}
}
