/*
 * Hides its object once LockLevels reaches levels, checking on Start and again each time it is
 * enabled.
 */
using UnityEngine;

public class StoryUnLocked : MonoBehaviour {
	public int levels;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("LockLevels") >= levels) {
			this.gameObject.SetActive(false);
		}
	}
	
	private void OnEnable(){
		if (PlayerPrefs.GetInt ("LockLevels") >= levels) {
			this.gameObject.SetActive(false);
		}
	}
}
