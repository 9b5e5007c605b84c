// Unity's part, done in code: lays out the scenes the example plays, with the inspector fields set
// as the game's scenes set them, and prints what a screen shows.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Hands the layouts to the engine and makes the ads object, kept across scenes.</summary>
    public static void Begin()
    {
        SceneManager.layOut = LayOut;
        new GameObject("AdsManager").AddComponent<AdsManager>();
    }

    static void LayOut(int buildIndex)
    {
        if (buildIndex == 3)
        {
            GunScreen();
        }
        else if (buildIndex == 4)
        {
            FirstLevel();
        }
    }

    public static GameObject Make(string name, string tag = "Untagged", Transform parent = null)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        return g;
    }

    public static T Add<T>(string name, string tag = "Untagged", Transform parent = null) where T : Component, new()
    {
        return Make(name, tag, parent).AddComponent<T>();
    }

    /// <summary>Gives each unset public GameObject, Text and Image field of the script an object of its own, named after the field, under the script's object; the hidden ones start inactive.</summary>
    static void Wire(MonoBehaviour script, params string[] hidden)
    {
        foreach (FieldInfo f in script.GetType().GetFields().Where(f => f.GetValue(script) == null && f.DeclaringType == script.GetType()))
        {
            GameObject g = Make(f.Name, parent: script.transform);
            g.SetActive(!hidden.Contains(f.Name));
            f.SetValue(script, f.FieldType == typeof(GameObject) ? g : f.FieldType == typeof(Text) ? g.AddComponent<Text>() : g.AddComponent<Image>());
        }
    }

    /// <summary>Build index 3: five guns, the Pistol free and the others priced in gold.</summary>
    public static GunSelection GunScreen()
    {
        GunSelection screen = Add<GunSelection>("GunSelection");
        screen.prices = new[] { 0, 100, 250, 400, 600 };
        screen.guns = screen.prices.Select((p, i) => Make("Gun" + i, parent: screen.transform).transform).ToArray();
        screen.gunsSpecs = screen.guns.Select(g => Make(g.gameObject.name + "Specs")).ToArray();
        screen.selectedImages = screen.guns.Select(g => Make(g.gameObject.name + "Marker")).ToArray();
        Wire(screen, "loadingScreenBG", "fillImage", "storeGOB", "inappGOB");
        screen.removeAdButton.AddComponent<AdsPurchased>();
        return screen;
    }

    /// <summary>A level's HUD: the canvas tagged Canvas with UIScript, its dialogs, and a Text as infoDia's first child.</summary>
    public static UIScript Hud()
    {
        UIScript hud = Add<UIScript>("Canvas", "Canvas");
        Wire(hud, "dia_pause", "dia_success", "dia_failed", "fadePanel");
        Add<Text>("InfoText", parent: hud.infoDia.transform);
        Add<Image>("CashIcon", parent: hud.dia_cash.transform).transform.position = new Vector3(100, 50, 0);
        return hud;
    }

    /// <summary>Build index 4: the HUD, the player, two enemies, the hostage behind a key.</summary>
    public static void FirstLevel()
    {
        Hud();
        Add<Collider>("Player", "Player").gameObject.AddComponent<HaveKey>();
        Add<Collider>("Enemy1", "Enemy");
        Add<Collider>("Enemy2", "Enemy");
        EnemyManagerForGirl hostage = Add<EnemyManagerForGirl>("Hostage");
        hostage.whatTag = "Enemy";
        hostage.gameObject.AddComponent<Animator>();
        hostage.secCam = Add<Camera>("SecondCamera").gameObject;
        Add<Collider>("Key", "Key");
    }

    /// <summary>The script's texts, its open dialogs with their first child's text, and the saved Gold, Cash and LockLevels.</summary>
    public static void Show(string step, MonoBehaviour screen)
    {
        Console.WriteLine("== " + step);
        foreach (FieldInfo f in screen.GetType().GetFields())
        {
            if (f.GetValue(screen) is Text t && t.gameObject.activeInHierarchy && t.text.Trim() != "")
            {
                Console.WriteLine("   " + f.Name + ": " + t.text);
            }
            else if (f.GetValue(screen) is GameObject g && g.activeInHierarchy)
            {
                Text inside = g.transform.childCount == 0 ? null : g.transform.GetChild(0).GetComponent<Text>();
                Console.WriteLine("   [" + f.Name + "]" + (inside == null ? "" : " " + inside.text));
            }
        }
        Console.WriteLine("   Gold " + PlayerPrefs.GetInt("Gold") + ", Cash " + PlayerPrefs.GetInt("Cash") + ", LockLevels " + PlayerPrefs.GetInt("LockLevels"));
    }
}
