/*
 * Walks the title, menu, controls, mission-select and settings screens with Game's helpers. It
 * checks the scene each button or Escape opens, which saved PlayerPrefs reach GlobalVars, and that
 * settings are saved only on OK. Each Game.New opens a fresh prefs file, so saved values do not
 * carry from one test to the next.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests {
	[Fact]
	public void TitleLoadsTheSavedStateAndStartsTheMenu() {
		// Zeroing timeScale first lets the next assertion show that loading the title sets it back
		// to 1.
		Time.timeScale = 0f;
		Game.New(("moneyActual", 700), ("levelTime", 2), ("levelCross", 3), ("levelAmmo", 4), ("rankFixed", 1), ("rankMobile", 2), ("sound", 0));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal((700, 2, 3, 4, 1, 2), (GlobalVars.moneyActual, GlobalVars.levelTime, GlobalVars.levelCross, GlobalVars.levelAmmo, GlobalVars.rankFixed, GlobalVars.rankMobile));
		Assert.False(GlobalVars.sound);
		Assert.True(GlobalVars.vib);

		Game.Click("Principal", "StartPulsado");
		Assert.Equal("Menu_Scene", SceneManager.activeScene);

		// A second Game.New with nothing saved gives the defaults: money and both ranks 0, each
		// level 1, sound on.
		Game.New();
		Assert.Equal((0, 1, 1, 1, 0, 0), (GlobalVars.moneyActual, GlobalVars.levelTime, GlobalVars.levelCross, GlobalVars.levelAmmo, GlobalVars.rankFixed, GlobalVars.rankMobile));
		Assert.True(GlobalVars.sound);
	}

	[Fact]
	public void MenuButtonsAndEscapeLoadTheirScenes() {
		Game.New();
		// The menu is reloaded for each pair because every click leaves it.
		foreach ((string button, string scene) in new[] { ("onNewGame", "Misiones_Scene"), ("onSettings", "Settings_Scene"), ("onControls", "Controls_Scene"), ("onUpgrades", "Upgrades_Scene") }) {
			Game.Load("Menu_Scene");
			Game.Click("Menu", button);
			Assert.Equal(scene, SceneManager.activeScene);
		}
		Game.Load("Menu_Scene");
		// Game.Escape releases the key; from the menu that returns to the title.
		Game.Escape();
		Assert.Equal("Principal_Scene", SceneManager.activeScene);
	}

	[Fact]
	public void ControlsBackAndEscapeReturnToTheMenu() {
		Game.New();
		Game.Load("Controls_Scene");
		Game.Click("Controls", "back");
		Assert.Equal("Menu_Scene", SceneManager.activeScene);
		Game.Load("Controls_Scene");
		Game.Escape();
		Assert.Equal("Menu_Scene", SceneManager.activeScene);
	}

	[Fact]
	public void MissionSelectShowsTheRanksAndStartsTheModes() {
		Game.New(("rankFixed", 1), ("rankMobile", 3));
		Game.Click("Principal", "StartPulsado");
		Game.Click("Menu", "onNewGame");
		Game.Frame();
		Assert.Equal(("bronce", "oro"), (Game.Sprite("FixedRank"), Game.Sprite("MobileRank")));

		// avanzar with 2 stores 2 both in tipoJuego and under the modo pref, then opens the bow
		// selection scene.
		Game.Click("Misiones", "avanzar", 2);
		Assert.Equal((2, 2), (GlobalVars.tipoJuego, PlayerPrefs.GetInt("modo", 0)));
		Assert.Equal("SeleccionArcos_Scene", SceneManager.activeScene);
		foreach ((string button, int tipo, string scene) in new[] { ("doFixedGame", 1, "Fixed_Scene"), ("doMobileGame", 2, "Mobile_Scene") }) {
			Game.Load("Misiones_Scene");
			Game.Click("Misiones", button);
			Assert.Equal((tipo, scene), (GlobalVars.tipoJuego, SceneManager.activeScene));
		}
		Game.Load("Misiones_Scene");
		Game.Escape();
		Assert.Equal("Menu_Scene", SceneManager.activeScene);
	}

	[Fact]
	public void SettingsApplyAndSaveOnlyOnOk() {
		Game.New();
		Game.Click("Principal", "StartPulsado");
		Game.Click("Menu", "showSettings");
		// On the popup, switchSound only changes the sprite. Leaving with Escape keeps sound true
		// and writes no pref, so GetInt returns its -1 fallback.
		Game.Click("Menu", "switchSound");
		Assert.Equal(("off", "on"), (Game.Sprite("SoundSwitch"), Game.Sprite("VibSwitch")));
		Game.Escape();
		Assert.True(GlobalVars.sound);
		Assert.Equal(-1, PlayerPrefs.GetInt("sound", -1));

		Game.Click("Principal", "StartPulsado");
		Game.Click("Menu", "showSettings");
		Game.Click("Menu", "switchSound");
		Game.Click("Menu", "switchVib");
		Game.Click("Menu", "okSettingsClick");
		Assert.Null(Game.Find("SettingsPopup"));
		Assert.Equal((false, false, 0, 0), (GlobalVars.sound, GlobalVars.vib, PlayerPrefs.GetInt("sound", -1), PlayerPrefs.GetInt("vib", -1)));
		// a restart reads them back
		GlobalVars.sound = GlobalVars.vib = true;
		// The globals are forced back to true and the same file is reopened before the title
		// reloads, so the false values must come from disk.
		PlayerPrefs.Open(Game.prefs);
		Game.Load("Principal_Scene");
		Assert.Equal((false, false), (GlobalVars.sound, GlobalVars.vib));

		Game.Load("Settings_Scene");
		Game.Frame();
		Assert.Equal(("off", "off"), (Game.Sprite("SoundSwitch"), Game.Sprite("VibSwitch")));
		Game.Click("Settings", "switchSound");
		Game.Click("Settings", "okSettingsClick");
		Assert.Null(Game.Find("Settings"));
		Assert.Equal((true, false, 1, 0), (GlobalVars.sound, GlobalVars.vib, PlayerPrefs.GetInt("sound", -1), PlayerPrefs.GetInt("vib", -1)));

		// With vibration off, a shot still uses a bullet but records no vibration, while
		// RoundTests sees 25 ms for the same shot.
		Game.Load("Misiones_Scene");
		Game.Click("Misiones", "doFixedGame");
		Game.Wait(2.1f);
		Game.Shoot();
		Assert.Equal(29, GlobalVars.balasActual);
		Assert.Equal(0, Vibration.lastMilliseconds);
	}
}
