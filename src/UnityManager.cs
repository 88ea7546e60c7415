using UnityEngine.SceneManagement;

/// <summary>
/// Scene loader shared by the menus; LoadSceneMute changes scene without playing a sound.
/// </summary>
public class UnityManager {
	private static UnityManager activeUnityManager = new UnityManager();

	public static UnityManager GetActiveUnityManager {
		get { return activeUnityManager; }
	}

	public void LoadSceneMute(string scene) {
		SceneManager.LoadScene(scene);
	}
}
