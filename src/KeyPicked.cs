/*
 * On the player's first entry into this trigger, waits one second and then reports success to the
 * canvas, and the check flag blocks repeat entries.
 */
using UnityEngine;

public class KeyPicked : MonoBehaviour {

    bool check;

    void Start()
    {

        check = false;
    }

    void Method()
    {

        GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Dia_Success();

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.tag == "Player" && !check)
        {
            check = true;
            Invoke("Method", 1f);
        }
    }
}
