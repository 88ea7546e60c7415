// Stand-in for Unity's Standard Assets (CrossPlatformInputManager), which cannot be had here: it
// reads the engine stand-in's axes.
namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		public static float GetAxis(string name) {
			return UnityEngine.Input.GetAxis(name);
		}
	}
}
