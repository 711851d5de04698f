/*
 * Checks how eating changes the candy art. The eat button removes the wrap and sets
 * AppController.isEating. After that, a touch that begins on the candy cuts the stamp's opaque
 * shape out of a copy of the art at the finger and plays one sound, and the art asset itself is
 * left unchanged. Taps made while not eating, taps off the candy and later phases of a touch do
 * not bite. A mouse click bites except on Android, and art swapped in through ChangeSprite gets
 * its own copy.
 */
using UnityEngine;
using Xunit;

public class EatingTests : SceneTest
{
	// The candy's art is 100 x 100 opaque pixels at the world origin, one unit square on screen; the
	// bite stamp is 10 x 10 with its left half transparent, so a bite centred on pixel (cx, cy) clears
	// x cx-5..cx-1 and y cy-5..cy+4.
	static Sprite Art(Texture2D texture) { return Sprite.Create(texture, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100); }

	/// <summary>
	/// Builds the object being eaten: Place gives it a one-unit collider at the origin, the
	/// renderer shows the given art, and the stamp is handed to DummySprite as dummyTexture.
	/// </summary>
	static GameObject Candy(Texture2D art)
	{
		GameObject candy = Place("Candy");
		candy.AddComponent<SpriteRenderer>().sprite = Art(art);
		Texture2D stamp = new Texture2D(10, 10);
		for (int x = 0; x < 5; x++)
			for (int y = 0; y < 10; y++) stamp.SetPixel(x, y, new Color(1, 1, 1, 0));
		candy.AddComponent<DummySprite>().dummyTexture = stamp;
		return candy;
	}

	/// <summary>
	/// Reads the renderer's current texture rather than the art passed to Candy, so after a bite it
	/// sees the copy that was cut.
	/// </summary>
	static float Alpha(GameObject candy, int x, int y) { return candy.GetComponent<SpriteRenderer>().sprite.texture.GetPixel(x, y).a; }

	[Fact]
	public void EatButtonTakesTheWrapOffAndStartsEating()
	{
		// The wrap has no collider, so only the button can take the tap at the origin.
		GameObject wrap = Place("Wrap", collider: false), button = Place("Eat");
		button.AddComponent<EatBtn>().wrap = wrap;
		Host.Frame();
		TapAt(0, 0);
		Assert.True(AppController.isEating);
		Assert.False(wrap.activeSelf || button.activeSelf);
		Assert.Equal(1, Calls("generateGAEvent(UX, touch, Eat, null)"));
	}

	[Fact]
	public void ABiteClearsTheStampsShapeWhereTheFingerTouchedOnACopyOfTheArt()
	{
		Texture2D art = new Texture2D(100, 100);
		GameObject candy = Candy(art);
		Host.Frame();
		AppController.isEating = true;
		// World point (0.3, -0.2) is pixel (50 + 30, 50 - 20) = (80, 30), so the bite clears x
		// 75..79 and y 25..34. Pixels (77, 30) and (75, 34) fall inside, (82, 30) lies under the
		// stamp's opaque half, and (77, 36) lies above the bite.
		TapAt(0.3f, -0.2f);
		Assert.Equal(0, Alpha(candy, 77, 30));
		Assert.Equal(0, Alpha(candy, 75, 34));
		Assert.Equal(1, Alpha(candy, 82, 30));
		Assert.Equal(1, Alpha(candy, 77, 36));
		Assert.Equal(1, Alpha(candy, 50, 50));
		Assert.Equal(1, art.GetPixel(77, 30).a);
		Assert.Equal(1, Calls("playSound(1, False)"));

		// A screen scaled less down than across still bites under the finger.
		Screen.height = 720;
		// The centre here is pixel (50, 30), clearing x 45..49 and y 25..34, so (47, 34) is cut
		// while (47, 23), below 25, stays.
		TapAt(0, -0.2f);
		Assert.Equal(0, Alpha(candy, 47, 34));
		Assert.Equal(1, Alpha(candy, 47, 23));
	}

	[Fact]
	public void NothingIsBittenWhenNotEatingOffTheCandyOrLaterInTheSameTouch()
	{
		GameObject candy = Candy(new Texture2D(100, 100));
		Host.Frame();
		TapAt(0, 0);
		Assert.Equal(1, Alpha(candy, 47, 50));

		AppController.isEating = true;
		TapAt(2, 2);
		// Only the Began touch bites, at pixel (50, 50). The move to (-0.3, 0), pixel (20, 50),
		// would have cleared (17, 50) had it bitten.
		Host.Frame(new Touch(TouchPhase.Began, OnScreen(0, 0)));
		Host.Frame(new Touch(TouchPhase.Moved, OnScreen(-0.3f, 0)));
		Host.Frame(new Touch(TouchPhase.Ended, OnScreen(-0.3f, 0)));
		Assert.Equal(0, Alpha(candy, 47, 50));
		Assert.Equal(1, Alpha(candy, 17, 50));
		Assert.Equal(1, Calls("playSound(1, False)"));
	}

	[Fact]
	public void OffThePhoneAMouseClickBites()
	{
		GameObject candy = Candy(new Texture2D(100, 100));
		AppController.isEating = true;
		Host.Frame();
		foreach (RuntimePlatform platform in new[] { RuntimePlatform.Android, RuntimePlatform.LinuxEditor })
		{
			// The same click is tried on each platform: on Android it leaves (47, 50) opaque, and
			// in the editor it bites.
			Application.platform = platform;
			Input.mouseButtonDown = true;
			Input.mousePositionSet = OnScreen(0, 0);
			Host.Frame();
			Assert.Equal(platform == RuntimePlatform.Android ? 1 : 0, Alpha(candy, 47, 50));
		}
	}

	[Fact]
	public void ANewImageOfAnEatableItemGetsItsOwnCopyForLaterBites()
	{
		Texture2D red = new Texture2D(100, 100);
		// Pixel (20, 20) is red with green 0, so reading green back after SpriteChange shows the
		// new image is on screen.
		red.SetPixel(47, 50, new Color(1, 0, 0, 1));
		red.SetPixel(20, 20, new Color(1, 0, 0, 1));
		Resources.assets["Candy/2"] = Art(red);
		GameObject candy = Candy(new Texture2D(100, 100));
		candy.AddComponent<ChangeSprite>().eatable = true;
		Host.Frame();
		candy.GetComponent<ChangeSprite>().SpriteChange("Candy/2");
		Assert.Equal(0, candy.GetComponent<SpriteRenderer>().sprite.texture.GetPixel(20, 20).g);

		AppController.isEating = true;
		TapAt(0, 0);
		Assert.Equal(0, Alpha(candy, 47, 50));
		// The bite lands on a copy of the new image, since the red asset keeps its alpha.
		Assert.Equal(1, red.GetPixel(47, 50).a);
	}
}
