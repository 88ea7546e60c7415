using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Upgrade offer popup shown from the game-over screen.
/// </summary>
public class MejoraController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void doGetit(){
		SceneManager.LoadScene("Upgrades_Scene");
	}

	public void doExit(){
		SceneManager.LoadScene("Principal_Scene");
	}

	public void doNot(){

	}
}
