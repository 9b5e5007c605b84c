/*
 * Sets key when this object's collider touches one tagged Key, and destroys that key object.
 */
using UnityEngine;

public class HaveKey : MonoBehaviour {

    public bool key;

	void Start ()
    {
        key = false;
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Key")
        {
            key = true;
            Destroy(other.gameObject);
        }
    }
}
