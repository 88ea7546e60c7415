/*
 * Distant one-hit target worth 35. When a "Cross_Collider" collider first touches it, vidas falls
 * from 1 to 0 and setStatus hides the renderer, shows the popup for 0.5 s, and adds 35 to the
 * score, destroyed count and persisted money. Later contacts are ignored because vidas is no
 * longer 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DianaMiniController : MonoBehaviour {

	public int vidas;

	public int puntuacionDestroy;
	public GameObject puntuacion;

	public bool isDestroyed;

	public Renderer rend;

	public AudioSource dianaSound;

	// Use this for initialization
	void Start () {
		vidas = 1;
		puntuacionDestroy = 35;
		isDestroyed = false;
		setStatus ();
	}

	private void setStatus(){
		switch (vidas) {
		case 1:
			gameObject.GetComponent<tk2dSprite>().SetSprite("diana_lejos");
			puntuacion.SetActive(false);		
			break;
		case 0:
			rend.enabled = false;
			// The popup leaves this object for the DummyPuntuacion holder, which composition
			// controllers empty when every target is down.
			puntuacion.transform.parent = GameObject.Find("DummyPuntuacion").transform;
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
			dianaSound.Play ();
			vidas --;
			setStatus();
		}
	}
}
