/*
 * About every 0.9 seconds, counts objects tagged whatTag; when none remain, it calls Dia_Success
 * on the Canvas-tagged UIScript once and stops polling.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour {

    public string whatTag;
    float time;
    bool check;

	// Use this for initialization
	void Start () {
        time = 1;

        check = false;
	}
	
	// Update is called once per frame
	void Update () {

        time -= Time.deltaTime;

        if (time < 0.1f && !check) {
            time = 1;
            if (GameObject.FindGameObjectsWithTag(whatTag).Length < 1) {
                check = true;
                GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Dia_Success();
            }
        }
	}
}
