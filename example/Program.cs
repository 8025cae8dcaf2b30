// Does Unity's part for the race screen: builds its objects as the scene holds them, then reads
// one command a line, runs a frame after each and prints one line of state.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public const float Step = 0.25f;

	/// <summary>
	/// Loads the race level, builds its objects with the fields the Inspector sets and runs one
	/// frame, so Start runs.
	/// </summary>
	public static UITriger Build ()
	{
		Application.LoadLevel ("race");
		new GameObject ("Steering").AddComponent<Rotation> ();
		new GameObject ("life");
		GameObject screen = new GameObject ("UI");
		UITriger triger = screen.AddComponent<UITriger> ();
		screen.AddComponent<UIController> ();
		triger.pauseDailog = Hidden ("pause");
		triger.sucsesDailog = Hidden ("success");
		triger.gameOverDailog = Hidden ("game over");
		triger.loading = Hidden ("loading");
		new GameObject ("title").transform.SetParent (triger.sucsesDailog);
		GameObject time = new GameObject ("time");
		time.AddComponent<Text> ();
		time.transform.SetParent (triger.sucsesDailog);
		triger.disablepause = Enumerable.Range (0, 5).Select (i => new GameObject ("button " + i).transform).ToArray ();
		Time.Frame (Step);
		return triger;
	}

	static Transform Hidden (string name)
	{
		GameObject dialog = new GameObject (name);
		dialog.SetActive (false);
		return dialog.transform;
	}

	public static void Main ()
	{
		UITriger triger = Build ();
		MonoBehaviour[] buttons = { triger.GetComponent<UIController> (), triger };
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words [0] == "wait") {
				float seconds = float.Parse (words [1], CultureInfo.InvariantCulture);
				for (float t = 0f; t < seconds; t += Step)
					Time.Frame (Step);
			} else if (words [0] == "gameover") {
				Finish (triger, words [1]);
			} else if (words [0] == "set") {
				PlayerPrefs.SetInt (words [1], int.Parse (words [2]));
			} else if (!Press (words [0], buttons)) {
				Console.WriteLine ("no such command: " + words [0]);
				continue;
			}
			Time.Frame (Step);
			Console.WriteLine (State (triger));
		}
	}

	// What the race's finish and crash code does: "win" or "lose".
	public static void Finish (UITriger triger, string result)
	{
		PlayerPrefs.SetString ("gameover", result);
		triger.flag = true;
	}

	// Calls the button's public method of that name, as an OnClick or pointer event does.
	public static bool Press (string name, params MonoBehaviour[] buttons)
	{
		foreach (MonoBehaviour button in buttons) {
			MethodInfo method = button.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes);
			if (method != null) {
				method.Invoke (button, null);
				return true;
			}
		}
		return false;
	}

	static string State (UITriger triger)
	{
		string shown = string.Join (",", new[] { triger.pauseDailog, triger.sucsesDailog, triger.gameOverDailog, triger.loading }
			.Where (d => d.gameObject.activeSelf).Select (d => d.gameObject.name));
		return string.Format (CultureInfo.InvariantCulture,
			"Race {0} steer {1} Break {2} Boost {3} camera {4} | timeScale {5} volume {6} shown [{7}] Rotation {8} | level {9} Level {10} unlocked {11} totalEarning {12} ua {13} time \"{14}\"",
			PlayerPrefs.GetFloat ("Race"), PlayerPrefs.GetFloat ("steer"), PlayerPrefs.GetFloat ("Break") + PlayerPrefs.GetInt ("Break"),
			PlayerPrefs.GetFloat ("Boost"), PlayerPrefs.GetInt ("camera"), Time.timeScale, AudioListener.volume, shown,
			triger.Steering.GetComponent<Rotation> ().enabled ? "on" : "off", Application.loadedLevelName, PlayerPrefs.GetInt ("Level"),
			PlayerPrefs.GetInt (PlayerPrefs.GetInt ("mod") + "UnlockedLevel"), PlayerPrefs.GetInt ("totalEarning"), PlayerPrefs.GetInt ("ua"),
			triger.sucsesDailog.GetChild (1).GetComponent<Text> ().text);
	}
}
