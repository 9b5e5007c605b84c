/*
 * Reports mission failure to the canvas UIScript when any part of the player enters this trigger.
 */
using UnityEngine;

public class FallFromEnv : MonoBehaviour {

	void Start () {
	
	}

    void OnTriggerEnter(Collider other) {

        if (other.transform.root.tag == "Player") {

            GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Dia_Failed();
        }
    }
}
