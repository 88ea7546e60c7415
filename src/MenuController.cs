/*
 * Runs the main menu: Escape returns to the title scene and each button loads a scene. The
 * settings popup edits copies of the sound and vibration flags: showSettings fills the copies and
 * the switch images from GlobalVars, the switch methods flip them, and only okSettingsClick
 * commits them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour {
	public GameObject emergenteSettings;
	/// <summary>
	/// Pending switch values; they matter only between showSettings and okSettingsClick, and
	/// showSettings overwrites them each time the popup opens.
	/// </summary>
	private bool vibTemp;
	private bool soundTemp;
	public tk2dUIItem switchSoundItem;
	public tk2dUIItem switchVibItem;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			UnityManager.GetActiveUnityManager.LoadSceneMute("Principal_Scene");
		}
	}
					
	public void onNewGame() {
		//Load scene
		SceneManager.LoadSceneAsync("Misiones_Scene");
	}
	
	public void onSettings() {
		//Load scene
		SceneManager.LoadSceneAsync("Settings_Scene");
	}

	public void onControls() {
		//Load scene
		SceneManager.LoadSceneAsync("Controls_Scene");
	}
				
	public void onUpgrades() {
		//Load scene
		SceneManager.LoadSceneAsync("Upgrades_Scene");
	}

	public void showSettings() {
		emergenteSettings.SetActive(true);
		if (GlobalVars.sound) {
			switchSoundItem.GetComponent<tk2dSprite>().SetSprite("on");
			soundTemp = true;
		}
		else {
			switchSoundItem.GetComponent<tk2dSprite>().SetSprite("off");
			soundTemp = false;
		}

		if (GlobalVars.vib) {
			switchVibItem.GetComponent<tk2dSprite>().SetSprite("on");
			vibTemp = true;
		}
		else {
			switchVibItem.GetComponent<tk2dSprite>().SetSprite("off");
			vibTemp = false;
		}
	}

	/// <summary>
	/// Values are stored in GlobalVars and saved in PlayerPrefs (1 = on).
	/// </summary>
	public void okSettingsClick() {
		// Uses the same "sound" and "vib" keys that PrinController reads at startup, where a
		// missing key counts as 1.
		emergenteSettings.SetActive(false);
		GlobalVars.sound = soundTemp;
		GlobalVars.vib = vibTemp;
		PlayerPrefs.SetInt("sound", soundTemp ? 1 : 0);
		PlayerPrefs.SetInt("vib", vibTemp ? 1 : 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Flips the pending value and its image together, so the sprite always shows what
	/// okSettingsClick will save.
	/// </summary>
	public void switchSound() {
		if (soundTemp) {
			soundTemp = false;
			switchSoundItem.GetComponent<tk2dSprite>().SetSprite("off");
		}
		else {
			soundTemp = true;
			switchSoundItem.GetComponent<tk2dSprite>().SetSprite("on");
		}
	}

	public void switchVib() {
		if (vibTemp) {
			vibTemp = false;
			switchVibItem.GetComponent<tk2dSprite>().SetSprite("off");
		}
		else {
			vibTemp = true;
			switchVibItem.GetComponent<tk2dSprite>().SetSprite("on");
		}
	}

	public void doNot() {
		//No hace nada
	}
}
