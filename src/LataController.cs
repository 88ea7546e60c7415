/*
 * One-hit can target. The first trigger contact from a "Cross_Collider" collider plays the metal
 * sound, sets vidas to 0 and runs setStatus. setStatus pushes the rigidbody upward with an impulse
 * of 8, plays its Animation, shows the 25-point popup for 0.5 s, and adds 25 to the score,
 * destroyed count and saved money.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LataController : MonoBehaviour {

	public int vidas;

	public int puntuacionDestroy;
	public GameObject puntuacion;

	public bool isDestroyed;

	public Rigidbody rb;

	public AudioSource metalSound;

	// Use this for initialization
	void Start () {
		vidas = 1;
		puntuacionDestroy = 25;
		isDestroyed = false;
		setStatus ();
	}
	

	private void setStatus(){
		switch (vidas) {
		case 1:
			gameObject.GetComponent<tk2dSprite>().SetSprite("lata");
			puntuacion.SetActive(false);		
			break;
		case 0:
			// An impulse applies the whole velocity change at once, knocking the can up in a
			// single step instead of accelerating it over several frames.
			rb.AddForce(0, 8, 0, ForceMode.Impulse);
			gameObject.GetComponent<Animation>().Play();
			puntuacion.GetComponent<TextMesh>().text=""+puntuacionDestroy;
			puntuacion.SetActive(true);
			GlobalVars.puntuacion+=puntuacionDestroy;
			StartCoroutine(removePuntuacion(0.5f));
			GlobalVars.numeroObjetivosDestruidos++;
			isDestroyed = true;
			GlobalVars.moneyActual+=puntuacionDestroy;
			PlayerPrefs.SetInt("moneyActual", GlobalVars.moneyActual);
			PlayerPrefs.Save();
			break;
		}
	}

	private IEnumerator removePuntuacion(float length){
		yield return new WaitForSeconds(length);
		puntuacion.SetActive(false);
	}

	void OnTriggerEnter(Collider col){
		if(col.name.StartsWith("Cross_Collider") && vidas == 1){
			metalSound.Play();
			vidas --;
			setStatus();
		}
	}
}
