/*
 * Exposes a public Hide method that deactivates this object when called.
 */
using UnityEngine;

public class HideObject : MonoBehaviour {

    public void Hide () {

        gameObject.SetActive(false);
	}
	
}
