/*
 * Rocks the z rotation between 0 and 50 degrees, keeping x and y fixed.
 */
using UnityEngine;

public class DollarRotation : MonoBehaviour {

    public float rotSpeed;

	void Update () {

        transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, Mathf.PingPong(Time.time * rotSpeed, 50));
	}
}
