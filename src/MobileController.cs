/*
 * Plays the start message for a mobile round, in the same way as the fixed round. Start resets the
 * round counters and pauses the game, and cambiado lets Update start changeMessage only once.
 * After 1 second the message shows "shoot", and 1 second later it hides and the pause lifts.
 */
using UnityEngine;
using System.Collections;
public class MobileController : MonoBehaviour {
	public GameObject mensajePantalla;
	private bool cambiado;
	// Use this for initialization
	void Start () {
		Object.Destroy(GameObject.Find("GameMusic"));
		mensajePantalla.SetActive(true);
		GlobalVars.pause = true;
		GlobalVars.gameOver = false;
		GlobalVars.compoTerminada = true;
		GlobalVars.numeroObjetivosDestruidos = 0;
		GlobalVars.numeroComposicionesCreadas = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (GlobalVars.pause && mensajePantalla.activeInHierarchy && !cambiado) {
			cambiado = true;
			StartCoroutine(changeMessage(1));
		}
	}
	
	IEnumerator changeMessage(float length) {
		yield return new WaitForSeconds(length);
		mensajePantalla.GetComponent<tk2dSprite>().SetSprite("shoot");
		StartCoroutine(removeMessage(1));
	}
	
	IEnumerator removeMessage(float length) {
		yield return new WaitForSeconds(length);
		mensajePantalla.SetActive(false);
		GlobalVars.pause = false;
	}

	public void doNot() {
		//No hace nada
	}
}
