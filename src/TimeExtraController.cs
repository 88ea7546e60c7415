/*
 * Moves a time-bonus pickup across the screen from one side to the other in 5 to 7.5 seconds. It
 * travels at a random whole height from 0 to 5, tilted 15 degrees, and is destroyed when it
 * reaches the far side. The first crosshair hit hides it, shows "+5 sec" for 1 second and adds 5
 * seconds to the shared timer.
 */
using UnityEngine;
using System.Collections;

public class TimeExtraController : MonoBehaviour {
	private Vector3 startPosition;
	private Vector3 endPosition;
	private float startTime;
	private float duration;
	private int vidas;
	public Renderer rend;
	public GameObject puntuacion;

	// Use this for initialization
	void Start () {
		int rand = Random.Range(1, 3);
		int randY = Random.Range(0, 6);
		duration = Random.Range(5f, 7.5f);
		vidas = 1;
		
		if (rand == 1) {
			transform.Rotate(0f, 0f, -15f);
			transform.position = new Vector3(-22f, randY, transform.position.z);
			endPosition = new Vector3(22f, randY, transform.position.z);
		}
		else {
			transform.Rotate(0f, 0f, 15f);
			transform.position = new Vector3(22f, randY, transform.position.z);
			endPosition = new Vector3(-22f, randY, transform.position.z);
		}
		startPosition = transform.position;
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.Lerp(startPosition, endPosition, (Time.time - startTime) / duration);
		// Lerp clamps at 1, so the pickup reaches endPosition exactly after duration seconds,
		// whether it was hit or not.
		if (transform.position == endPosition) {
			Object.Destroy(this.gameObject);
		}
	}

	void OnTriggerEnter (Collider col) {
		if (col.name.StartsWith("Cross_Collider") && vidas == 1) {
			vidas -= 1;
			rend.enabled = false;
			puntuacion.GetComponent<TextMesh>().text = "+5 sec";
			puntuacion.transform.position = this.transform.position;
			puntuacion.SetActive(true);
			StartCoroutine(removePuntuacion(1));
			GlobalVars.tiempoActual += 5;
		}
	}
	
	IEnumerator removePuntuacion(float length) {
		yield return new WaitForSeconds(length);
		puntuacion.SetActive(false);
	}
}
