// The start: plays the engine's part for the main menu. It builds the scene's objects as the scene
// holds them, runs frames and taps Play; the engine stand-in prints the log as it goes.
using UnityEngine;

static class Program
{
	static GameObject Button(string name, float x, float y)
	{
		GameObject button = new GameObject(name);
		button.transform.position = new Vector3(x, y, 0);
		button.AddComponent<Collider2D>().size = new Vector2(2, 1);
		return button;
	}

	static void Main()
	{
		GameObject menu = new GameObject("Main Menu");
		menu.AddComponent<GamePlayedCount>();
		menu.AddComponent<GAScreenLog>().screenName = "Main Menu";
		menu.AddComponent<EscapeKey>().escapebtn = 0;
		GameObject ads = new GameObject("Ads");
		ads.AddComponent<Ads>();

		GameObject sound = Button("Sound", 5, 3);
		sound.AddComponent<Animator>();
		sound.AddComponent<SoundBtn>();
		GameObject music = Button("Music", 5, 1.5f);
		music.AddComponent<Animator>();
		music.AddComponent<MusicBtn>();

		string[] names = { "More Games", "Play", "Rate Us" };
		for (int btn = 1; btn <= 3; btn++)
		{
			BtnTouch touch = Button(names[btn - 1], -3 + 3 * (btn - 1), -2).AddComponent<BtnTouch>();
			touch.btn = btn;
			touch.chartBoostStatic = ads;
		}

		Debug.Log("-- main menu starts");
		for (int i = 0; i < 3; i++) Host.Frame();

		Vector2 play = Camera.main.WorldToScreenPoint(new Vector3(0, -2, 0));
		Debug.Log("-- tap on Play at " + play);
		Host.Frame(new Touch(TouchPhase.Began, play));
		Host.Frame(new Touch(TouchPhase.Ended, play));
	}
}
