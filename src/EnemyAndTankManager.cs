/*
 * Polls for objects carrying either whatTag or tankTag, and the first time neither exists it
 * reports success to the canvas UIScript and stops polling.
 */
using UnityEngine;

public class EnemyAndTankManager : MonoBehaviour {

    public string whatTag;
    public string tankTag;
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

        // The timer starts at 1 and fires once it drops below 0.1, so checks run about every 0.9
        // seconds instead of every frame.
        if (time < 0.1f && !check) {
            time = 1;
            if (GameObject.FindGameObjectsWithTag(whatTag).Length < 1 && GameObject.FindGameObjectsWithTag(tankTag).Length < 1 ) {
                check = true;
                GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Dia_Success();
            }
        }
	}
}
