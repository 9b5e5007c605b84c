// The start: plays the gun screen and the first level from a saved game holding 600 Cash, as Unity
// would, and prints what the screen shows after each step.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>Runs frames of 0.1 s for the given seconds.</summary>
    static void Frames(float seconds)
    {
        // Frames(2) runs 20 frames and Frames(7) runs 70, each advancing Time.time by 0.1 times
        // Time.timeScale.
        for (int i = 0; i < seconds * 10; i++)
        {
            Host.Frame(0.1f);
        }
    }

    public static void Main()
    {
        PlayerPrefs.SetInt("Cash", 600);
        // This must come before the first LoadScene. It installs the layout callback that
        // LoadScene invokes, and the AdsManager it creates marks itself DontDestroyOnLoad in
        // Awake, so the loads below leave it in place.
        Scenes.Begin();
        SceneManager.LoadScene(3);
        // LoadScene has already woken the scene's root objects, so the screen is found here, but
        // its Start waits for the first Frame below.
        GunSelection screen = Object.FindObjectOfType<GunSelection>();
        Frames(1.2f);
        Scenes.Show("Gun screen opened", screen);

        screen.Ok();
        screen.ActiveCras(1);
        screen.ShowGunName(1);
        Frames(0.2f);
        Scenes.Show("Browsed to gun 1", screen);

        screen.Unlock();
        Frames(0.1f);
        Scenes.Show("Unlock without gold: the store", screen);

        screen.Buy100GoldOffer();
        screen.Ok();
        Frames(0.1f);
        Scenes.Show("Bought 100 Gold for 500 Cash", screen);

        screen.Unlock();
        screen.Select();
        Frames(0.1f);
        Scenes.Show("Unlocked and selected gun " + PlayerPrefs.GetInt("SelectedCar"), screen);

        screen.LoadTheLevel(4);
        Frames(0.3f);
        Scenes.Show("Loading, bar at " + screen.fillImage.fillAmount, screen);
        Frames(0.1f);
        UIScript hud = Object.FindObjectOfType<UIScript>();
        Frames(2);
        Scenes.Show("Level " + SceneManager.GetActiveScene().buildIndex + " started", hud);

        // FindGameObjectsWithTag returns a copied array, so the loop does not walk the list that
        // Destroy changes. The stub's Destroy removes the enemies at once, before the next frame.
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            Object.Destroy(enemy);
        }
        Frames(7);
        Scenes.Show("Enemies destroyed", hud);

        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // Scenes.FirstLevel gives the hostage no tag, so it is found by its script type.
        GameObject hostage = Object.FindObjectOfType<EnemyManagerForGirl>().gameObject;
        // SendMessage stands in for the physics engine. It calls OnTriggerEnter, with the Key's
        // collider, on every component of the player that declares it.
        player.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Key").GetComponent<Collider>());
        Frames(0.1f);
        Scenes.Show("Key picked up: " + player.GetComponent<HaveKey>().key, hud);

        // The same hand-made trigger, this time from the player's collider into the hostage.
        hostage.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Frames(0.1f);
        Scenes.Show("At the hostage: second camera " + (hostage.GetComponent<EnemyManagerForGirl>().secCam.activeSelf ? "on" : "off") + ", animator " + string.Join(",", hostage.GetComponent<Animator>().triggers), hud);

        // Delivers the animation event by hand, since the stub Animator only records triggers and
        // plays nothing.
        hostage.SendMessage("Method");
        Frames(0.1f);
        Scenes.Show("Rescue animation ended", hud);
    }
}
