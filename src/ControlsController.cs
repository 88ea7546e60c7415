using UnityEngine;

public class ControlsController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			back();
		}
	}

	public void back() {
		// Escape and the back button both return to the main menu.
		UnityManager.GetActiveUnityManager.LoadSceneMute("Menu_Scene");
	}
}
