/*
 * Background surface that records misses. Each crosshair collider hit spawns an agujeroBala copy
 * under balazos, shifted +0.8 in x and -6.2 in y at z -0.5. When more than 10 holes exist, the
 * oldest is destroyed.
 */
using System;
using UnityEngine;

public class FlechasDianaFondo : MonoBehaviour {

	public GameObject agujeroBala;
	public GameObject balazos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (GlobalVars.objectivoAlcanzado) {
			// When objectivoAlcanzado is set, the newest hole is removed. This needs at least one
			// hole, since GetChild(-1) throws on an empty balazos.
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
