/*
 * Plays the start message for a fixed round. Start resets the shared round counters and holds the
 * game paused, and Update launches the message sequence once. The message then switches to "shoot"
 * after 1 second and hides 1 second later, when the pause lifts.
 */
using UnityEngine;
using System.Collections;

public class FixedController : MonoBehaviour {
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
