/*
 * Moves one target silhouette: it slides in to the position where it was placed, stays there 3 to
 * 8 seconds, then slides out, counts as finished and destroys itself. The first hit from a
 * collider whose name starts with "Cross_Collider" leaves a bullet hole, drops vidas to 0 and
 * plays the "desaparecer" effect. onCompleteDess awards score or time and removes the silhouette.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SiluetaController : MonoBehaviour {
	public int vidas;
	public int puntuacionDestroy;
	public GameObject puntuacion;
	public bool isDestroyed;
	public GameObject agujeroBala;
	public GameObject balazos;
	public int tipo;
	private Vector3 startPosition;
	private Vector3 stayPosition;
	private Vector3 endPosition;
	private float startTime;
	private float duration;
	private float stayDuration;
	public Collider col;
	private int status;

	// Use this for initialization
	void Start () {
		// These lines overwrite any values set in the inspector, so every silhouette has one life
		// and is worth 10 points.
		vidas = 1;
		puntuacionDestroy = 10;
		isDestroyed = false;
		setStatus();
		GlobalVars.objectivoAlcanzado = false;
		stayPosition = this.transform.position;
		status = 0; //entrando;
		stayDuration = Random.Range(3f, 8f);

		if (tipo == 1 || tipo == 2) {
			// The integer range excludes 3, so rand is 1 or 2 and each side has even odds; tipo 1
			// and 2 enter from x = -22 or 22 and leave on the opposite side.
			int rand = Random.Range(1, 3);
			if (rand == 1) {
				transform.position = new Vector3(-22f, transform.position.y, transform.position.z);
				endPosition = new Vector3(22f, transform.position.y, transform.position.z);
			}
			else {
				transform.position = new Vector3(22f, transform.position.y, transform.position.z);
				endPosition = new Vector3(-22f, transform.position.y, transform.position.z);
			}
			startPosition = transform.position;
			startTime = Time.time;
			duration = 2f;
		}
		else {
			// All other types drop in from y = 13 and leave back up to that same point, because
			// endPosition is read after the move.
			transform.position = new Vector3(transform.position.x, 13f, transform.position.z);
			endPosition = new Vector3(transform.position.x, 13f, transform.position.z);
			startPosition = transform.position;
			startTime = Time.time;
			duration = 1f;
		}

		if (tipo == 4) {
			this.gameObject.GetComponent<tk2dSprite>().SetSprite("silueta_tiempo");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!GlobalVars.pause) {

			// Lerp clamps its factor at 1, so after duration seconds the position equals
			// stayPosition and the state advances; Vector3 == allows for tiny float error.
			if (transform.position == stayPosition && status == 0) {
				status = 1;
			}

			switch (status) {
			case 0: //entrando. salida 1.
				transform.position = Vector3.Lerp(startPosition, stayPosition, (Time.time - startTime) / duration);
				break;
			case 1: //llegada 1
				status = 2;
				StartCoroutine(stayInPosition(stayDuration));
				break;
			case 2: //took care of.
				break;
			case 3: //sale 2
				transform.position = Vector3.Lerp(stayPosition, endPosition, (Time.time - startTime) / duration);
				break;
			}

			if (transform.position == endPosition && status == 3) {
				GlobalVars.numeroObjetivosDestruidos++;
				Object.Destroy(this.gameObject);
			}
		}
	}

	IEnumerator stayInPosition(float length) {
		yield return new WaitForSeconds(length);
		status = 3;
		startTime = Time.time;
		col.enabled = false;
	}

	private void setStatus() {
		switch(vidas) {
		case 1:
			puntuacion.SetActive(false);
			break;
		case 0: //0 vidas
			//desaparecimos con efecto
			iTweenEvent.GetEvent(this.gameObject, "desaparecer").Play();
			// Moving the score text out from under this object keeps it alive when the silhouette
			// is destroyed.
			puntuacion.transform.parent = GameObject.Find("DummyPuntuacion").transform;
			break;
		}
	}

	public void onCompleteDess() {
		puntuacion.SetActive(true);
		// The group runs this coroutine, since this object is destroyed in the same frame.
		transform.parent.GetComponent<ComposicionesMobileController>().StartCoroutine(removePuntuacion(0.5f));
		isDestroyed = true;
		GlobalVars.numeroObjetivosDestruidos++;
		// Destroy takes effect at the end of the frame, so the lines below still run.
		Object.Destroy(this.gameObject);
		if (tipo == 4 /*tiempo*/) {
			puntuacion.GetComponent<TextMesh>().text = "+5 sec";
			GlobalVars.tiempoActual += 5;
		}
		else {
			// A normal target adds its 10 points to both score and money, so stored money of 40
			// becomes 50 and is saved at once.
			puntuacion.GetComponent<TextMesh>().text = "" + puntuacionDestroy;
			GlobalVars.puntuacion += puntuacionDestroy;
			GlobalVars.moneyActual += puntuacionDestroy;
			PlayerPrefs.SetInt("moneyActual", GlobalVars.moneyActual);
			PlayerPrefs.Save();
		}
		GlobalVars.objectivoAlcanzado = false;
	}

	IEnumerator removePuntuacion(float length) {
		yield return new WaitForSeconds(length);
		puntuacion.SetActive(false);
	}

	void OnTriggerEnter (Collider col) {
		if (col.name.StartsWith("Cross_Collider") && vidas == 1) {
			GlobalVars.objectivoAlcanzado = true;
			GameObject newHole = (GameObject)Instantiate(agujeroBala);
			newHole.transform.parent = balazos.transform;
			newHole.transform.position = new Vector3(col.transform.position.x, col.transform.position.y, this.transform.position.z);
			vidas -= 1;
			setStatus();
		}
	}
}
