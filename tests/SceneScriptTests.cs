/*
 * Tests the smaller scene scripts: the text typers, the intro sequence, the hiding and
 * camera-facing helpers, the dollar rotation, the cut scene, environment copying, unlock-dependent
 * UI, the knife, and the analytics and ads singletons. Most tests call Load with hud set to false,
 * so only the objects built in the layout exist. They then advance 0.1-second frames and check
 * object state, recorded audio plays, the active scene index, or the event and ad lists kept by
 * GameAnalytics and Advertisement.
 */
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneScriptTests : SceneTest
{
    [Fact]
    public void TheTypewriterTypesLetterByLetterWithAClick()
    {
        TextTyper typer = null;
        Load(4, () =>
        {
            typer = Scenes.Add<Text>("Objective").gameObject.AddComponent<TextTyper>();
            typer.typeClip = new AudioClip();
        }, false);
        // The first letter appears at once and one more letter follows each frame. Calling again
        // restarts typing with the new text. The 4 plays are G and o from the interrupted text
        // plus U and p.
        typer.SetTypeWriterText("Go!");
        Assert.Equal("G", typer.textComp.text);
        Frames(1);
        Assert.Equal("Go", typer.textComp.text);
        typer.SetTypeWriterText("Up");
        Frames(3);
        Assert.Equal("Up", typer.textComp.text);
        Assert.Equal(4, typer.GetComponent<AudioSource>().played.Count);
    }

    [Fact]
    public void TheObjectiveTextIsTypedBackIn()
    {
        Text text = null;
        Load(4, () =>
        {
            text = Scenes.Add<Text>("Objective");
            text.text = "Run";
            text.gameObject.AddComponent<ObjectiveTextTyper>().clip = new AudioClip();
        }, false);
        // By the end of Load's first frame the typer has already cleared the text and retyped its
        // first letter.
        Assert.Equal("R", text.text);
        Frames(3);
        Assert.Equal("Run", text.text);
        Assert.Equal(3, text.GetComponent<AudioSource>().played.Count);
    }

    [Fact]
    public void TheIntroShowsItsObjectsThenLoadsTheNextIndex()
    {
        IntroSequence intro = null;
        // Time is frozen beforehand, so the intro's progress must not depend on timeScale.
        Time.timeScale = 0;
        Load(0, () =>
        {
            intro = Scenes.Add<IntroSequence>("Intro");
            (intro.one, intro.two, intro.three) = (Scenes.Make("One"), Scenes.Make("Two"), Scenes.Make("Three"));
            intro.one.SetActive(false);
            intro.two.SetActive(false);
            intro.three.SetActive(false);
        }, false);
        // Counting Load's frame, at 1.6 s the third object is on and the first is off. At 2.1 s
        // the first two are on. The next index loads between 6.0 s and 6.2 s.
        Frames(15);
        Assert.True(intro.three.activeSelf && !intro.one.activeSelf);
        Frames(5);
        Assert.True(intro.one.activeSelf && intro.two.activeSelf);
        Frames(39);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Frames(2);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void GuiHideHidesAfterItsTimeAndHideObjectAtOnce()
    {
        GUIHide gui = null;
        HideObject hide = null;
        Load(4, () =>
        {
            gui = Scenes.Add<GUIHide>("Hint");
            gui.time = 1;
            hide = Scenes.Add<HideObject>("Panel");
        }, false);
        // gui.time is 1, so counting Load's frame the hint is still shown at 1.0 s and hidden at
        // 1.2 s.
        Frames(9);
        Assert.True(gui.gameObject.activeSelf);
        Frames(2);
        Assert.False(gui.gameObject.activeSelf);
        hide.Hide();
        Assert.False(hide.gameObject.activeSelf);
    }

    [Fact]
    public void LookAtCamFacesTheMainCamera()
    {
        LookAtCam sign = null;
        Load(4, () =>
        {
            Scenes.Add<Camera>("Camera", "MainCamera").transform.position = new Vector3(10, 0, 0);
            sign = Scenes.Add<LookAtCam>("Sign");
        }, false);
        // A camera at x 10, seen from a sign at the origin, lies along +x, which is a yaw of 90
        // degrees.
        Assert.Equal(new Vector3(0, 90, 0), sign.transform.eulerAngles);
    }

    [Fact]
    public void TheDollarSwingsBetweenZeroAndFifty()
    {
        DollarRotation dollar = null;
        Load(4, () =>
        {
            dollar = Scenes.Add<DollarRotation>("Dollar");
            dollar.rotSpeed = 100;
        }, false);
        // A rotSpeed of 100 over one 0.1 s frame gives 10 degrees. Five more frames would reach
        // 60, but the angle reads 40, so the swing has turned back at 50.
        Assert.Equal(10, dollar.transform.eulerAngles.z, 3);
        Frames(5);
        Assert.Equal(40, dollar.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void TheCutSceneHidesBothCanvases()
    {
        CutScene cut = null;
        Load(4, () =>
        {
            cut = Scenes.Add<CutScene>("Cut");
            cut.uiCanvas = Scenes.Add<Canvas>("UI");
            cut.controllerCanvas = Scenes.Add<Canvas>("Controls");
        }, false);
        Assert.False(cut.uiCanvas.enabled || cut.controllerCanvas.enabled);
    }

    [Fact]
    public void TheEnvironmentIsCopiedWithItsPose()
    {
        GameObject environment = null;
        Load(4, () =>
        {
            environment = Scenes.Make("Environment", "Ground");
            environment.transform.position = new Vector3(0, -5, 0);
            Scenes.Add<DollarRotation>("Spinner", parent: environment.transform);
            Scenes.Add<EnviornmnetLoader>("Loader").environment = environment;
        }, false);
        // Two Ground objects are the original and one copy; the copy keeps its position and its
        // child components.
        GameObject[] copies = GameObject.FindGameObjectsWithTag("Ground");
        Assert.Equal(2, copies.Length);
        Assert.Equal(new Vector3(0, -5, 0), copies[1].transform.position);
        Assert.NotNull(copies[1].transform.GetChild(0).GetComponent<DollarRotation>());
    }

    [Fact]
    public void StoryEntriesAndTheAdButtonHideOnceEarned()
    {
        // With 8 levels unlocked and ShowAds set, the entry that needs 8 hides, the one that needs
        // 16 stays, and the remove-ads button hides.
        PlayerPrefs.SetInt("LockLevels", 8);
        PlayerPrefs.SetInt("ShowAds", 1);
        StoryUnLocked story1 = null, story2 = null;
        AdsPurchased button = null;
        Load(3, () =>
        {
            story1 = Scenes.Add<StoryUnLocked>("Story1Lock");
            story1.levels = 8;
            story2 = Scenes.Add<StoryUnLocked>("Story2Lock");
            story2.levels = 16;
            button = Scenes.Add<AdsPurchased>("RemoveAds");
        }, false);
        Assert.False(story1.gameObject.activeSelf || button.gameObject.activeSelf);
        Assert.True(story2.gameObject.activeSelf);
    }

    [Fact]
    public void DisablingTheKnifeGivesTheWeaponBack()
    {
        MyKnife knife = null;
        Load(4, () => knife = Scenes.Add<WeaponBehavior>("Knife").gameObject.AddComponent<MyKnife>(), false);
        // Disabling the knife's object must set haveWeapon back on the WeaponBehavior on the same
        // object.
        knife.gameObject.SetActive(false);
        Assert.True(knife.GetComponent<WeaponBehavior>().haveWeapon);
    }

    [Fact]
    public void TheGameManagerIsSharedAndHandsEventsOn()
    {
        Assert.Same(GameManager.Instance, GameManager.Instance);
        // The recorded event joins the status, the three progression names and the score with
        // colons.
        GameManager.LogProgressionEvent(GAProgressionStatus.Complete, "W", "S", "P", 7);
        Assert.Equal("Complete:W:S:P:7", GameAnalytics.events[0]);
    }

    [Fact]
    public void AdsShowUntilTheNoAdsPurchase()
    {
        // While ShowAds is unset, each call records a placement string; once ShowAds is 1, no call
        // adds to the list.
        AdsManager.instance.ShowBanner();
        AdsManager.instance.ShowAd();
        AdsManager.instance.ShowUnityAd();
        Assert.Equal(new[] { "banner banner", "ad interstitial", "ad video" }, Advertisement.shown);
        PlayerPrefs.SetInt("ShowAds", 1);
        AdsManager.instance.ShowBanner();
        AdsManager.instance.ShowAd();
        AdsManager.instance.ShowUnityAd();
        Assert.Equal(3, Advertisement.shown.Count);
    }
}
