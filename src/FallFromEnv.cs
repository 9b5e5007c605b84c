using UnityEngine;

public class FallFromEnv : MonoBehaviour {

	void Start () {
	
	}

    void OnTriggerEnter(Collider other) {

        if (other.transform.root.tag == "Player") {

            // This only finds the canvas component and does nothing with it.
            GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();
        }
    }
}
