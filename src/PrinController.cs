using UnityEngine;

public class PrinController : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		Time.timeScale = 1;
		GlobalVars.moneyActual = PlayerPrefs.GetInt("moneyActual", 0);
		GlobalVars.levelTime = PlayerPrefs.GetInt("levelTime", 1);
		GlobalVars.levelCross = PlayerPrefs.GetInt("levelCross", 1);
		GlobalVars.levelAmmo = PlayerPrefs.GetInt("levelAmmo", 1);
		//0:ninguno; 1:bronce; 2:plata; 3:oro;
		GlobalVars.rankFixed = PlayerPrefs.GetInt("rankFixed", 0);
		GlobalVars.rankMobile = PlayerPrefs.GetInt("rankMobile", 0);
		// Sound and vibration are stored as 1 for on; missing keys default to on.
		if (PlayerPrefs.GetInt("sound", 1) == 1) {
			GlobalVars.sound = true;
		}
		else {
			GlobalVars.sound = false;
		}
		if (PlayerPrefs.GetInt("vib", 1) == 1) {
			GlobalVars.vib = true;
		}
		else {
			GlobalVars.vib = false;
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void StartPulsado() {
		//Load scene
		UnityEngine.SceneManagement.SceneManager.LoadScene("Menu_Scene");
	}
}
