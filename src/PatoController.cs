/*
 * Single-hit target worth 25. A "Cross_Collider" contact while vidas is 1 plays the sound, lowers
 * vidas and calls setStatus, which switches to the pato2 sprite, shows the popup, and adds the
 * reward to the score, destroyed count and stored money.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PatoController : MonoBehaviour {

	public int vidas;

	public int puntuacionDestroy;
	public GameObject puntuacion;

	public bool isDestroyed;

	public AudioSource dianaSound;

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
			gameObject.GetComponent<tk2dSprite>().SetSprite("pato1");
			puntuacion.SetActive(false);		
			break;
		case 0:
			gameObject.GetComponent<tk2dSprite>().SetSprite("pato2");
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

	/// <summary>
	/// Hides only the popup after the delay; the sprite stays on pato2 because vidas never returns
	/// to 1.
	/// </summary>
	private IEnumerator removePuntuacion(float length){
		yield return new WaitForSeconds(length);
		puntuacion.SetActive(false);
	}

	void OnTriggerEnter(Collider col){
		if(col.name.StartsWith("Cross_Collider") && vidas == 1){
			dianaSound.Play ();
			vidas --;
			setStatus();
		}
	}
}
