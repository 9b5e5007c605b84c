/*
 * On Awake, spawns the environment prefab at its own position and rotation.
 */
using UnityEngine;

public class EnviornmnetLoader : MonoBehaviour {

    public GameObject environment;
	void Awake () {
        Instantiate(environment, environment.transform.position, environment.transform.rotation);
	}
}
