/*
 * Tests the pause, finish, restart and menu handling on the scene that Program.Build assembles,
 * stepping frames of 0.25 seconds. PlayerPrefs survive level loads, and the tests read them to
 * check what a finish saved.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests
{
	readonly UITriger triger;

	public SceneTests ()
	{
		PlayerPrefs.DeleteAll ();
		// Time is static and LoadLevel does not reset timeScale, so a paused earlier test would
		// otherwise freeze this one.
		Time.timeScale = 1f;
		triger = Program.Build ();
	}

	void Finish (string result)
	{
		Program.Finish (triger, result);
		for (int frame = 0; frame < 3; frame++)
			Time.Frame (Program.Step);
	}

	static void LoadsAfterTwoSeconds (string level)
	{
		// Build leaves the clock at 0.25, so these frames take it to 2.0 and then to 2.25. The
		// level must still be "race" after the first frame and must have changed after the second.
		Time.Frame (2f - Program.Step);
		Assert.Equal ("race", Application.loadedLevelName);
		Time.Frame (Program.Step);
		Assert.Equal (level, Application.loadedLevelName);
	}

	[Fact]
	public void PauseFreezesTheRaceAndResumeUndoesIt ()
	{
		Rotation wheel = triger.Steering.GetComponent<Rotation> ();
		triger.Pause ();
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (0f, AudioListener.volume);
		Assert.True (triger.pauseDailog.gameObject.activeSelf);
		Assert.False (wheel.enabled);
		triger.Resume ();
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (1f, AudioListener.volume);
		Assert.False (triger.pauseDailog.gameObject.activeSelf);
		Assert.True (wheel.enabled);
	}

	[Fact]
	public void LoseShowsTheGameOverDialogAndRunsGameOverOnce ()
	{
		Finish ("lose");
		Assert.True (triger.gameOverDailog.gameObject.activeSelf);
		Assert.False (triger.sucsesDailog.gameObject.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("ua"));
	}

	[Theory]
	[InlineData (5, 5, 6)]
	[InlineData (3, 5, 5)]
	[InlineData (20, 20, 20)]
	public void WinUnlocksTheNextLevelOnlyFromTheNewestAndNotPast20 (int level, int unlocked, int expected)
	{
		PlayerPrefs.SetInt ("mod", 2);
		PlayerPrefs.SetInt ("Level", level);
		PlayerPrefs.SetInt ("2UnlockedLevel", unlocked);
		Finish ("win");
		Assert.Equal (expected, PlayerPrefs.GetInt ("2UnlockedLevel"));
		// The unlock key is built from the "mod" value, so "2UnlockedLevel" must change while
		// "0UnlockedLevel" stays 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("0UnlockedLevel"));
	}

	[Fact]
	public void WinShowsTheTimeAndEarns500Once ()
	{
		Time.Frame (3f);
		Finish ("win");
		// The second GameOver checks that earnings stay at 500 rather than doubling.
		triger.GameOver ();
		Assert.True (triger.sucsesDailog.gameObject.activeSelf);
		Assert.Equal ("3 sec", triger.sucsesDailog.GetChild (1).GetComponent<Text> ().text);
		Assert.Equal (500, PlayerPrefs.GetInt ("totalEarning"));
	}

	[Fact]
	public void UaCountsGameOversAndPicksTheAd ()
	{
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		Finish ("lose");
		// The rebuilt level keeps PlayerPrefs, so this second game over takes ua from 1 to 2. The
		// pattern (.|\n)* spans lines, requiring the Unity Ads line before the Chartboost line.
		Program.Build ().GameOver ();
		Console.SetOut (console);
		Assert.Equal (2, PlayerPrefs.GetInt ("ua"));
		Assert.Matches ("Unity Ads would show(.|\n)*Chartboost would show", output.ToString ());
	}

	[Fact]
	public void RestartLoadsTempAfterTwoSecondsOfRunningTime ()
	{
		// Pause sets timeScale to 0, and Frame advances the clock by seconds times timeScale. The
		// load can therefore arrive on time only if time runs again after Restart.
		triger.Pause ();
		triger.Restart ();
		Assert.True (triger.loading.gameObject.activeSelf);
		LoadsAfterTwoSeconds ("temp");
	}

	[Fact]
	public void RestartFreeReloadsTheLevelAtOnce ()
	{
		// This moves the clock off zero (1.25), so a clock of 0 afterwards shows that LoadLevel
		// ran at once.
		Time.Frame (1f);
		triger.RestartFree ();
		Assert.Equal ("race", Application.loadedLevelName);
		Assert.Equal (0f, Time.timeSinceLevelLoad);
	}

	[Fact]
	public void MenuHidesTheFifthButtonAndLoadsMainAfterTwoSeconds ()
	{
		triger.Menu ();
		Assert.False (triger.disablepause [4].gameObject.activeSelf);
		LoadsAfterTwoSeconds ("Main");
	}

	[Fact]
	public void NextRaisesLevelAndLoadsTemp ()
	{
		PlayerPrefs.SetInt ("Level", 4);
		triger.Next ();
		Assert.Equal (5, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ("temp", Application.loadedLevelName);
	}
}
