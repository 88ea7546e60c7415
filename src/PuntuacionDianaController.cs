/*
 * Scoring zone that can pay out more than once. A crosshair collider contact adds
 * puntuacionDestroy to the score and saved money. The sumado flag then blocks further payouts for
 * 0.25 s, until habilitar clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PuntuacionDianaController : MonoBehaviour {

	public int puntuacionDestroy;

	bool sumado;

	// Use this for initialization
	void Start () {
		sumado = false;
	}
	
	void OnTriggerEnter(Collider col){
		if(sumado == false && col.name.StartsWith("Cross_Collider")){
			sumado = true;
			GlobalVars.puntuacion+=puntuacionDestroy;
			GlobalVars.moneyActual+=puntuacionDestroy;
			PlayerPrefs.SetInt("moneyActual", GlobalVars.moneyActual);
			PlayerPrefs.Save();
			StartCoroutine (habilitar());

		}
	}

	private IEnumerator habilitar(){
		yield return new WaitForSeconds(0.25f);
		sumado = false;
	}
}
