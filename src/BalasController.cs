using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the ammo count and raises game over once it reaches zero or below.
/// </summary>
public class BalasController : MonoBehaviour {

	public TextMesh balasText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		balasText.text = GlobalVars.balasActual + "";
		if (GlobalVars.balasActual <= 0) {
			// Checked every frame, so game over follows within a frame of the last shot landing.
			GlobalVars.gameOver = true;
		}
	}
}
