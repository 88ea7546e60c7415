/*
 * Checks scoring per target type, the replacement of a cleared composition, bullet holes kept to
 * ten, and mobile groups leaving and stopping at game over. Composition and Group take the newest
 * child of Objetivos or Fondo as the live composition or group. Targets are hit with Game.ShootAt,
 * which aims with the stick and waits for the shot.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TargetTests {
	static GameObject Composition() {
		Transform objetivos = Game.Find("Objetivos").transform;
		return objetivos.GetChild(objetivos.childCount - 1).gameObject;
	}

	[Fact]
	public void EachTargetScoresItsPointsOnce() {
		// Each hit adds these points to puntuacion, to moneyActual and to the saved moneyActual
		// pref.
		Dictionary<string, int> points = new Dictionary<string, int> { { "Botella", 25 }, { "Lata", 25 }, { "Pato", 25 }, { "Plato", 25 }, { "Diana", 30 }, { "DianaMini", 35 } };
		HashSet<string> hit = new HashSet<string>();
		Game.Round("doFixedGame");
		// Compositions come in at random, seeded by Game.New. The loop shoots each new one every
		// second until every name is hit or the bullets run out.
		while (hit.Count < points.Count && GlobalVars.balasActual > 0) {
			Game.Wait(1f);
			foreach (GameObject target in Composition().GetComponent<ComposicionController>().objectosList) {
				int score = GlobalVars.puntuacion, money = GlobalVars.moneyActual;
				// The label is the target's first child. After the hit its parent must be named as
				// the target, or be DummyPuntuacion for both Diana kinds.
				GameObject label = target.transform.GetChild(0).gameObject;
				Game.ShootAt(target);
				// Diana's zone scores 10 more
				int gain = target.name == "Diana" ? 40 : points[target.name];
				Assert.Equal((score + gain, money + gain), (GlobalVars.puntuacion, GlobalVars.moneyActual));
				Assert.Equal(money + gain, PlayerPrefs.GetInt("moneyActual", 0));
				Assert.Equal(target.name.StartsWith("Diana") ? "DummyPuntuacion" : target.name, label.transform.parent.name);
				// A second shot at a Botella must not score again.
				if (target.name == "Botella") {
					Game.ShootAt(target);
					Assert.Equal(score + 25, GlobalVars.puntuacion);
				}
				hit.Add(target.name);
			}
		}
		Assert.Equal(points.Count, hit.Count);
	}

	[Fact]
	public void ClearedCompositionLeavesAndTheNextComesIn() {
		Game.Round("doFixedGame");
		GameObject first = Composition();
		Game.Wait(0.4f);
		// An entering composition lies between x 1 and 29 at 0.4 s and rests at 0 by 0.9 s.
		Assert.InRange(first.transform.position.x, 1f, 29f);
		Game.Wait(0.5f);
		Assert.Equal(0f, first.transform.position.x);
		foreach (GameObject target in first.GetComponent<ComposicionController>().objectosList) {
			Game.ShootAt(target);
		}
		// Once cleared, the composition moves to negative x and a new one becomes the last child.
		// A second later the old one is destroyed, its labels are gone, and the new one rests at
		// 0.
		Assert.True(first.transform.position.x < 0f);
		GameObject next = Composition();
		Assert.NotEqual(first, next);
		Game.Wait(1f);
		Assert.False(Game.Alive(first));
		Assert.Equal(0, Game.Find("DummyPuntuacion").transform.childCount);
		Assert.Equal(0f, next.transform.position.x);
	}

	[Fact]
	public void ShotsLeaveHolesAndTheEleventhDropsTheOldest() {
		Game.Round("doFixedGame");
		Game.Wait(1f);
		Transform holes = Game.Find("Balazos").transform;
		Game.Shoot();
		// Each Game.Shoot here adds a hole under Balazos. The eleventh keeps the count at ten by
		// destroying the first hole.
		Assert.Equal(1, holes.childCount);
		GameObject oldest = holes.GetChild(0).gameObject;
		for (int i = 0; i < 10; i++) {
			Game.Shoot();
		}
		Assert.Equal(10, holes.childCount);
		Assert.False(Game.Alive(oldest));

		Game.ShootAt(Game.Find("Caja"));
		// A shot on Caja puts its hole under BalazosCaja instead.
		Assert.Equal(1, Game.Find("BalazosCaja").transform.childCount);
	}

	static GameObject Group() {
		Transform fondo = Game.Find("Fondo").transform;
		// Returns null when Fondo is empty, which the end of the mobile test expects.
		return fondo.childCount == 0 ? null : fondo.GetChild(fondo.childCount - 1).gameObject;
	}

	[Fact]
	public void MobileGroupsAreRemovedOnceClearedAndStopAfterGameOver() {
		Game.Round("doMobileGame");
		Game.Wait(0.5f);
		bool botellas = false, siluetas = false;
		while (!(botellas && siluetas)) {
			GameObject group = Group();
			GameObject[] targets = group.GetComponent<ComposicionesMobileController>().objectosList;
			if (group.name.StartsWith("GrupoBotellas")) {
				botellas = true;
				foreach (GameObject target in targets) {
					Game.ShootAt(target);
				}
			}
			else {
				// Silueta3 and Silueta1 are hit once in place; Silueta4 is left to leave the screen
				siluetas = true;
				Game.Wait(0.5f);
				GameObject label = targets[0].transform.GetChild(0).gameObject;
				// Only the first two targets are hit, the second one first. Both labels then sit
				// under DummyPuntuacion, and the first target's label is hidden a second later.
				Game.ShootAt(targets[1]);
				Game.ShootAt(targets[0]);
				Assert.Equal(2, Game.Find("DummyPuntuacion").transform.childCount);
				Game.Wait(1f);
				Assert.False(label.activeInHierarchy);
				while (Game.Alive(targets[2])) {
					Game.Frame();
				}
				// The unhit third target is followed until destroyed, and its last y is 13.
				Assert.Equal(13f, targets[2].transform.position.y, 3);
			}
			Game.Wait(0.6f);
			Assert.False(Game.Alive(group));
			Assert.Equal(0, Game.Find("DummyPuntuacion").transform.childCount);
			Assert.NotNull(Group());
		}

		// the last bullets finish the standing group, or the siluetas leave by themselves
		while (GlobalVars.balasActual > 2) {
			Game.Shoot();
		}
		// All but two bullets are spent first. The rest go to live targets of the standing group,
		// and after 12 s no group remains under Fondo.
		foreach (GameObject target in Group().GetComponent<ComposicionesMobileController>().objectosList) {
			if (Game.Alive(target) && GlobalVars.balasActual > 0) {
				Game.ShootAt(target);
			}
		}
		Game.Wait(12f);
		Assert.True(GlobalVars.gameOver);
		Assert.True(GlobalVars.compoTerminada);
		Assert.Null(Group());
	}
}
