/*
 * Spawns targets for a fixed round: whenever compoTerminada is set and the game is not paused, it
 * creates a random composition under "Objetivos". It also drops one time-extra pickup the first
 * time the remaining time falls below each of 60, 50, 40, 30, 20 and 10 seconds. The levelTime
 * value marks some of those thresholds as already used.
 */
using UnityEngine;

public class ObjetivosController : MonoBehaviour {
	public GameObject[] composicionesList;
	public GameObject timeExtra;

	private bool saca60;
	private bool saca50;
	private bool saca40;
	private bool saca30;
	private bool saca20;
	private bool saca10;
	// Use this for initialization
	void Start () {
		// Example: levelTime 1 leaves only the 30, 20 and 10 second pickups, 3 in all; levels 2, 3
		// and 4 allow 4, 5 and 6. Any other value leaves every flag false, so all 6 can spawn.
		switch(GlobalVars.levelTime) {
		case 1:
			saca60 = true;
			saca50 = true;
			saca40 = true;
			saca30 = false;
			saca20 = false;
			saca10 = false;
			break;
		case 2:
			saca60 = true;
			saca50 = true;
			saca40 = false;
			saca30 = false;
			saca20 = false;
			saca10 = false;
			break;
		case 3:
			saca60 = true;
			saca50 = false;
			saca40 = false;
			saca30 = false;
			saca20 = false;
			saca10 = false;
			break;
		case 4:
			saca60 = false;
			saca50 = false;
			saca40 = false;
			saca30 = false;
			saca20 = false;
			saca10 = false;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (GlobalVars.compoTerminada && !GlobalVars.pause) {
			// The integer overload excludes the upper bound, so the index runs from 0 to Length -
			// 1.
			int compRand = Random.Range(0, composicionesList.Length);
			GameObject newComposicion = (GameObject)Instantiate(composicionesList[compRand]);
			newComposicion.transform.parent = GameObject.Find("Objetivos").transform;
			newComposicion.transform.position = new Vector3(newComposicion.transform.position.x, newComposicion.transform.position.y, -2f);
			// Clearing the flag stops this block from firing again until compoTerminada is set
			// once more.
			GlobalVars.compoTerminada = false;
			GlobalVars.numeroObjetivosDestruidos = 0;
			GlobalVars.numeroComposicionesCreadas++;
		}

		// Each threshold is checked separately, so if the time is already below several of them,
		// each of those pickups spawns in the same frame.
		if (GlobalVars.tiempoActual < 60 && !saca60) {
			saca60 = true;
			GameObject timeExtraCreado = (GameObject)Instantiate(timeExtra);
			timeExtraCreado.transform.parent = GameObject.Find("Objetivos").transform;
		}
		if (GlobalVars.tiempoActual < 50 && !saca50) {
			saca50 = true;
			GameObject timeExtraCreado = (GameObject)Instantiate(timeExtra);
			timeExtraCreado.transform.parent = GameObject.Find("Objetivos").transform;
		}
		if (GlobalVars.tiempoActual < 40 && !saca40) {
			saca40 = true;
			GameObject timeExtraCreado = (GameObject)Instantiate(timeExtra);
			timeExtraCreado.transform.parent = GameObject.Find("Objetivos").transform;
		}
		if (GlobalVars.tiempoActual < 30 && !saca30) {
			saca30 = true;
			GameObject timeExtraCreado = (GameObject)Instantiate(timeExtra);
			timeExtraCreado.transform.parent = GameObject.Find("Objetivos").transform;
		}
		if (GlobalVars.tiempoActual < 20 && !saca20) {
			saca20 = true;
			GameObject timeExtraCreado = (GameObject)Instantiate(timeExtra);
			timeExtraCreado.transform.parent = GameObject.Find("Objetivos").transform;
		}
		if (GlobalVars.tiempoActual < 10 && !saca10) {
			saca10 = true;
			GameObject timeExtraCreado = (GameObject)Instantiate(timeExtra);
			timeExtraCreado.transform.parent = GameObject.Find("Objetivos").transform;
		}
	}
}
