// Stand-in for iTween's visual editor (iTweenEvent), a Unity plug-in that cannot be had here: Play
// runs the named event for its time, then sends its completion message to its object; nothing is
// animated.
using System.Collections;
using UnityEngine;

public class iTweenEvent : MonoBehaviour {
	public string tweenName;
	public float time;
	public string onComplete;

	public static iTweenEvent GetEvent(GameObject obj, string name) {
		foreach (Component c in obj.components) {
			if (c is iTweenEvent && ((iTweenEvent)c).tweenName == name) {
				return (iTweenEvent)c;
			}
		}
		return null;
	}

	public void Play() {
		StartCoroutine(run());
	}

	private IEnumerator run() {
		yield return new WaitForSeconds(time);
		gameObject.SendMessage(onComplete);
	}
}
