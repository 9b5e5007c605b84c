/*
 * Tests the level HUD: the briefing, countdown and banner set up on load, pause and resume,
 * failure on timeout, success rewards and unlock progress, the cash pickup animation and leaving a
 * level. Each test loads a build index with the HUD and reads dialog state, HUD texts,
 * PlayerPrefs, and the GameAnalytics and Advertisement records. Info is shared with other test
 * classes to read the briefing text.
 */
using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class UIScriptTests : SceneTest
{
    public static string Info(UIScript hud)
    {
        // The briefing text sits in the first child of the info dialog.
        return hud.infoDia.transform.GetChild(0).GetComponent<Text>().text;
    }

    [Fact]
    public void ALevelStartsWithItsBriefingTimeLimitAndBanner()
    {
        Time.timeScale = 0;
        UIScript hud = Load(8, null);
        // Loading logs a single Start event and shows the banner, and resets timeScale to 1 even
        // though it was 0 before.
        Assert.Equal("Start:World_01:Stage_01:Current Level is  8:0", GameAnalytics.events.Single());
        Assert.Equal("banner banner", Advertisement.shown.Last());
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Kill all enemies.", Info(hud));
        Frames(1);
        Assert.Equal("59", hud.levelTimeText.text);
        // Counting Load's frame, the briefing is still shown at 3.0 s and hidden by 3.2 s.
        Frames(28);
        Assert.True(hud.infoDia.activeSelf);
        Frames(2);
        Assert.False(hud.infoDia.activeSelf);
    }

    [Fact]
    public void AnIndexOutsideTheLevelsTakesTheDefaults()
    {
        // An index outside the known levels gets the default briefing and a countdown that reads
        // 149.
        UIScript hud = Load(44, null);
        Assert.Equal("Clear all Area from enemies", Info(hud));
        Assert.Equal("149", hud.levelTimeText.text);
    }

    [Fact]
    public void EscapeRestoresTimeAndTheCountdownRunningOutFailsTheLevel()
    {
        UIScript hud = Load(8, null);
        hud.Dia_Paused();
        Host.Press(KeyCode.Escape, 0.1f);
        Assert.Equal(1, Time.timeScale);
        // The long frame must leave the level running, and the next half second must fail it.
        // Three more frames must not log a second Fail event.
        Frames(1, 58.5f);
        Assert.False(hud.dia_failed.activeSelf);
        Frames(1, 0.5f);
        Assert.True(hud.dia_failed.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.StartsWith("Fail:", GameAnalytics.events.Last());
        Frames(3);
        Assert.Single(GameAnalytics.events, e => e.StartsWith("Fail:"));
    }

    [Fact]
    public void PauseFreezesTheCountdownAndResumeRestartsIt()
    {
        UIScript hud = Load(4, null);
        hud.Btn_Paused();
        Assert.True(hud.dia_pause.activeSelf);
        // While paused, twenty frames leave the text at 89; after resuming, one second lowers it
        // to 88.
        Frames(20);
        Assert.Equal("89", hud.levelTimeText.text);
        hud.Btn_Resume();
        Assert.False(hud.dia_pause.activeSelf);
        Frames(10);
        Assert.Equal("88", hud.levelTimeText.text);
    }

    [Fact]
    public void SuccessRaisesLockLevelsAndPaysTheReward()
    {
        // Starting from LockLevels 2 and cash 50, success on level 10 raises LockLevels to 7 and
        // adds 200. Success on level 22 then adds 500.
        PlayerPrefs.SetInt("LockLevels", 2);
        PlayerPrefs.SetInt("Cash", 50);
        UIScript hud = Load(10, null);
        hud.Dia_Success();
        Assert.Equal(7, PlayerPrefs.GetInt("LockLevels"));
        Assert.Equal(250, PlayerPrefs.GetInt("Cash"));
        Assert.True(hud.dia_success.activeSelf && !hud.btn_pause.activeSelf);
        Assert.Equal("Complete:World_01:Stage_01:Current Level is  10:200", GameAnalytics.events.Last());
        Load(22, null).Dia_Success();
        Assert.Equal(750, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void SuccessNeverLowersLockLevels()
    {
        PlayerPrefs.SetInt("LockLevels", 9);
        // A stored LockLevels of 9, higher than what level 10 sets, stays at 9.
        Load(10, null).Dia_Success();
        Assert.Equal(9, PlayerPrefs.GetInt("LockLevels"));
    }

    [Fact]
    public void PickedCashFliesForTwoSecondsThenCountsTen()
    {
        UIScript hud = Load(4, null);
        Vector3 start = hud.dollarImage.transform.position;
        hud.GiveCash();
        // After one second of the flight the cash is not yet counted. At 2.1 s the image is hidden
        // and back at its start, and 10 cash is shown and saved.
        Frames(10);
        Assert.True(hud.dollarImage.activeSelf);
        Assert.NotEqual(start, hud.dollarImage.transform.position);
        Assert.Equal("0", hud.cashText.text);
        Frames(11);
        Assert.False(hud.dollarImage.activeSelf);
        Assert.Equal(start, hud.dollarImage.transform.position);
        Assert.Equal("10", hud.cashText.text);
        Assert.Equal(10, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void LeavingALevelShowsAnAdAndLoadsIndexTwo()
    {
        UIScript hud = Load(4, null);
        hud.Btn_Paused();
        // Restarting from pause resets timeScale and shows an interstitial and the loading screen,
        // then loads index 2, which has no HUD.
        hud.Btn_Restart();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("ad interstitial", Advertisement.shown.Last());
        Assert.True(hud.loadingScreenBG.activeSelf);
        Frames(4);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Null(Object.FindObjectOfType<UIScript>());
    }

    [Fact]
    public void InfoHidesAfterItsSecondsAndTheFadePanelShows()
    {
        UIScript hud = Load(8, null);
        Frames(30);
        // The second argument is in seconds: the dialog is still up at 1.9 s and hidden by 2.1 s.
        hud.ShowInfo("Go", 2);
        Assert.Equal("Go", Info(hud));
        Frames(19);
        Assert.True(hud.infoDia.activeSelf);
        Frames(2);
        Assert.False(hud.infoDia.activeSelf);
        hud.ShowFadePanel();
        Assert.True(hud.fadePanel.activeSelf);
    }
}
