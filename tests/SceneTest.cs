using System;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine and empty PlayerPrefs, with the ads object made as the example makes it.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Advertisement.shown.Clear();
        GameAnalytics.events.Clear();
        Billing.SetPaid(false);
        Scenes.Begin();
    }

    protected static void Frames(int count, float seconds = 0.1f)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame(seconds);
        }
    }

    /// <summary>Loads the build index with the given layout, the level's HUD first when hud is set, and runs its first frame.</summary>
    protected static UIScript Load(int index, Action layout, bool hud = true)
    {
        SceneManager.layOut = i =>
        {
            if (i == index && hud)
            {
                Scenes.Hud();
            }
            if (i == index)
            {
                layout?.Invoke();
            }
        };
        SceneManager.LoadScene(index);
        Frames(1);
        return UnityEngine.Object.FindObjectOfType<UIScript>();
    }

    protected static GameObject Player()
    {
        return Scenes.Add<Collider>("Player", "Player").gameObject;
    }
}
