/*
 * Plays fixed and mobile rounds and checks the start message, HUD, crosshair bounds, single shots,
 * game over, the countdown with its bonus pickup, and pause. Game.Round leaves each test in a live
 * round with the start message gone. Later steps chain scene loads inside one test, so each
 * assertion depends on the steps above it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RoundTests {
	[Fact]
	public void RoundStartsBehindTheMessageWithTheSavedBow() {
		Game.New(("Arco", 2), ("moneyActual", 40));
		Game.Click("Principal", "StartPulsado");
		Game.Click("Menu", "onNewGame");
		Game.Click("Misiones", "doFixedGame");
		Game.Frame();
		// Pause stays on while the ready and then the shoot message show, and clears once Mensaje
		// is removed about two seconds in. This is why Game.Round waits 2.1 s.
		Assert.True(GlobalVars.pause);
		Assert.Equal("ready", Game.Sprite("Mensaje"));
		Game.Wait(1.05f);
		Assert.Equal("shoot", Game.Sprite("Mensaje"));
		Assert.True(GlobalVars.pause);
		Game.Wait(1f);
		Assert.Null(Game.Find("Mensaje"));
		Assert.False(GlobalVars.pause);

		Assert.NotNull(Game.Find("Arco2"));
		Assert.NotNull(Game.Find("Flechas2"));
		Assert.Null(Game.Find("Arco1"));
		// The saved bow 2 starts the round with 50 bullets, where a default fixed round starts
		// with 30.
		Assert.Equal(50, GlobalVars.balasActual);
		Assert.Equal(("50/50", "40", "0", "50"), (Game.Text("AmmoText"), Game.Text("MoneyText"), Game.Text("ScoreText"), Game.Text("Balas")));
		Assert.Equal("104", Game.Text("TimeText"));
	}

	[Fact]
	public void CrosshairMovesWithinTheBoundsAndShootsOnceAtATime() {
		Game.Round("doFixedGame");
		GameObject crosshair = Game.Find("Crosshair");
		Assert.Equal("mira1", Game.Sprite("Crosshair"));
		// At full deflection x reaches -5 after 30 frames. Held longer, the crosshair stops at
		// (-17, 9.2), and the opposite corner is (16.95, -9.2).
		Input.SetAxis("Horizontal", -1f);
		Input.SetAxis("Vertical", 1f);
		Game.Wait(0.5f);
		Assert.Equal(-5f, crosshair.transform.position.x, 2);
		Game.Wait(2f);
		Assert.Equal((-17f, 9.2f), (crosshair.transform.position.x, crosshair.transform.position.y));
		Input.SetAxis("Horizontal", 1f);
		Input.SetAxis("Vertical", -1f);
		Game.Wait(4f);
		Assert.Equal((16.95f, -9.2f), (crosshair.transform.position.x, crosshair.transform.position.y));
		Input.SetAxis("Horizontal", 0f);
		Input.SetAxis("Vertical", 0f);

		// The second tap, 0.2 s after the first, is ignored. The count drops only once, between
		// about 0.38 and 0.45 s after the first tap, with a 25 ms vibration.
		Game.Click("Crosshair", "shoot");
		Game.Wait(0.2f);
		Game.Click("Crosshair", "shoot");
		Game.Wait(0.15f);
		Assert.Equal(30, GlobalVars.balasActual);
		Assert.Equal(0, Vibration.lastMilliseconds);
		Game.Wait(0.1f);
		Assert.Equal(29, GlobalVars.balasActual);
		Assert.Equal(25, Vibration.lastMilliseconds);
		Game.Wait(1f);
		Assert.Equal(29, GlobalVars.balasActual);
		Assert.Equal(new Vector3(0f, 0f, -16.6f), crosshair.transform.position);

		Game.Click("HUD", "pauseClick");
		Game.Click("Crosshair", "shoot");
		Game.Click("HUD", "resumeClick");
		Game.Wait(1f);
		Assert.Equal(29, GlobalVars.balasActual);
	}

	/// <summary>
	/// Each Game.Shoot waits 0.6 s for its shot, and one extra frame follows before the game-over
	/// checks.
	/// </summary>
	static void SpendAmmo() {
		while (GlobalVars.balasActual > 0) {
			Game.Shoot();
		}
		Game.Frame();
	}

	[Fact]
	public void GameOverOffersAnUpgradeOrReturnsToTheTitle() {
		Game.Round("doFixedGame", ("moneyActual", 500));
		SpendAmmo();
		Assert.True(GlobalVars.gameOver);
		Assert.Equal("game_over", Game.Find("Cuadro").GetComponent<Image>().sprite.name);
		Assert.Null(Game.Find("Resume"));
		string clock = Game.Text("TimeText");
		// Clearing the recorded vibration shows that a shot after game over asks for none.
		Vibration.lastMilliseconds = 0;
		Game.Shoot();
		Game.Wait(1f);
		Assert.Equal(0, GlobalVars.balasActual);
		Assert.Equal(0, Vibration.lastMilliseconds);
		Assert.Equal(clock, Game.Text("TimeText"));

		Game.Click("Popup", "doTryAgain");
		Assert.Equal("Fixed_Scene", SceneManager.activeScene);
		Game.Wait(2.1f);
		SpendAmmo();
		// With 500 money, doExit offers Mejora, whose doGetit opens the upgrades scene. In the
		// later round with 999 money and raised levels, doExit goes straight to the title.
		Game.Click("Popup", "doExit");
		Assert.NotNull(Game.Find("Mejora"));
		Game.Click("Mejora", "doGetit");
		Assert.Equal("Upgrades_Scene", SceneManager.activeScene);

		Game.Round("doMobileGame", ("moneyActual", 999), ("levelAmmo", 2), ("levelCross", 2), ("levelTime", 3));
		SpendAmmo();
		Assert.NotNull(Game.Find("Cuadro"));
		Game.Click("Popup", "doExit");
		Assert.Equal("Principal_Scene", SceneManager.activeScene);
	}

	[Fact]
	public void RoundClockCountsDownGainsBonusTimeAndEndsTheRound() {
		Game.Round("doFixedGame");
		Assert.Equal(("89", "89"), (Game.Text("TimeText"), Game.Text("Tiempo")));
		// No bonus clone exists while tiempoActual is 30 or more. One frame after it drops below,
		// a TiempoExtra clone appears and Tiempo shows 29.
		while (GlobalVars.tiempoActual >= 30f) {
			Assert.Null(Game.Find("TiempoExtra(Clone)"));
			Game.Frame();
		}
		Game.Frame();
		GameObject bonus = Game.Find("TiempoExtra(Clone)");
		Assert.NotNull(bonus);
		Assert.Equal("29", Game.Text("Tiempo"));

		// the bonus crosses the screen: aim where it will pass and shoot so that the shot lands there
		Game.Aim(new Vector3(0f, bonus.transform.position.y, 0f));
		// Speed is one frame's move times 60. The shot fires when the bonus is 0.45 s from x 0,
		// about the delay before a tap lands in the crosshair test.
		float x = bonus.transform.position.x;
		Game.Frame();
		float speed = (bonus.transform.position.x - x) * 60f;
		while (-bonus.transform.position.x / speed > 0.45f) {
			Game.Frame();
		}
		float clock = GlobalVars.tiempoActual;
		Game.Shoot();
		Assert.InRange(GlobalVars.tiempoActual, clock + 4f, clock + 5f);

		while (!GlobalVars.gameOver) {
			Game.Frame();
		}
		// gameOver is set while tiempoActual is between 0.9 and 1, and the popup appears one frame
		// later.
		Assert.InRange(GlobalVars.tiempoActual, 0.9f, 1f);
		Game.Frame();
		Assert.NotNull(Game.Find("Cuadro"));
	}

	/// <summary>
	/// The clock runs if tiempoActual has dropped after half a second.
	/// </summary>
	static void AssertClockRuns(bool runs) {
		float clock = GlobalVars.tiempoActual;
		Game.Wait(0.5f);
		Assert.Equal(runs, GlobalVars.tiempoActual < clock);
	}

	[Fact]
	public void PauseStopsTheRoundAndItsButtonsResumeRestartOrLeave() {
		Game.Round("doFixedGame");
		Game.Click("HUD", "pauseClick");
		Assert.Equal("pausa", Game.Find("Cuadro").GetComponent<Image>().sprite.name);
		AssertClockRuns(false);
		Game.Click("Popup", "doResume");
		Assert.Null(Game.Find("Popup"));
		AssertClockRuns(true);
		Game.Click("HUD", "pauseClick");
		// Escape on the pause popup resumes the round as doResume does.
		Game.Escape();
		AssertClockRuns(true);

		Game.Click("HUD", "pauseClick");
		// doRestart works even with Settings open over the pause popup, and reloads the current
		// mode's scene.
		Game.Click("Popup", "doSettings");
		Assert.NotNull(Game.Find("Settings"));
		Game.Click("Popup", "doRestart");
		Assert.Equal("Fixed_Scene", SceneManager.activeScene);
		Game.Wait(2.1f);
		Assert.False(GlobalVars.pause);
		AssertClockRuns(true);

		Game.Load("Misiones_Scene");
		Game.Click("Misiones", "doMobileGame");
		Game.Click("HUD", "pauseClick");
		Game.Click("Popup", "doRestart");
		Assert.Equal("Mobile_Scene", SceneManager.activeScene);
		Game.Wait(2.1f);
		Assert.False(GlobalVars.pause);

		// restartClick goes through Loading_Scene, exitClick goes to the title, and Escape in a
		// round returns to mission select.
		Game.Click("HUD", "restartClick");
		Assert.Equal("Loading_Scene", SceneManager.activeScene);
		Game.Load("Fixed_Scene");
		Game.Click("HUD", "exitClick");
		Assert.Equal("Principal_Scene", SceneManager.activeScene);
		Game.Load("Fixed_Scene");
		Game.Escape();
		Assert.Equal("Misiones_Scene", SceneManager.activeScene);
	}
}
