/*
 * Tests the driving controls and the screen helpers on an otherwise empty level, running frames by
 * hand. The constructor clears PlayerPrefs and reloads the level before each test, so no test sees
 * another test's objects, coroutines or saved keys.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ControllerTests
{
	public ControllerTests ()
	{
		PlayerPrefs.DeleteAll ();
		Application.LoadLevel ("race");
	}

	static UIController Controller ()
	{
		UIController controller = new GameObject ("UI").AddComponent<UIController> ();
		Time.Frame (Program.Step);
		return controller;
	}

	[Fact]
	public void StartZeroesTheKeysLeftByAnEarlierRace ()
	{
		string[] keys = { "Race", "steer", "Boost" };
		foreach (string key in keys)
			PlayerPrefs.SetFloat (key, 1f);
		Controller ();
		foreach (string key in keys)
			Assert.Equal (0f, PlayerPrefs.GetFloat (key));
	}

	[Theory]
	[InlineData ("Up", "Race", 1f)]
	[InlineData ("Down", "Race", -1f)]
	[InlineData ("Left", "steer", -1f)]
	[InlineData ("Right", "steer", 1f)]
	[InlineData ("Break", "Break", 1f)]
	[InlineData ("Boost", "Boost", 1f)]
	public void HeldButtonWritesItsKeyEveryFrameAndReleaseZeroesIt (string button, string key, float value)
	{
		UIController controller = Controller ();
		Program.Press ("OnPointerDown_" + button, controller);
		// The key is set back to 0 before each frame, so reading the value back proves that Update
		// writes it again in every frame the button is held, not just once on press.
		for (int frame = 0; frame < 2; frame++) {
			PlayerPrefs.SetFloat (key, 0f);
			Time.Frame (Program.Step);
			Assert.Equal (value, PlayerPrefs.GetFloat (key));
		}
		Program.Press ("OnPointerUp_" + button, controller);
		Time.Frame (Program.Step);
		Assert.Equal (0f, PlayerPrefs.GetFloat (key));
	}

	[Fact]
	public void CameraSetsCameraAndBrkWritesBreakAsAnInt ()
	{
		UIController controller = Controller ();
		controller.Camera ();
		controller.brk ();
		Assert.Equal (1, PlayerPrefs.GetInt ("camera"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Break"));
	}

	[Fact]
	public void UtilsScalesA800x480PointToTheScreen ()
	{
		// This is twice 800 by 480, so points scale by 2: 400 becomes 800 and 240 becomes 480. The
		// constructor does not reset Screen, so this size carries into later tests.
		Screen.width = 1600;
		Screen.height = 960;
		Assert.Equal (800f, Utils.getX (400f));
		Assert.Equal (480f, Utils.getY (240f));
	}

	[Fact]
	public void BackKeyIsPressedOnlyInTheFrameAfterEscape ()
	{
		// Press only queues the key. The next Frame moves it into down and clears pressed, so
		// GetKeyDown is true during that frame and false after the following one.
		Input.Press (KeyCode.Escape);
		Time.Frame (Program.Step);
		Assert.True (new Utils ().isBackKeyPressed ());
		Time.Frame (Program.Step);
		Assert.False (new Utils ().isBackKeyPressed ());
	}
}
