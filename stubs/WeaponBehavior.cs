// Stand-in for the FPS asset's weapon script, of which MyKnife reads only haveWeapon.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
}
