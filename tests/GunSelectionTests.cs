/*
 * Checks the gun screen through the stub engine. Each test loads build index 3 with Open, presses
 * the screen's public buttons, and reads back four things: the saved PlayerPrefs, the activeSelf
 * of the dialogs and guns, the texts, and what the stub ad and billing services recorded.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class GunSelectionTests : SceneTest
{
    /// <summary>
    /// LoadScene first destroys every root object that is not kept across loads, so a second Open
    /// hands back a new screen while PlayerPrefs keeps its values. The frames let Start run before
    /// the screen is returned.
    /// </summary>
    static GunSelection Open()
    {
        SceneManager.LoadScene(3);
        Frames(1);
        return Object.FindObjectOfType<GunSelection>();
    }

    /// <summary>
    /// Reads each gun's own activeSelf flag, not activeInHierarchy.
    /// </summary>
    static bool[] Shown(GunSelection s)
    {
        return s.guns.Select(g => g.gameObject.activeSelf).ToArray();
    }

    /// <summary>
    /// The screen is expected to show LockLevels 3 as Lvl 4 with a 0.4 level bar. The store
    /// tutorial appears only after further frames and records ShowStoreTut 2, and a second opening
    /// does not show it again within 15 frames.
    /// </summary>
    [Fact]
    public void OpeningShowsThePistolAndTheLevelBarThenTheStoreTutorialOnce()
    {
        PlayerPrefs.SetInt("LockLevels", 3);
        GunSelection s = Open();
        Assert.Equal("banner hidden", Advertisement.shown.Last());
        Assert.False(s.storeDialog.activeSelf || s.cashDialog.activeSelf || s.purchasesFailedDia.activeSelf || s.adsRemoverDia.activeSelf);
        Assert.Equal(new[] { true, false, false, false, false }, Shown(s));
        Assert.Equal("Pistol", s.gunName.text);
        Assert.Equal(0.4f, s.lvlImage.fillAmount);
        Assert.Equal("Lvl 4", s.playerLvl.text);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
        Assert.False(s.storeGOB.activeSelf);
        Frames(10);
        Assert.True(s.storeGOB.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("ShowStoreTut"));

        s = Open();
        Frames(15);
        Assert.False(s.storeGOB.activeSelf);
    }

    /// <summary>
    /// Gun 1 costs 100 of the 150 gold, leaving 50. After unlocking, the price text is a single
    /// space and the select button replaces the unlock button.
    /// </summary>
    [Fact]
    public void ALockedGunIsUnlockedWithGoldAndSelected()
    {
        PlayerPrefs.SetInt("Gold", 150);
        GunSelection s = Open();
        s.ActiveCras(1);
        Frames(2);
        Assert.Equal(("Unlock At", "100 GOLD"), (s.price2.text, s.price.text));
        Assert.True(s.lockBtn.activeSelf && s.unlockbtn.activeSelf && !s.selectbtn.activeSelf);

        s.Unlock();
        Frames(2);
        Assert.Equal(50, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("Unlocked1"));
        Assert.True(s.selectbtn.activeSelf && !s.unlockbtn.activeSelf);
        Assert.Equal(" ", s.price.text);
        s.Select();
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
    }

    /// <summary>
    /// Gun 2 costs 250, more than the 150 held, so Unlock takes no gold, marks nothing unlocked,
    /// and opens the store with every gun hidden.
    /// </summary>
    [Fact]
    public void TooLittleGoldOpensTheStoreAndTakesNothing()
    {
        PlayerPrefs.SetInt("Gold", 150);
        GunSelection s = Open();
        s.ActiveCras(2);
        Frames(2);
        s.Unlock();
        Assert.Equal(150, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(0, PlayerPrefs.GetInt("Unlocked2"));
        Assert.True(s.storeDialog.activeSelf);
        Assert.DoesNotContain(true, Shown(s));
    }

    /// <summary>
    /// An index of -1 wraps to the last gun, priced 600. An index of 5 wraps to gun 0, whose price
    /// text is a space and which can be selected at once.
    /// </summary>
    [Fact]
    public void TheGunIndexWrapsBothWays()
    {
        GunSelection s = Open();
        s.ActiveCras(-1);
        Frames(2);
        Assert.Equal("600 GOLD", s.price.text);
        s.ActiveCras(5);
        Frames(2);
        Assert.Equal(" ", s.price.text);
        Assert.True(s.selectbtn.activeSelf);
    }

    /// <summary>
    /// ShowGunName does not wrap the way ActiveCras does, so 5 gives Unknown.
    /// </summary>
    [Fact]
    public void GunNamesOutsideZeroToFourAreUnknown()
    {
        GunSelection s = Open();
        s.ShowGunName(3);
        Assert.Equal("AK 47", s.gunName.text);
        s.ShowGunName(5);
        Assert.Equal("Unknown", s.gunName.text);
    }

    [Theory]
    [InlineData("Buy100GoldOffer", 500, 100)]
    [InlineData("Buy200GoldOffer", 800, 200)]
    [InlineData("Buy300GoldOffer", 1500, 300)]
    [InlineData("Buy400GoldOffer", 2500, 400)]
    public void GoldOffersTakeTheirCash(string offer, int cash, int gold)
    {
        // Cash starts one above the offer's price, so for Buy200GoldOffer 801 cash becomes 1 with
        // 200 gold. The second call finds only 1 cash, changes nothing, and swaps the store for
        // the cash dialog.
        PlayerPrefs.SetInt("Cash", cash + 1);
        GunSelection s = Open();
        // The offer is called by the method name given in InlineData.
        typeof(GunSelection).GetMethod(offer).Invoke(s, null);
        Assert.Equal((1, gold), (PlayerPrefs.GetInt("Cash"), PlayerPrefs.GetInt("Gold")));

        s.ShowStore();
        typeof(GunSelection).GetMethod(offer).Invoke(s, null);
        Assert.Equal((1, gold), (PlayerPrefs.GetInt("Cash"), PlayerPrefs.GetInt("Gold")));
        Assert.True(s.cashDialog.activeSelf && !s.storeDialog.activeSelf);
    }

    [Fact]
    public void StoreDialogsHideTheGunsAndOkClosesThemAll()
    {
        GunSelection s = Open();
        s.ActiveCras(2);
        s.ShowStore();
        Assert.True(s.storeDialog.activeSelf);
        Assert.DoesNotContain(true, Shown(s));
        s.ShowAdsRemover();
        Assert.True(s.adsRemoverDia.activeSelf && !s.storeDialog.activeSelf);
        s.ShowInApPurchases();
        Assert.True(s.inAppDialog.activeSelf);
        s.ShowInappTut();
        Assert.True(s.inappGOB.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("ShowInappTut"));
        s.Ok();
        Assert.False(s.inAppDialog.activeSelf || s.adsRemoverDia.activeSelf || s.storeDialog.activeSelf);
        Assert.Equal(new[] { false, false, true, false, false }, Shown(s));
        s.FreeGold();
        Assert.DoesNotContain(true, Shown(s));
    }

    [Fact]
    public void InAppPurchasesFailUnpaidAndRewardWhenPaid()
    {
        PlayerPrefs.SetInt("LockLevels", 2);
        GunSelection s = Open();
        // Billing answers unpaid until SetPaid(true), so this purchase opens the failed dialog and
        // adds no gold.
        s.Buy100GoldInApp();
        Assert.True(s.purchasesFailedDia.activeSelf && !s.purchasesSuccessDia.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Gold"));

        Billing.SetPaid(true);
        s.Buy300GoldInApp();
        Assert.Equal(300, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("Congratulations ! you have just purchased 300 Golds", s.purchasesSuccText.text);
        Assert.True(s.purchasesSuccessDia.activeSelf && !s.purchasesFailedDia.activeSelf);
        s.BuyFirstStory();
        // The story purchase raises LockLevels from 2 to 8.
        Assert.Equal(8, PlayerPrefs.GetInt("LockLevels"));
        Assert.Contains("Story 2", s.purchasesSuccText.text);
        s.BuyNoAdsInApp();
        // ShowAds above 0 is what AdsManager reads as ads removed.
        Assert.Equal(1, PlayerPrefs.GetInt("ShowAds"));
        Assert.False(s.removeAdButton.activeSelf);
        Assert.Contains("any Ad", s.purchasesSuccText.text);
    }

    [Fact]
    public void LeavingShowsTheVideoAdAndLoadsThePreviousIndex()
    {
        GunSelection s = Open();
        s.PreviousLevel();
        Assert.Equal("ad video", Advertisement.shown.Last());
        Assert.True(s.loadingScreenBG.activeSelf);
        // The stub load raises progress by 0.3 a frame, up to 0.9. The bar shows 0.3 after one
        // frame and 1 after three. On the fourth frame the load finishes, making build index 2
        // active and destroying the screen.
        Frames(1);
        Assert.Equal(0.3f, s.fillImage.fillAmount);
        Frames(2);
        Assert.Equal(1, s.fillImage.fillAmount);
        Frames(1);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Null(Object.FindObjectOfType<GunSelection>());
    }
}
