/*
 * Static version of the composition logic: once the shared destroyed count equals
 * objectosList.Length, it sets compoTerminada. After 0.5 s it clears every score popup under
 * DummyPuntuacion and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ComposicionesMobileController : MonoBehaviour {

	public GameObject[] objectosList;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(objectosList.Length == GlobalVars.numeroObjetivosDestruidos){
			GlobalVars.compoTerminada = true;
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
		Destroy(gameObject);
	}
}
