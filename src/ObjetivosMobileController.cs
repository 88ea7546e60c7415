/*
 * Spawns targets for the mobile round: while compoTerminada is set and the game is neither paused
 * nor over, it places a random composition under "Fondo" at z = -2, clears the flag and resets the
 * destroyed-target count.
 */
using UnityEngine;
public class ObjetivosMobileController : MonoBehaviour {
	public GameObject[] composicionesList;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (GlobalVars.compoTerminada && !GlobalVars.pause && !GlobalVars.gameOver) {
			int compRand = Random.Range(0, composicionesList.Length);
			GameObject newComposicion = (GameObject)Instantiate(composicionesList[compRand]);
			newComposicion.transform.parent = GameObject.Find("Fondo").transform;
			newComposicion.transform.position = new Vector3(newComposicion.transform.position.x, newComposicion.transform.position.y, -2f);
			GlobalVars.compoTerminada = false;
			GlobalVars.numeroObjetivosDestruidos = 0;
			GlobalVars.numeroComposicionesCreadas++;
		}
	}
}
