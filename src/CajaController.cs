/*
 * Leaves a copy of agujeroBala under balazos at each crosshair collider hit, at the hit's x and y
 * with z fixed at -5. Once balazos holds more than 10 holes, the oldest one (child 0) is
 * destroyed.
 */
using System;
using UnityEngine;

public class CajaController : MonoBehaviour {

	public GameObject agujeroBala;
	public GameObject balazos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	void OnTriggerEnter(Collider col){
		if(col.name.StartsWith("Cross_Collider")){
			GameObject newHole = (GameObject) Instantiate(agujeroBala);
			newHole.transform.parent = balazos.transform;
			newHole.transform.position = new Vector3(col.transform.position.x, col.transform.position.y, -5f);
			if(balazos.transform.childCount > 10){
				Destroy(balazos.transform.GetChild(0).gameObject);
			}
		}
	}
}
