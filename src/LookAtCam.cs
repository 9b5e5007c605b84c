/*
 * Each frame turns the object's forward axis toward the main camera.
 */
using UnityEngine;

public class LookAtCam : MonoBehaviour {

	void Update () {

        transform.LookAt(Camera.main.transform.position);

    }
}
