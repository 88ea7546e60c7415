/*
 * One-hit target: the first trigger contact from a collider whose name starts with
 * "Cross_Collider" plays the glass sound, drops vidas from 1 to 0 and calls setStatus, which swaps
 * the sprite, shows a score popup for 0.5 s and adds 25 to the shared score, destroyed count and
 * money.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BotellaController : MonoBehaviour {
	public int vidas;

	public int puntuacionDestroy;
	public GameObject puntuacion;

	public bool isDestroyed;

	public AudioSource glassSound;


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
				gameObject.GetComponent<tk2dSprite>().SetSprite("botella1");
				puntuacion.SetActive(false);
				break;
			case 0:
				gameObject.GetComponent<tk2dSprite>().SetSprite("botella2");
				puntuacion.GetComponent<TextMesh>().text=""+puntuacionDestroy;
				puntuacion.SetActive(true);
				GlobalVars.puntuacion+=puntuacionDestroy;
				GlobalVars.numeroObjetivosDestruidos++;
				StartCoroutine(removePuntuacion(0.5f));
				isDestroyed = true;
				GlobalVars.moneyActual+=puntuacionDestroy;
				// Money is written to PlayerPrefs on every hit, so earnings are kept even if the
				// run is later abandoned.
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
			glassSound.Play();
			vidas --;
			setStatus();
		}
	}
}
