// The host's part of the game: builds each scene as Unity would load it. Names are fixed (README);
// art is a sprite name, nothing is drawn. Prefabs are kept out of the scene.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each builder adds objects one at a time. Every new GameObject joins the engine's list at once,
/// so the order of creation here is the order in which Find, Show and each frame's Start and Update
/// see them.
/// </summary>
public static class Scenes {
	public static void Register() {
		SceneManager.builders["Principal_Scene"] = () => Sprite("Principal", "titulo", 0, 0).AddComponent<PrinController>();
		SceneManager.builders["Menu_Scene"] = Menu;
		// Settings_Scene and the pause popup share this builder; here a null parent makes the
		// Settings object a root of its own scene.
		SceneManager.builders["Settings_Scene"] = () => Settings(null);
		SceneManager.builders["Controls_Scene"] = () => Sprite("Controls", "controles", 0, 0).AddComponent<ControlsController>();
		SceneManager.builders["Misiones_Scene"] = Misiones;
		SceneManager.builders["Fixed_Scene"] = Fixed;
		SceneManager.builders["Mobile_Scene"] = Mobile;
	}

	/// <summary>
	/// The parent is set before the position, and the position setter subtracts the parent's, so x
	/// and y are always world coordinates. A child made at (-3, 0) under a parent at (2, 0) sits at
	/// world -3, local -5.
	/// </summary>
	static GameObject Make(string name, float x, float y, GameObject parent = null) {
		GameObject g = new GameObject(name);
		if (parent != null) {
			g.transform.parent = parent.transform;
		}
		g.transform.position = new Vector3(x, y, 0f);
		return g;
	}

	static GameObject Sprite(string name, string sprite, float x, float y, GameObject parent = null) {
		GameObject g = Make(name, x, y, parent);
		g.AddComponent<tk2dSprite>().SetSprite(sprite);
		return g;
	}

	/// <summary>
	/// The box is centred on the object and only x and y count. Two boxes touch when the gap
	/// between centres, doubled, is less than their summed sizes: a 36x20 box at the origin meets a
	/// 1x1 box at x 18.4 (36.8 &lt; 37) but not at x 18.6 (37.2).
	/// </summary>
	static Collider Box(GameObject g, float width, float height) {
		Collider box = g.AddComponent<Collider>();
		box.size = new Vector2(width, height);
		return box;
	}

	static TextMesh TextMesh(string name, float x, float y, GameObject parent = null) {
		return Make(name, x, y, parent).AddComponent<TextMesh>();
	}

	static Text Text(string name, float x, float y) {
		return Make(name, x, y).AddComponent<Text>();
	}

	/// <summary>
	/// An "on" sprite x units from its parent on the same row; the item is returned for the
	/// controller's switch field.
	/// </summary>
	static tk2dUIItem Switch(string name, float x, GameObject parent) {
		return Sprite(name, "on", x, 0, parent).AddComponent<tk2dUIItem>();
	}

	static void Menu() {
		// AddComponent wakes a live MonoBehaviour at once, so any Awake of this controller runs
		// before the fields below are set. Its Start waits for the next frame, when they are.
		MenuController menu = Sprite("Menu", "menu", 0, 0).AddComponent<MenuController>();
		menu.emergenteSettings = Make("SettingsPopup", 0, 0);
		menu.switchSoundItem = Switch("SoundSwitch", -3, menu.emergenteSettings);
		menu.switchVibItem = Switch("VibSwitch", 3, menu.emergenteSettings);
		// The popup is hidden only after its switches exist, so they were made while live. From
		// here it and its children are skipped by Find, Show, Start, Update and triggers until it
		// is shown again.
		menu.emergenteSettings.SetActive(false);
	}

	static GameObject Settings(GameObject parent) {
		SettingsController settings = Make("Settings", 0, 0, parent).AddComponent<SettingsController>();
		settings.switchSoundItem = Switch("SoundSwitch", -3, settings.gameObject);
		settings.switchVibItem = Switch("VibSwitch", 3, settings.gameObject);
		return settings.gameObject;
	}

	static void Misiones() {
		MisionesController misiones = Sprite("Misiones", "misiones", 0, 0).AddComponent<MisionesController>();
		misiones.fixed_rank = Sprite("FixedRank", "sin_rango", -5, -3);
		misiones.mobile_rank = Sprite("MobileRank", "sin_rango", 5, -3);
	}

	/// <summary>
	/// What both modes share: the HUD with its popups, the TextMesh counters, the crosshair and the
	/// labels' holder.
	/// </summary>
	static void Round() {
		// The four Text counters are separate root objects, not children of the HUD, so hiding the
		// HUD would leave them in the scene.
		FixController fix = Make("HUD", 0, 0).AddComponent<FixController>();
		fix.timeText = Text("TimeText", -14, 8);
		fix.flechasText = Text("AmmoText", -8, 8);
		fix.moneyText = Text("MoneyText", 8, 8);
		fix.puntuacionText = Text("ScoreText", 14, 8);
		fix.Arcos = new GameObject[5];
		fix.arrows = new GameObject[5];
		// Each group of five bow sprites and five arrow sprites shares one spot, and all of them
		// start active. Index i names them i+1, so i = 0 gives Arco1 with sprite arco1.
		for (int i = 0; i < 5; i++) {
			fix.Arcos[i] = Sprite("Arco" + (i + 1), "arco" + (i + 1), -14, -8);
			fix.arrows[i] = Sprite("Flechas" + (i + 1), "flechas" + (i + 1), -10, -8);
		}
		GameObject popup = Make("Popup", 0, 0);
		fix.emergentePause = popup;
		fix.cuadroEmergente = Make("Cuadro", 0, 0, popup).AddComponent<Image>();
		// These sprites are plain assets, never GameObjects, so Show lists them only through the
		// Image they are put into.
		fix.pauseCuadro = new Sprite { name = "pausa" };
		fix.GameOverCuadro = new Sprite { name = "game_over" };
		fix.resumeButton = Sprite("Resume", "resume", 0, -3, popup);
		// Pause and game over use the same popup object, with both controllers on it.
		PauseController pause = popup.AddComponent<PauseController>();
		pause.emergenteSettings = Settings(popup);
		pause.emergenteSettings.SetActive(false);
		GameOverController gameOver = popup.AddComponent<GameOverController>();
		gameOver.mejoraController = Sprite("Mejora", "mejora", 0, 0, popup);
		gameOver.mejoraController.AddComponent<MejoraController>();
		gameOver.mejoraController.SetActive(false);
		// Hidden last, after each of its controllers was added and woken while it was live.
		popup.SetActive(false);

		TextMesh tiempo = TextMesh("Tiempo", -14, 6);
		tiempo.gameObject.AddComponent<TimeController>().timeText = tiempo;
		TextMesh balas = TextMesh("Balas", -8, 6);
		balas.gameObject.AddComponent<BalasController>().balasText = balas;
		TextMesh monedas = TextMesh("Monedas", 8, 6);
		monedas.gameObject.AddComponent<MoneyController>().monedasText = monedas;

		GameObject cross = Sprite("Crosshair", "mira1", 0, 0);
		// Position is set again to give a z of -16.6. Triggers ignore z, so depth does not change
		// what the crosshair hits.
		cross.transform.position = new Vector3(0f, 0f, -16.6f);
		CrosshairController crosshair = cross.AddComponent<CrosshairController>();
		crosshair.sensibilityCrosshair = 10f;
		GameObject[] colliders = new GameObject[4];
		// Four boxes of growing size are centred on the crosshair, each 0.4 + 0.2 i on a side, so
		// 0.4, 0.6, 0.8 and 1.0. All start inactive, so none touches anything until one is
		// activated.
		for (int i = 0; i < 4; i++) {
			colliders[i] = Make("Cross_Collider" + (i + 1), 0, 0, cross);
			Box(colliders[i], 0.4f + 0.2f * i, 0.4f + 0.2f * i);
			colliders[i].SetActive(false);
		}
		crosshair.collider1 = colliders[0];
		crosshair.collider2 = colliders[1];
		crosshair.collider3 = colliders[2];
		crosshair.collider4 = colliders[3];
		// An empty object with no component: Show never lists it, but Find finds it by name.
		Make("DummyPuntuacion", 0, 0);
	}

	static void Fixed() {
		// The mode controller is made before Round, so it comes first in each frame's Start and
		// Update.
		Make("Fixed", 0, 0).AddComponent<FixedController>().mensajePantalla = Sprite("Mensaje", "ready", 0, 4);
		Round();
		// A prefab. Only the root needs the flag, since an object is live only when its root is
		// not out of the scene. Its copies get a fresh, unset flag and so enter the scene.
		GameObject hole = Sprite("Agujero", "agujero", 0, 0).KeepOutOfScene();
		GameObject fondo = Sprite("FondoAtras", "fondo", 0, 0);
		Box(fondo, 36, 20);
		FondoAtrasController atras = fondo.AddComponent<FondoAtrasController>();
		atras.agujeroBala = hole;
		atras.balazos = Make("Balazos", 0, 0);
		GameObject box = Sprite("Caja", "caja", -12, -6);
		Box(box, 4, 3);
		CajaController caja = box.AddComponent<CajaController>();
		caja.agujeroBala = hole;
		caja.balazos = Make("BalazosCaja", 0, 0);

		// Components added inside this prefab are not woken now, because the tree is not live;
		// each Instantiate wakes its copy instead.
		GameObject botellas = Make("Composicion1", 0, 0).KeepOutOfScene();
		GameObject lata = Target("Lata", -3, 2, botellas, 2, 3);
		LataController lataController = lata.AddComponent<LataController>();
		lataController.puntuacion = Label(lata);
		lataController.metalSound = lata.AddComponent<AudioSource>();
		lataController.rb = lata.AddComponent<Rigidbody>();
		lata.AddComponent<Animation>();
		GameObject plato = Target("Plato", 9, 2, botellas, 3, 2);
		PlatoController platoController = plato.AddComponent<PlatoController>();
		platoController.puntuacion = Label(plato);
		platoController.dianaSound = plato.AddComponent<AudioSource>();
		// When the composition is copied, fields that point at its own children, arrays included,
		// are pointed at the copy's children. So each copy's list holds its own bottle, can, duck
		// and plate, in this order.
		botellas.AddComponent<ComposicionController>().objectosList = new GameObject[] { Botella(botellas, -9, 2), lata, Pato(botellas, 3, 2), plato };

		GameObject dianas = Make("Composicion2", 0, 0).KeepOutOfScene();
		GameObject diana = Target("Diana", -5, 1, dianas, 3, 3);
		DianaController dianaController = diana.AddComponent<DianaController>();
		dianaController.puntuacion = Label(diana);
		dianaController.dianaSound = diana.AddComponent<AudioSource>();
		dianaController.rend = diana.AddComponent<Renderer>();
		// Made at the Diana's own world spot, so it sits at her centre. Its 1x1 box lies inside
		// the Diana's 3x3 box and meets the crosshair as a separate box.
		GameObject zona = Make("Zona", -5, 1, diana);
		Box(zona, 1, 1);
		zona.AddComponent<PuntuacionDianaController>().puntuacionDestroy = 10;
		GameObject mini = Target("DianaMini", 6, 4, dianas, 1.5f, 1.5f);
		DianaMiniController miniController = mini.AddComponent<DianaMiniController>();
		miniController.puntuacion = Label(mini);
		miniController.dianaSound = mini.AddComponent<AudioSource>();
		miniController.rend = mini.AddComponent<Renderer>();
		dianas.AddComponent<ComposicionController>().objectosList = new GameObject[] { diana, mini };

		GameObject extra = Sprite("TiempoExtra", "reloj", 0, 0).KeepOutOfScene();
		Box(extra, 2, 2);
		TimeExtraController extraController = extra.AddComponent<TimeExtraController>();
		extraController.rend = extra.AddComponent<Renderer>();
		// Built without Target, so this label is child 0 of the clock, and it starts hidden.
		extraController.puntuacion = TextMesh("Puntuacion", 0, 0, extra).gameObject;
		extraController.puntuacion.SetActive(false);

		ObjetivosController objetivos = Make("Objetivos", 0, 0).AddComponent<ObjetivosController>();
		objetivos.composicionesList = new GameObject[] { botellas, dianas };
		objetivos.timeExtra = extra;
	}

	static void Mobile() {
		Make("Mobile", 0, 0).AddComponent<MobileController>().mensajePantalla = Sprite("Mensaje", "ready", 0, 4);
		Round();
		GameObject fondo = Sprite("Fondo", "fondo_diana", 0, 0);
		Box(fondo, 36, 20);
		FlechasDianaFondo flechas = fondo.AddComponent<FlechasDianaFondo>();
		// The hole prefab and the Balazos holder are set on the background before the silhouettes
		// are made, since Silueta copies both from it.
		flechas.agujeroBala = Sprite("Agujero", "agujero", 0, 0).KeepOutOfScene();
		flechas.balazos = Make("Balazos", 0, 0);

		GameObject siluetas = Make("GrupoSiluetas", 0, 0).KeepOutOfScene();
		siluetas.AddComponent<ComposicionesMobileController>().objectosList = new GameObject[] {
			Silueta(siluetas, 1, -8, 3, flechas), Silueta(siluetas, 3, 4, -4, flechas), Silueta(siluetas, 4, 10, 3, flechas) };
		GameObject botellas = Make("GrupoBotellas", 0, 0).KeepOutOfScene();
		botellas.AddComponent<ComposicionesMobileController>().objectosList = new GameObject[] { Botella(botellas, -6, -3), Pato(botellas, 6, -3) };
		// Unlike Fixed, the objectives controller sits on the background itself and not on an
		// object of its own.
		fondo.AddComponent<ObjetivosMobileController>().composicionesList = new GameObject[] { siluetas, botellas };
	}

	/// <summary>
	/// A target's sprite, its box and its points label (child 0).
	/// </summary>
	static GameObject Target(string name, float x, float y, GameObject parent, float width, float height) {
		// The label is the first child added, which Label relies on. It stands one height above
		// the centre, so a Lata at (-3, 2), 3 high, gets its label at (-3, 5).
		GameObject g = Make(name, x, y, parent);
		g.AddComponent<tk2dSprite>();
		Box(g, width, height);
		TextMesh(name + "Puntos", x, y + height, g);
		return g;
	}

	/// <summary>
	/// Child 0 stays the label even when more children follow, as Zona does under the Diana.
	/// </summary>
	static GameObject Label(GameObject target) {
		return target.transform.GetChild(0).gameObject;
	}

	static GameObject Botella(GameObject parent, float x, float y) {
		GameObject g = Target("Botella", x, y, parent, 2, 3);
		BotellaController botella = g.AddComponent<BotellaController>();
		botella.puntuacion = Label(g);
		botella.glassSound = g.AddComponent<AudioSource>();
		return g;
	}

	static GameObject Pato(GameObject parent, float x, float y) {
		GameObject g = Target("Pato", x, y, parent, 3, 2);
		PatoController pato = g.AddComponent<PatoController>();
		pato.puntuacion = Label(g);
		pato.dianaSound = g.AddComponent<AudioSource>();
		return g;
	}

	static GameObject Silueta(GameObject parent, int tipo, float x, float y, FlechasDianaFondo fondo) {
		// Named by type, so tipo 4 gives Silueta4. Target sets no sprite name, so the silhouette
		// sprite is set just after it.
		GameObject g = Target("Silueta" + tipo, x, y, parent, 2, 4);
		g.GetComponent<tk2dSprite>().SetSprite("silueta");
		SiluetaController silueta = g.AddComponent<SiluetaController>();
		silueta.tipo = tipo;
		silueta.puntuacion = Label(g);
		silueta.agujeroBala = fondo.agujeroBala;
		silueta.balazos = fondo.balazos;
		silueta.col = g.GetComponent<Collider>();
		// The tween is only configured here, with its name, its length in seconds and the method
		// to call when it is done.
		iTweenEvent desaparecer = g.AddComponent<iTweenEvent>();
		desaparecer.tweenName = "desaparecer";
		desaparecer.time = 0.5f;
		desaparecer.onComplete = "onCompleteDess";
		return g;
	}
}
