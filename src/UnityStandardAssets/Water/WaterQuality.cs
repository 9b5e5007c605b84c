/*
 * Declares water quality levels valued Low 0 through High 2, so a higher number means higher
 * quality.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    public enum WaterQuality
    {
        High=2,
        Medium=1,
        Low=0
    }
}
