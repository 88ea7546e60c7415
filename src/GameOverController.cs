/*
 * Handles the game-over buttons. doTryAgain reloads the fixed or the mobile scene according to
 * tipoJuego. doExit opens the upgrade offer if some upgrade is affordable, and otherwise returns
 * to the main scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverController : MonoBehaviour {
	
	public GameObject mejoraController;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void doTryAgain(){
		if(GlobalVars.tipoJuego == 1){
			SceneManager.LoadScene("Fixed_Scene");
		}else{
			SceneManager.LoadScene("Mobile_Scene");
		}
	}

	public void doExit(){
		// Each tier asks whether ammo, crosshair or time sits at that level with enough money:
		// level 1 needs 500, level 2 needs 1000, level 3 needs 2000. For example, levelTime 2 with
		// 1200 money fails the first test but passes the second.
		if((GlobalVars.levelAmmo == 1 && GlobalVars.moneyActual >= 500) || (GlobalVars.levelCross == 1 && GlobalVars.moneyActual >= 500) || (GlobalVars.levelTime == 1 && GlobalVars.moneyActual >= 500)){
			mejoraController.SetActive(true);
		}else{
			if((GlobalVars.levelAmmo == 2 && GlobalVars.moneyActual >= 1000) || (GlobalVars.levelCross == 2 && GlobalVars.moneyActual >= 1000) || (GlobalVars.levelTime == 2 && GlobalVars.moneyActual >= 1000)){
				mejoraController.SetActive(true);
			}else{
				if((GlobalVars.levelAmmo == 3 && GlobalVars.moneyActual >= 2000) || (GlobalVars.levelCross == 3 && GlobalVars.moneyActual >= 2000) || (GlobalVars.levelTime == 3 && GlobalVars.moneyActual >= 2000)){
					mejoraController.SetActive(true);
				}else{
					SceneManager.LoadScene("Principal_Scene");
				}
			}
		}
	}

	public void doNot(){

	}
}
