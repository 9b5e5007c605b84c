/*
 * When any part of the player enters this trigger, moves the player object to playerOtherPos and
 * shows the canvas fade panel.
 */
using UnityEngine;

public class MoveHeli : MonoBehaviour {

    public GameObject player;
    UIScript canvasScript;
    public Transform playerOtherPos;

	void Start () {
        canvasScript = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();

	}
	
	void OnTriggerEnter(Collider other) {

        if (other.transform.root.tag == "Player") {

            player.transform.position = playerOtherPos.position;
            canvasScript.ShowFadePanel();
        }
    }
}
