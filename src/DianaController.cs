/*
 * One-hit target worth 30. The first trigger contact from a "Cross_Collider" collider drops vidas
 * to 0, plays the sound and runs setStatus. setStatus hides the renderer, moves the score popup
 * under DummyPuntuacion, shows it for 0.5 s, and adds 30 to the score, destroyed count and saved
 * money.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DianaController : MonoBehaviour {

	public int vidas;

	public int puntuacionDestroy;
	public GameObject puntuacion;

	public bool isDestroyed;

	public Renderer rend;

	public AudioSource dianaSound;
		
	// Use this for initialization
	void Start () {
		vidas = 1;
		puntuacionDestroy = 30;
		isDestroyed = false;
		setStatus ();
	}
	

	private void setStatus(){
		switch (vidas) {
		case 1:
			gameObject.GetComponent<tk2dSprite>().SetSprite("diana");
			puntuacion.SetActive(false);		
			break;
		case 0:
			rend.enabled = false;
			// Moving the popup into the scene-wide holder lets the composition controllers clear
			// it when their composition ends.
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
			vidas --;
			dianaSound.Play ();
			setStatus();
		}
	}
}
