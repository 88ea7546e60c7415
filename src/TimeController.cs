using UnityEngine;

public class TimeController : MonoBehaviour {
	public TextMesh timeText;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The cast truncates, so 4.9 seconds shows as 4.
		timeText.text = "" + (int)GlobalVars.tiempoActual;
		if (GlobalVars.tiempoActual <= 0) {
			GlobalVars.gameOver = true;
		}
	}
}
