// The example host: does Unity's part for the game on the engine stand-in in stubs/. It builds the
// scenes, loads Principal_Scene, runs frames of 1/60 s and takes the player's typed commands, one a
// line, from standard input until it ends. PlayerPrefs are kept in the file that the PLAYERPREFS
// environment variable names, else PlayerPrefs.txt in the working folder.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	const float frame = 1f / 60f;

	public static void Main() {
		PlayerPrefs.Open(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt");
		Scenes.Register();
		SceneManager.LoadScene("Principal_Scene");
		Engine.Frame(frame);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				Command(words);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine("Usage: click OBJECT METHOD [INT] | key Escape | axis Horizontal|Vertical VALUE | wait SECONDS | show");
			}
		}
	}

	static void Command(string[] words) {
		if (words.Length == 0) {
			return;
		}
		switch (words[0]) {
		case "click":
			GameObject target = GameObject.Find(words[1]);
			if (target == null) {
				Console.WriteLine("No active object " + words[1]);
				return;
			}
			target.SendMessage(words[2], words.Length > 3 ? (object)int.Parse(words[3]) : null);
			Step();
			break;
		case "key":
			Input.ReleaseKey(Enum.Parse<KeyCode>(words[1]));
			Step();
			break;
		case "axis":
			Input.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
			break;
		case "wait":
			for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60); i > 0; i--) {
				Engine.Frame(frame);
			}
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("Unknown command " + words[0]);
			break;
		}
	}

	/// <summary>
	/// A frame; when it loaded another scene, that scene's first frame too, as Unity shows it.
	/// </summary>
	static void Step() {
		string scene = SceneManager.activeScene;
		Engine.Frame(frame);
		if (SceneManager.activeScene != scene) {
			Engine.Frame(frame);
		}
	}

	/// <summary>
	/// The plain text stand-in for the renderer: each active object that shows something.
	/// </summary>
	static void Show() {
		Console.WriteLine("Scene " + SceneManager.activeScene);
		foreach (GameObject g in GameObject.FindAllActive()) {
			string shown = "";
			tk2dSprite sprite = g.GetComponent<tk2dSprite>();
			Renderer renderer = g.GetComponent<Renderer>();
			if (sprite != null && (renderer == null || renderer.enabled)) {
				shown += " sprite " + sprite.spriteName;
			}
			if (g.GetComponent<TextMesh>() != null) {
				shown += " text \"" + g.GetComponent<TextMesh>().text + "\"";
			}
			if (g.GetComponent<Text>() != null) {
				shown += " text \"" + g.GetComponent<Text>().text + "\"";
			}
			if (g.GetComponent<Image>() != null && g.GetComponent<Image>().sprite != null) {
				shown += " image " + g.GetComponent<Image>().sprite.name;
			}
			Collider box = g.GetComponent<Collider>();
			if (box != null && box.enabled) {
				shown += " box " + box.size.x.ToString(CultureInfo.InvariantCulture) + "x" + box.size.y.ToString(CultureInfo.InvariantCulture);
			}
			if (shown != "") {
				Console.WriteLine(g.name + " (" + g.transform.position.x.ToString("0.##", CultureInfo.InvariantCulture) + ", "
					+ g.transform.position.y.ToString("0.##", CultureInfo.InvariantCulture) + "):" + shown);
			}
		}
		if (Vibration.lastMilliseconds > 0) {
			Console.WriteLine("Vibrated " + Vibration.lastMilliseconds + " ms");
			Vibration.lastMilliseconds = 0;
		}
	}
}
