// Test helper: plays the game through the example's scene builders as a player does (frames, keys,
// axes, clicks), with PlayerPrefs in a new temporary file.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game {
	public static string prefs;

	/// <summary>
	/// A new player with these saved PlayerPrefs, at the title screen.
	/// </summary>
	public static void New(params (string key, int value)[] saved) {
		prefs = Path.GetTempFileName();
		PlayerPrefs.Open(prefs);
		foreach ((string key, int value) in saved) {
			PlayerPrefs.SetInt(key, value);
		}
		Scenes.Register();
		UnityEngine.Random.InitState(7);
		Vibration.lastMilliseconds = 0;
		Input.SetAxis("Horizontal", 0f);
		Input.SetAxis("Vertical", 0f);
		Load("Principal_Scene");
	}

	/// <summary>
	/// From the title through the menu and mission select into a round, past its start message.
	/// </summary>
	public static void Round(string mission, params (string key, int value)[] saved) {
		New(saved);
		Click("Principal", "StartPulsado");
		Click("Menu", "onNewGame");
		Click("Misiones", mission);
		Wait(2.1f);
	}

	public static void Load(string scene) {
		SceneManager.LoadScene(scene);
		Frame();
	}

	public static void Frame() {
		Engine.Frame(1f / 60f);
	}

	public static void Wait(float seconds) {
		for (int i = (int)Math.Round(seconds * 60); i > 0; i--) {
			Frame();
		}
	}

	public static void Click(string name, string method, object arg = null) {
		GameObject.Find(name).SendMessage(method, arg);
		Frame();
	}

	public static void Escape() {
		Input.ReleaseKey(KeyCode.Escape);
		Frame();
	}

	public static GameObject Find(string name) {
		return GameObject.Find(name);
	}

	public static bool Alive(GameObject g) {
		return GameObject.FindAllActive().Contains(g);
	}

	public static string Text(string name) {
		GameObject g = GameObject.Find(name);
		return g.GetComponent<Text>() != null ? g.GetComponent<Text>().text : g.GetComponent<TextMesh>().text;
	}

	public static string Sprite(string name) {
		return GameObject.Find(name).GetComponent<tk2dSprite>().spriteName;
	}

	/// <summary>
	/// Moves the crosshair onto the point with the stick, never past full deflection.
	/// </summary>
	public static void Aim(Vector3 to) {
		Vector3 from = Find("Crosshair").transform.position;
		float step = Find("Crosshair").GetComponent<CrosshairController>().sensibilityCrosshair / 60f;
		int frames = (int)Math.Ceiling(Math.Max(Math.Abs(to.x - from.x), Math.Abs(to.y - from.y)) / step);
		if (frames > 0) {
			Input.SetAxis("Horizontal", (to.x - from.x) / (frames * step));
			Input.SetAxis("Vertical", (to.y - from.y) / (frames * step));
			for (int i = 0; i < frames; i++) {
				Frame();
			}
		}
		Input.SetAxis("Horizontal", 0f);
		Input.SetAxis("Vertical", 0f);
	}

	/// <summary>
	/// A tap on shoot, then the time the shot takes to land and finish.
	/// </summary>
	public static void Shoot() {
		Click("Crosshair", "shoot");
		Wait(0.6f);
	}

	public static void ShootAt(GameObject target) {
		Aim(target.transform.position);
		Shoot();
	}
}
