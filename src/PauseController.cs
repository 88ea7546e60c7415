/*
 * Pause menu buttons. doRestart and doResume both set Time.timeScale back to 1 first, because the
 * time scale is global and would otherwise carry into the reloaded scene or the resumed game.
 * doSettings opens the settings popup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseController : MonoBehaviour {

	public GameObject emergenteSettings;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void doRestart(){
		Time.timeScale = 1;
		if(GlobalVars.tipoJuego == 1){
			SceneManager.LoadScene("Fixed_Scene");
		}else{
			SceneManager.LoadScene("Mobile_Scene");
		}
	}

	public void doResume(){
		Time.timeScale = 1;
		GlobalVars.pause = false;
		gameObject.SetActive (false);
	}

	public void doSettings(){
		emergenteSettings.SetActive(true);
	}

	public void doNot(){

	}
}
