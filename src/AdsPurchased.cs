/*
 * Hides its object once the ShowAds preference is above zero.
 */
using UnityEngine;

public class AdsPurchased : MonoBehaviour {
    public void Start() {
        if (PlayerPrefs.GetInt("ShowAds") > 0) {
            this.gameObject.SetActive(false);
        }
    }
}
