/*
 * Slides a group of targets across the screen. Start places it at x = 30, and Update lerps it to x
 * = 0 over 0.85 s. When the shared destroyed count equals objectosList.Length, Update sets
 * compoTerminada, restarts the timer and lerps toward x = -30, destroying the group on arrival.
 * Meanwhile a coroutine clears the score popups held under DummyPuntuacion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ComposicionController : MonoBehaviour {

	public GameObject[] objectosList;
	public int tipo;

	private Vector3 startPosition;
	private Vector3 endPosition;
	private float startTime;
	private float duration;
	private bool entrada;
	private bool salida;

	// Use this for initialization
	void Start () {
		transform.position = new Vector3(30.0f, transform.position.y, transform.position.z);
		startPosition = transform.position;
		endPosition = new Vector3(0.0f, transform.position.y, transform.position.z);
		duration = 0.85f;
		entrada = true;
		salida = false;
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (entrada) {
			// Arrival is checked on x only. Lerp clamps t at 1, so x lands exactly on 0 and this
			// branch fires on the following frame.
			if (transform.position.x <= endPosition.x) {
				entrada = false;
				startPosition = transform.position;
				endPosition = new Vector3 (-30.0f, transform.position.y, transform.position.z);
			} else {
				transform.position = Vector3.Lerp (startPosition, endPosition, (Time.time - startTime) / duration);		
			}
		}

		if (salida) {
			if (transform.position.x <= endPosition.x) {
				salida = false;
				Destroy(gameObject);
			} else {
				transform.position = Vector3.Lerp (startPosition, endPosition, (Time.time - startTime) / duration);		
			}
		}

		// This is an equality test, so the exit starts only when the shared count hits exactly the
		// number of listed objects.
		if(objectosList.Length == GlobalVars.numeroObjetivosDestruidos){
			GlobalVars.compoTerminada = true;
			startTime = Time.time;
			salida = true;
			StartCoroutine(removePuntuacion(0.5f));
		}
	}

	private IEnumerator removePuntuacion(float length){
		yield return new WaitForSeconds(length);
		if (GameObject.Find ("DummyPuntuacion").transform.childCount > 0) {
			foreach (Transform child in GameObject.Find ("DummyPuntuacion").transform) {
				Destroy(child.gameObject);
			}	
		}
	}
}
