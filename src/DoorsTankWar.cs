/*
 * Opens one of two groups of gate animators when any collider enters this trigger; gateNumber
 * picks the group, and any value other than 1 or 2 does nothing.
 */
using UnityEngine;

public class DoorsTankWar : MonoBehaviour {
    public int gateNumber;
    public Animator[] gate1;
    public Animator[] gate2;

    void OnTriggerEnter(Collider other) {
        if (gateNumber == 1) {
            OpenFirstGate();
        }
        else if (gateNumber == 2) {
            OpenSecondGate();
        }
	}

    void OnTriggerExit(Collider other) {
	}

    void OpenFirstGate() {
        foreach (Animator anim in gate1) {
            // Fires the open trigger on each animator in the array, so each controller needs a
            // trigger named open.
            anim.SetTrigger("open");
        }
    }

    void CloseFirstGate() {
        foreach (Animator anim in gate1) {
            anim.SetTrigger("close");
        }
    }

    void OpenSecondGate() {
        foreach (Animator anim in gate2) {
            anim.SetTrigger("open");
        }
    }

    void CloseSecondGate() {
        foreach (Animator anim in gate2) {
            anim.SetTrigger("close");
        }
    }
}
