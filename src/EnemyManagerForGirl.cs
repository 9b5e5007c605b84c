/*
 * Runs the hostage rescue when the player enters this trigger. With enemies left, it asks the
 * player to shoot them. With none left but no key, it asks for the key. With both done, it enables
 * the second camera and fires the hostage animation trigger. Method passes success on to the
 * canvas.
 */
using UnityEngine;

public class EnemyManagerForGirl : MonoBehaviour {

    public string whatTag;
    HaveKey keyForHostage;
    public GameObject secCam;
    UIScript canvasScript;
    Animator anim;

	// Use this for initialization
	void Start () {
        
        canvasScript = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();
        secCam.SetActive(false);
        anim = GetComponent<Animator>();
        keyForHostage = FindObjectOfType<HaveKey>();
	}

    void OnTriggerEnter(Collider other) {

        // Comparing the root's tag lets any child collider of the player count.
        if (other.transform.root.tag == "Player") {

            if (GameObject.FindGameObjectsWithTag(whatTag).Length < 1 && !keyForHostage.key) {

                canvasScript.ShowInfo("Now Search and Find the key to Rescue the Hostage.", 5f);
            }
            else if (GameObject.FindGameObjectsWithTag(whatTag).Length < 1 && keyForHostage.key) {

                secCam.SetActive(true);
                anim.SetTrigger("hostage");
            }
            else {
                canvasScript.ShowInfo("Shoot all enemies and pick up the key to release hostage.", 5f);
            }
        }
    }

    public void Method() {
        canvasScript.Dia_Success();
    }
}
