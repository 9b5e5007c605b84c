/*
 * Deactivates its own object time seconds after Start, through Invoke by method name.
 */
using UnityEngine;

public class GUIHide : MonoBehaviour {

    public float time;

	void Start () {
        Invoke("Method", time);
	}

    void Method() {
        gameObject.SetActive(false);
    }
}
