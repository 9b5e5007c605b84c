/*
 * Sets haveWeapon on the sibling WeaponBehavior whenever this component or its object is disabled.
 */
using UnityEngine;

public class MyKnife : MonoBehaviour {

    void OnDisable()
    {
        GetComponent<WeaponBehavior>().haveWeapon = true;
    }
}
