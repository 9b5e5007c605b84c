/*
 * Hides the key at start, then about every 0.9 seconds checks for objects tagged whatTag and
 * reveals the key once, as soon as none remain.
 */
using UnityEngine;

public class EnemyManagerWithKey : MonoBehaviour {

    public string whatTag;
    float time;
    bool check;
    public GameObject key;

	// Use this for initialization
	void Start () {
        time = 1;

        check = false;
        key.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

        time -= Time.deltaTime;

        if (time < 0.1f && !check) {
            time = 1;
            if (GameObject.FindGameObjectsWithTag(whatTag).Length < 1) {
                check = true;
                key.SetActive(true);
            }
        }
	}
}
