using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the current coin count, refreshed every frame.
/// </summary>
public class MoneyController : MonoBehaviour {

	public TextMesh monedasText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		monedasText.text = GlobalVars.moneyActual + "";
	}
}
