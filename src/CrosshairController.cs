/*
 * Moves the crosshair with the cross-platform Horizontal and Vertical axes, clamped to a rectangle
 * whose limits and sprite Start picks from GlobalVars.levelCross (1 to 4). shoot starts a shot
 * only when ammo remains, the game is neither paused nor over, and no shot is pending. After 0.4
 * s, shootwait enables the chosen hit collider and spends a bullet. 0.1 s later, shootFinish hides
 * the collider, allows shooting again and recentres the crosshair.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrosshairController : MonoBehaviour {

	public float sensibilityCrosshair;

	private float limitX1, limitX2, limitY1, limitY2;

	public GameObject collider1,collider2,collider3,collider4;
	private GameObject colliderSelect;

	private bool puedeDisparar;

	// Use this for initialization
	void Start () {
		puedeDisparar = true;
		// For a levelCross outside 1 to 4, all four limits stay at 0, which pins the crosshair to
		// the origin, and colliderSelect stays null.
		switch (GlobalVars.levelCross) {
		case 1:
			gameObject.GetComponent<tk2dSprite> ().SetSprite ("mira1");
			limitX1 = -17f;
			limitX2 = 16.95f;
			limitY1 = 9.2f;
			limitY2 = -9.2f;
			colliderSelect = collider1;
			break;	
		case 2:
			gameObject.GetComponent<tk2dSprite> ().SetSprite ("mira2");
			limitX1 = -16.9f;
			limitX2 = 16.85f;
			limitY1 = 9.15f;
			limitY2 = -9.15f;
			colliderSelect = collider2;
			break;	
		case 3:
			gameObject.GetComponent<tk2dSprite> ().SetSprite ("mira3");
			limitX1 = -16.7f;
			limitX2 = 16.65f;
			limitY1 = 8.95f;
			limitY2 = -8.95f;
			colliderSelect = collider3;
			break;	
		case 4:
			gameObject.GetComponent<tk2dSprite> ().SetSprite ("mira4");
			limitX1 = -16.25f;
			limitX2 = 16.2f;
			limitY1 = 8.60f;
			limitY2 = -8.60f;
			colliderSelect = collider4;
			break;	
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!GlobalVars.pause) {
			Vector2 direction = new Vector2 (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal"), UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical"));
			// Speed is the axis value times sensibilityCrosshair, in units per second, so it does
			// not depend on frame rate.
			transform.Translate(direction * Time.deltaTime*sensibilityCrosshair);
			if (transform.position.x < limitX1) {
				transform.position = new Vector3 (limitX1, transform.position.y, transform.position.z);
			}
			if (transform.position.x > limitX2) {
				transform.position = new Vector3 (limitX2, transform.position.y, transform.position.z);
			}
			if (transform.position.y > limitY1) {
				transform.position = new Vector3 (transform.position.x, limitY1, transform.position.z);
			}
			if (transform.position.y < limitY2) {
				transform.position = new Vector3 (transform.position.x, limitY2, transform.position.z);
			}
		}
	}
	
	public void shoot(){
		if (GlobalVars.balasActual > 0 && !GlobalVars.pause && !GlobalVars.gameOver && puedeDisparar) {
			// Cleared here and set back only in shootFinish, so taps during the 0.5 s cycle are
			// ignored.
			puedeDisparar = false;
			StartCoroutine(shootwait());
		}
	}

	private IEnumerator shootwait(){
		yield return new WaitForSeconds(0.4f);
		if (GlobalVars.vib) {
			Vibration.Vibrate (25);
		}
		colliderSelect.SetActive(true);
		StartCoroutine(shootFinish(0.1f));
		GlobalVars.balasActual --;
	}

	private IEnumerator shootFinish(float length){
		yield return new WaitForSeconds(length);
		puedeDisparar = true;
		colliderSelect.SetActive(false);
		this.gameObject.transform.position = new Vector3 (0.0f, 0.0f, -16.6f);
	}
}
