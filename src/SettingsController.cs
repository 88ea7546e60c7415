/*
 * Settings popup. Start copies GlobalVars.sound and vib into temporaries and shows matching on/off
 * sprites; the switch methods flip only the temporaries and sprites; okSettingsClick commits them.
 * Closing without OK leaves the globals unchanged. Because Start runs once per object, reopening
 * the popup shows the last toggled temporaries rather than the globals.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingsController : MonoBehaviour {

	public tk2dUIItem switchSoundItem;
	public tk2dUIItem switchVibItem;

	private bool vibTemp;
	private bool soundTemp;

	// Use this for initialization
	void Start () {
		if (GlobalVars.sound) {
			switchSoundItem.GetComponent<tk2dSprite> ().SetSprite ("on");
			soundTemp = true;
		} else {
			switchSoundItem.GetComponent<tk2dSprite> ().SetSprite ("off");
			soundTemp = false;
		}
		if (GlobalVars.vib) {
			switchVibItem.GetComponent<tk2dSprite> ().SetSprite ("on");
			vibTemp = true;
		} else {
			switchVibItem.GetComponent<tk2dSprite> ().SetSprite ("off");
			vibTemp = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Commits both temporaries at once and saves them in PlayerPrefs (1 = on).
	/// </summary>
	public void okSettingsClick(){
		GlobalVars.sound = soundTemp;
		GlobalVars.vib = vibTemp;
		PlayerPrefs.SetInt ("sound", soundTemp ? 1 : 0);
		PlayerPrefs.SetInt ("vib", vibTemp ? 1 : 0);
		PlayerPrefs.Save ();
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Toggles the pending value and changes the sprite name with it, so the switch always shows
	/// soundTemp rather than the committed setting.
	/// </summary>
	public void switchSound(){
		if (soundTemp) {
			soundTemp = false;
			switchSoundItem.GetComponent<tk2dSprite> ().SetSprite ("off");
		} else {
			soundTemp = true;
			switchSoundItem.GetComponent<tk2dSprite> ().SetSprite ("on");
		}
	}

	public void switchVib(){
		if(vibTemp){
			vibTemp = false;
			switchVibItem.GetComponent<tk2dSprite> ().SetSprite ("off");
		}else{
			vibTemp = true;
			switchVibItem.GetComponent<tk2dSprite> ().SetSprite ("on");
		}
	}

	public void doNot(){

	}
}
