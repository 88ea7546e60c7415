/*
 * Runs the mode-selection screen. Start shows each mode's rank badge, and Escape or back returns
 * to the menu. avanzar records the chosen mode before moving on to bow selection, while
 * doFixedGame and doMobileGame load a round directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MisionesController : MonoBehaviour {
	public GameObject fixed_rank;
	public GameObject mobile_rank;
	// Use this for initialization
	void Start () {
		loadRanks();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			back();
		}
	}

	public void back() {
		UnityManager.GetActiveUnityManager.LoadSceneMute("Menu_Scene");
	}

	public void avanzar(int n) {
		GlobalVars.tipoJuego = n;
		// The mode is stored under "modo" as well as in GlobalVars, so it persists after the game
		// is closed.
		PlayerPrefs.SetInt("modo", n);
		PlayerPrefs.Save();
		SceneManager.LoadSceneAsync("SeleccionArcos_Scene");
	}

	/// <summary>
	/// Ranks 0 to 3 map to the "sin_rango", "bronce", "plata" and "oro" sprites; any other value
	/// leaves the badge sprite unchanged.
	/// </summary>
	private void loadRanks() {
		//rank Fixed
		switch(GlobalVars.rankFixed) {
		case 0:
			fixed_rank.GetComponent<tk2dSprite>().SetSprite("sin_rango");
			break;
		case 1:
			fixed_rank.GetComponent<tk2dSprite>().SetSprite("bronce");
			break;
		case 2:
			fixed_rank.GetComponent<tk2dSprite>().SetSprite("plata");
			break;
		case 3:
			fixed_rank.GetComponent<tk2dSprite>().SetSprite("oro");
			break;
		}

		//rank Mobile
		switch(GlobalVars.rankMobile) {
		case 0:
			mobile_rank.GetComponent<tk2dSprite>().SetSprite("sin_rango");
			break;
		case 1:
			mobile_rank.GetComponent<tk2dSprite>().SetSprite("bronce");
			break;
		case 2:
			mobile_rank.GetComponent<tk2dSprite>().SetSprite("plata");
			break;
		case 3:
			mobile_rank.GetComponent<tk2dSprite>().SetSprite("oro");
			break;
		}
	}
					
	public void doFixedGame() {
		GlobalVars.tipoJuego = 1;//fixed;
		SceneManager.LoadScene("Fixed_Scene");
	}

	public void doMobileGame() {
		GlobalVars.tipoJuego = 2;//mobil;
		SceneManager.LoadScene("Mobile_Scene");
	}
}
