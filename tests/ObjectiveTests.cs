/*
 * Tests the level objectives by building scenes through Load, advancing 0.1-second frames and
 * checking the HUD dialogs, PlayerPrefs values and spawned objects. Trigger contacts are sent as
 * OnTriggerEnter messages instead of coming from physics, and enemies are removed with
 * Object.Destroy. PlayerPrefs start empty in every test, so cash and LockLevels begin at zero.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ObjectiveTests : SceneTest
{
    [Fact]
    public void ClearingTheEnemiesSucceedsOnce()
    {
        // Assigned inside the layout lambda, which runs only while Load loads the scene, so the
        // variable stays null until then.
        GameObject enemy = null;
        UIScript hud = Load(5, () =>
        {
            Scenes.Add<EnemyManager>("Manager").whatTag = "Enemy";
            enemy = Scenes.Make("Enemy", "Enemy");
        });
        // Ten frames give the manager one second with the enemy still present, so success must not
        // show yet.
        Frames(10);
        Assert.False(hud.dia_success.activeSelf);
        Object.Destroy(enemy);
        Frames(10);
        Assert.True(hud.dia_success.activeSelf);
        // Starting from empty PlayerPrefs, success on level 5 stores LockLevels 2 and pays 130
        // cash.
        Assert.Equal(2, PlayerPrefs.GetInt("LockLevels"));
        Assert.Equal(130, PlayerPrefs.GetInt("Cash"));
        // Twenty more frames check that success is reported once, so the reward is not paid a
        // second time.
        Frames(20);
        Assert.Equal(130, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void EnemiesAndTanksMustBothBeCleared()
    {
        GameObject enemy = null, tank = null;
        UIScript hud = Load(35, () =>
        {
            EnemyAndTankManager m = Scenes.Add<EnemyAndTankManager>("Manager");
            (m.whatTag, m.tankTag) = ("Enemy", "Tank");
            enemy = Scenes.Make("Enemy", "Enemy");
            tank = Scenes.Make("Tank", "Tank");
        });
        // Only the enemy goes first; success must wait while the tank remains.
        Object.Destroy(enemy);
        Frames(20);
        Assert.False(hud.dia_success.activeSelf);
        Object.Destroy(tank);
        Frames(10);
        Assert.True(hud.dia_success.activeSelf);
        Frames(20);
        // After extra frames cash is 250, which shows the reward for level 35 was paid only once.
        Assert.Equal(250, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void TheKeyShowsOnceTheEnemiesAreGoneAndOnlyTheKeyIsPicked()
    {
        GameObject enemy = null, key = null, player = null;
        Load(25, () =>
        {
            EnemyManagerWithKey m = Scenes.Add<EnemyManagerWithKey>("Manager");
            m.whatTag = "Enemy";
            // The key is made before the enemy and given to the manager, which must keep it
            // inactive until no enemies are left.
            m.key = key = Scenes.Add<Collider>("Key", "Key").gameObject;
            enemy = Scenes.Make("Enemy", "Enemy");
            player = Player();
            player.AddComponent<HaveKey>();
        });
        Frames(10);
        Assert.False(key.activeSelf);
        // A contact from a collider that is not the key must leave the player's key flag unset.
        player.SendMessage("OnTriggerEnter", enemy.AddComponent<Collider>());
        Assert.False(player.GetComponent<HaveKey>().key);
        Object.Destroy(enemy);
        Frames(10);
        Assert.True(key.activeSelf);
        player.SendMessage("OnTriggerEnter", key.GetComponent<Collider>());
        Assert.True(player.GetComponent<HaveKey>().key);
        // Picking up the key removes every object tagged Key.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Key"));
    }

    [Fact]
    public void TheHostageHasThreeOutcomesAndTheRescueEventSucceeds()
    {
        // Loads build index 4 directly instead of through Load, then finds the HUD, hostage and
        // player in that scene.
        SceneManager.LoadScene(4);
        Frames(1);
        UIScript hud = Object.FindObjectOfType<UIScript>();
        EnemyManagerForGirl hostage = Object.FindObjectOfType<EnemyManagerForGirl>();
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // The contact collider is a child of the player, not the player's own collider.
        Collider hand = Scenes.Add<Collider>("Hand", parent: player.transform);
        Assert.False(hostage.secCam.activeSelf);

        // With enemies alive, the hostage asks the player to shoot them. With enemies gone but no
        // key, it asks for the key and fires no animation. Only with the key does it turn on the
        // security camera and set the hostage trigger.
        hostage.gameObject.SendMessage("OnTriggerEnter", hand);
        Assert.StartsWith("Shoot all enemies", UIScriptTests.Info(hud));
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            Object.Destroy(enemy);
        }
        hostage.gameObject.SendMessage("OnTriggerEnter", hand);
        Assert.StartsWith("Now Search and Find the key", UIScriptTests.Info(hud));
        Assert.Empty(hostage.GetComponent<Animator>().triggers);

        player.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Key").GetComponent<Collider>());
        hostage.gameObject.SendMessage("OnTriggerEnter", hand);
        Assert.True(hostage.secCam.activeSelf);
        Assert.Equal("hostage", hostage.GetComponent<Animator>().triggers.Single());
        // Method is called by name and is what shows the success dialog.
        hostage.gameObject.SendMessage("Method");
        Assert.True(hud.dia_success.activeSelf);
    }

    [Fact]
    public void APickedKeySucceedsAfterASecondOnlyOnce()
    {
        KeyPicked key = null;
        GameObject player = null;
        UIScript hud = Load(9, () =>
        {
            key = Scenes.Add<KeyPicked>("Key");
            player = Player();
        });
        // Two entries in a row must still give one success and a single 200 cash payment.
        key.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        key.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        // Nine frames are 0.9 s, under the one-second delay; two more frames bring the total to
        // 1.1 s.
        Frames(9);
        Assert.False(hud.dia_success.activeSelf);
        Frames(2);
        Assert.True(hud.dia_success.activeSelf);
        Assert.Equal(200, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void FallingOutOfTheMapFailsTheLevel()
    {
        FallFromEnv fall = null;
        GameObject player = null;
        UIScript hud = Load(4, () =>
        {
            fall = Scenes.Add<FallFromEnv>("Bottom");
            player = Player();
        });
        fall.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        // Failing also sets timeScale to 0, which freezes the level.
        Assert.True(hud.dia_failed.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ATankExplodesOnceAndIsRemovedEightSecondsLater()
    {
        TankScript tank = null;
        UIScript hud = Load(35, () =>
        {
            tank = Scenes.Add<TankScript>("Tank");
            tank.gameObject.AddComponent<AudioSource>();
            (tank.maxHealth, tank.reduceHealth) = (10, 6);
            tank.healthSlider = Scenes.Add<Slider>("Health");
            tank.explossion = Scenes.Make("Explosion", "Explosion");
            tank.fire = Scenes.Make("Fire");
            tank.explossionInsTrans = Scenes.Make("ExplosionPoint");
            tank.explossionInsTrans.transform.position = new Vector3(1, 2, 3);
            tank.fireInsTrans = Scenes.Make("FirePoint", parent: tank.transform);
            tank.explosiveSound = new AudioClip();
            tank.afterExplosion = new[] { Scenes.Make("Turret", parent: tank.transform) };
        });
        Assert.Equal(10, tank.healthSlider.value);
        tank.TakeDamage();
        Assert.Equal(4, tank.healthSlider.value);
        // An empty Skip(1) means at most one object is tagged Explosion, and that one is the
        // prefab made in the layout.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Explosion").Skip(1));
        tank.TakeDamage();
        tank.TakeDamage();
        Assert.Equal(-2, tank.healthSlider.value);
        Assert.Single(tank.GetComponent<AudioSource>().played);
        Rigidbody debris = tank.afterExplosion[0].GetComponent<Rigidbody>();
        // The debris gets a Rigidbody with mass 10 and a velocity of 0.2 along z.
        Assert.Equal((10f, 0.2f), (debris.mass, debris.velocity.z));
        GameObject[] explosions = GameObject.FindGameObjectsWithTag("Explosion");
        Assert.Equal(new Vector3(1, 2, 3), explosions.Last().transform.position);
        Assert.Equal(2, explosions.Length);
        Assert.Equal("Fire", tank.fireInsTrans.transform.GetChild(0).gameObject.name);
        Assert.Equal("Congratulation ! Tank Destroyed.", UIScriptTests.Info(hud));
        // 79 frames are 7.9 s and 81 frames are 8.1 s, so the checks fall on either side of the
        // eight-second removal.
        Frames(79);
        Assert.NotNull(Object.FindObjectOfType<TankScript>());
        Frames(2);
        Assert.Null(Object.FindObjectOfType<TankScript>());
    }

    [Fact]
    public void EnteringAGateTriggerOpensThatGate()
    {
        DoorsTankWar doors = null;
        Load(37, () =>
        {
            doors = Scenes.Add<DoorsTankWar>("Gate");
            doors.gateNumber = 2;
            // Gate number 2 must set the open trigger on both gate2 animators and leave gate1
            // untouched.
            doors.gate1 = new[] { Scenes.Add<Animator>("Gate1") };
            doors.gate2 = new[] { Scenes.Add<Animator>("Gate2a"), Scenes.Add<Animator>("Gate2b") };
        });
        doors.gameObject.SendMessage("OnTriggerEnter", Player().GetComponent<Collider>());
        Assert.Empty(doors.gate1[0].triggers);
        Assert.All(doors.gate2, a => Assert.Equal("open", a.triggers.Single()));
    }

    [Fact]
    public void TheHelicopterMovesThePlayerAndFades()
    {
        MoveHeli heli = null;
        UIScript hud = Load(20, () =>
        {
            heli = Scenes.Add<MoveHeli>("Heli");
            heli.player = Player();
            heli.playerOtherPos = Scenes.Make("Roof").transform;
            heli.playerOtherPos.position = new Vector3(5, 40, 5);
        });
        // Entering the trigger moves the player to playerOtherPos and shows the fade panel.
        heli.gameObject.SendMessage("OnTriggerEnter", heli.player.GetComponent<Collider>());
        Assert.Equal(new Vector3(5, 40, 5), heli.player.transform.position);
        Assert.True(hud.fadePanel.activeSelf);
    }
}
