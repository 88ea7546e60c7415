using UnityEngine;

/// <summary>
/// Holds only a flag; nothing in the game reads or sets it.
/// </summary>
public class DestroyedController : MonoBehaviour {

	public bool isDestroyed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
