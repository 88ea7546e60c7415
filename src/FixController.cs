/*
 * Runs a timed round for the bow stored under "Arco". Start shows only that bow and its arrows,
 * then sets the time and arrow limits for the round. While the game is neither paused nor over,
 * Update counts the shared GlobalVars timer down and refreshes the labels, and it raises gameOver
 * when fewer than 1 second or 0 arrows remain. One popup serves for both pause and game over, and
 * the click handlers switch it together with Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FixController : MonoBehaviour {
	public GameObject emergentePause;
	public GameObject resumeButton;
	public GameObject[] Arcos;
	public GameObject[] arrows;
	public Image cuadroEmergente;
	public Sprite pauseCuadro;
	public Sprite GameOverCuadro;

	public Text timeText;
	/// <summary>
	/// tiempo and flechas hold the round's starting limits; flechas stays fixed as the right-hand
	/// side of the arrows label while GlobalVars.balasActual counts down.
	/// </summary>
	public static float tiempo = 60f;
	public static int flechas = 30;
	public Text puntuacionText;
	public Text flechasText;
	public Text moneyText;
	// Use this for initialization
	void Start () {
		GlobalVars.puntuacion = 0;
		Object.Destroy(GameObject.Find("GameMusic"));
		for (int i = 0; i < Arcos.Length; i++) {
			Arcos[i].SetActive(false);
			arrows[i].SetActive(false);
		}
		// The preference is 1-based, so it must lie between 1 and Arcos.Length, and arrows needs
		// an entry at each of those indexes.
		Arcos[PlayerPrefs.GetInt("Arco", 1) - 1].SetActive(true);
		arrows[PlayerPrefs.GetInt("Arco", 1) - 1].SetActive(true);

		// Example: "Arco" = 2 gives 105 seconds and 50 arrows, so the labels start at "105" and
		// "50/50".
		switch (PlayerPrefs.GetInt("Arco", 1)) {
		case 1:
			tiempo = 90f;
			flechas = 30;
			break;
		case 2:
			tiempo = 105f;
			flechas = 50;
			break;
		case 3:
			tiempo = 120f;
			flechas = 40;
			break;
		case 4:
			tiempo = 150f;
			flechas = 40;
			break;
		case 5:
			tiempo = 150f;
			flechas = 60;
			break;
		default:
			tiempo = 60f;
			flechas = 30;
			break;
		}
		GlobalVars.tiempoActual = tiempo;
		GlobalVars.balasActual = flechas;
		timeText.text = "" + (int)tiempo;
		flechasText.text = "" + GlobalVars.balasActual + "/" + flechas;
		moneyText.text = "" + PlayerPrefs.GetInt("moneyActual", 0);
		puntuacionText.text = "" + GlobalVars.puntuacion;
	}
	
	// Update is called once per frame
	void Update () {
		if (!GlobalVars.pause && !GlobalVars.gameOver) {
			GlobalVars.tiempoActual -= Time.deltaTime;
			timeText.text = "" + (int)GlobalVars.tiempoActual;
			flechasText.text = "" + GlobalVars.balasActual + "/" + flechas;

			moneyText.text = "" + PlayerPrefs.GetInt("moneyActual", 0);
			puntuacionText.text = "" + GlobalVars.puntuacion;
		}
		
		//Boton Resume
		if (GlobalVars.gameOver && !emergentePause.activeInHierarchy) {
			// Once gameOver is set, the popup shows the game-over image without the resume button;
			// this reruns whenever the popup is hidden while gameOver stays set.
			resumeButton.SetActive(false);
			emergentePause.SetActive(true);
			cuadroEmergente.sprite = GameOverCuadro;
		}
		
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if (emergentePause.activeInHierarchy) {
				resumeClick();
			}
			else {			
				//Load levels
				UnityManager.GetActiveUnityManager.LoadSceneMute("Misiones_Scene");
			}
		}
		
		//game over:
		if (GlobalVars.tiempoActual < 1 || GlobalVars.balasActual == 0) {
			GlobalVars.gameOver = true;
			moneyText.text = "" + PlayerPrefs.GetInt("moneyActual", 0);
			puntuacionText.text = "" + GlobalVars.puntuacion;
		}
	}
	
	/// <summary>
	/// Zero timeScale freezes Time.deltaTime-driven play; restart, exit and resume put it back to
	/// 1, since the value carries over into the next scene.
	/// </summary>
	public void pauseClick() {
		GlobalVars.pause = true;
		emergentePause.SetActive(true);
		cuadroEmergente.sprite = pauseCuadro;
		
		//Stop al timeScale
		Time.timeScale = 0;
	}
	
	public void restartClick() {
		Time.timeScale = 1;
		UnityManager.GetActiveUnityManager.LoadSceneMute("Loading_Scene");
	}
	
	public void exitClick() {
		Time.timeScale = 1;
		SceneManager.LoadSceneAsync("Principal_Scene");
	}
	
	public void resumeClick() {
		Time.timeScale = 1;
		GlobalVars.pause = false;
		emergentePause.SetActive(false);
	}
}
