/*
 * Backdrop that marks shots with bullet holes. A crosshair collider hit places an agujeroBala copy
 * under balazos, offset by +0.8 x and -6.2 y at z -0.5, and drops the oldest hole past 10.
 */
using System;
using UnityEngine;

public class FondoAtrasController : MonoBehaviour {

	public GameObject agujeroBala;
	public GameObject balazos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (GlobalVars.objectivoAlcanzado) {
			// Removes the most recent hole and clears the flag. balazos must hold at least one
			// child here, or GetChild fails.
			Destroy(balazos.transform.GetChild(balazos.transform.childCount - 1).gameObject);
			GlobalVars.objectivoAlcanzado = false;
		}
	}

	void OnTriggerEnter(Collider col){
		if(col.name.StartsWith("Cross_Collider")){
			GameObject newHole = (GameObject) Instantiate(agujeroBala);
			newHole.transform.parent = balazos.transform;
			newHole.transform.position = new Vector3(col.transform.position.x+0.8f, col.transform.position.y-6.2f, -0.5f);
			if(balazos.transform.childCount > 10){
				Destroy(balazos.transform.GetChild(0).gameObject);
			}
		}
	}
}
