/*
 * Tests main-menu pieces: a list that scrolls itself after a wait, the radio panel, the chip
 * counter, the coin HUD read from saved data, and the coin shop with its purchases and daily
 * reward. Saved values outlive a scene load while objects do not, which is how several tests act
 * out a new start of the game. The Shop helper builds a menu context before the shop because
 * purchases and rewards update that context's HUD.
 */
using System;
using KeylidTalayi;
using MrAsghar2;
using MrAsghar2.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void AutoScrollWaitsMovesWrapsPausesForADragAndRestartsWhenShown()
    {
        var list = new GameObject("list");
        list.SetActive(false);
        var autoScroll = list.AddComponent<ScrollRectAutoScroll>();
        // The ScrollRect comes with the auto-scroll component; the test never adds one.
        var scrollRect = list.GetComponent<ScrollRect>();
        scrollRect.normalizedPosition = new Vector2(0, 1);
        list.SetActive(true);

        // There are about three seconds of waiting first: the list is still at the top at 2.9 s,
        // and by 4 s it has moved down to about 0.725.
        SceneBuilder.Frames(2.9f);
        Assert.Equal(1f, scrollRect.normalizedPosition.y);
        SceneBuilder.Frames(1.1f);
        Assert.InRange(scrollRect.normalizedPosition.y, 0.72f, 0.73f);

        autoScroll.OnBeginDrag(new PointerEventData());
        // During a drag, and for 1.4 s after it ends, the position stays where the drag left it;
        // by 1.6 s scrolling resumes.
        var dragged = scrollRect.normalizedPosition;
        SceneBuilder.Frames(1f);
        autoScroll.OnEndDrag(new PointerEventData());
        SceneBuilder.Frames(1.4f);
        Assert.Equal(dragged, scrollRect.normalizedPosition);
        SceneBuilder.Frames(0.2f);
        Assert.True(scrollRect.normalizedPosition.y < dragged.y);

        // Near the bottom, one frame wraps the list back to the top.
        scrollRect.normalizedPosition = new Vector2(0, 0.02f);
        Engine.Frame(0.1f);
        Assert.Equal(1f, scrollRect.normalizedPosition.y);

        // Nothing moves while the list is inactive; showing it again puts it back at the top and
        // restarts the wait.
        list.SetActive(false);
        scrollRect.normalizedPosition = new Vector2(0, 0.5f);
        SceneBuilder.Frames(4f);
        Assert.Equal(0.5f, scrollRect.normalizedPosition.y);
        list.SetActive(true);
        SceneBuilder.Frames(2.9f);
        Assert.Equal(1f, scrollRect.normalizedPosition.y);
        SceneBuilder.Frames(0.2f);
        Assert.True(scrollRect.normalizedPosition.y < 1f);
    }

    [Fact]
    public void RadioOpensAndClosesWithTheClickSoundGatesItsOpenButtonAndFillsItsTexts()
    {
        var audio = SceneBuilder.Audio();
        var radio = SceneBuilder.Make<RadioUIController>("radio");
        radio.radioPanel.SetActive(false);
        Engine.Frame(0.1f);

        SceneBuilder.Click(radio.openButton);
        Assert.True(radio.radioPanel.activeSelf);
        Assert.Equal("FrequentUI 0", audio.audioSource.clip.name);
        // Cleared so the close button's sound is checked apart from the open button's.
        audio.audioSource.clip = null;
        SceneBuilder.Click(radio.closeButton);
        Assert.False(radio.radioPanel.activeSelf);
        Assert.Equal("FrequentUI 0", audio.audioSource.clip.name);

        // A disabled open button ignores clicks and dims its icon to half alpha; enabling it
        // restores full alpha.
        radio.ActiveOpenButton(false);
        SceneBuilder.Click(radio.openButton);
        Assert.False(radio.radioPanel.activeSelf);
        Assert.Equal(0.5f, radio.openButtonIconImage.color.a);
        radio.ActiveOpenButton(true);
        SceneBuilder.Click(radio.openButton);
        Assert.True(radio.radioPanel.activeSelf);
        Assert.Equal(1f, radio.openButtonIconImage.color.a);

        radio.SetRewards("100", "20", "3");
        radio.SetRequirResources("5", "8");
        radio.SetDescriptionText("Bring the fuel");
        Assert.Equal(new[] { "100", "20", "3", "5", "8", "Bring the fuel" }, new[] { radio.coinRewardText.text,
            radio.fuelRewardText.text, radio.chancePackText.text, radio.requirEnergyText.text, radio.requirFuelText.text,
            radio.descriptionText.text });
    }

    [Fact]
    public void ChipCounterShowsTheSavedCountWithItsLookAndSkipsAMissingTimerText()
    {
        var context = SceneBuilder.Make<MrAsgharContext>("context");
        var chips = SceneBuilder.Make<ChipUIManager>("chips", context);

        // The count is read from the saved pChip value: zero gives the inactive bar sprite and
        // hides the back light, and a count of 3 gives the active look.
        chips.RefreshChipCount();
        Assert.Equal("0", chips.currentChipCountText.text);
        Assert.Same(chips.unactiveChipBarSpr, chips.chipBarImage.sprite);
        Assert.False(chips.backLightObject.activeSelf);

        context.saveLoadService.SaveProperty("pChip", 3);
        chips.RefreshChipCount();
        Assert.Equal("3", chips.currentChipCountText.text);
        Assert.Same(chips.activeChipBarSpr, chips.chipBarImage.sprite);
        Assert.True(chips.backLightObject.activeSelf);

        chips.SetChipProduceTimer("04:59");
        Assert.Equal("04:59", chips.chipProduceTimerText.text);
        // With no timer text, the setter only has to not throw.
        chips.chipProduceTimerText = null;
        chips.SetChipProduceTimer("04:58");
    }

    [Fact]
    public void SavedCoinsAreReadBackAtANewStartAndShownInTheHud()
    {
        var context = SceneBuilder.Make<MrAsgharContext>("context");
        context.playerPropertyService.AddIntValue("coin", 250);
        context.saveLoadService.SaveProperty("coin", context.playerPropertyService.GetIntValue("coin"));
        // These 5 coins are never saved, so the fresh context after the load shows only the saved
        // 250.
        context.playerPropertyService.AddIntValue("coin", 5);

        SceneManager.LoadScene("MainMenu");
        var menu = SceneBuilder.Make<MainMenuUIContext>("menu", SceneBuilder.Make<MrAsgharContext>("context"));
        menu.mainMenuHUDManager.RefreshCoinCount();
        Assert.Equal("250", menu.mainMenuHUDManager.coinCountText.text);
    }

    /// <summary>
    /// Builds audio and a menu context before the shop, then runs a frame so the shop's start-up
    /// work, the daily reward included, has happened.
    /// </summary>
    static CoinShopController Shop(MrAsgharContext context)
    {
        SceneBuilder.Audio();
        SceneBuilder.Make<MainMenuUIContext>("menu", context);
        var shop = SceneBuilder.Make<CoinShopController>("shop", context);
        Engine.Frame(0.1f);
        return shop;
    }

    [Fact]
    public void ShopButtonsShowAndHideThePanelAndTheLabelsShowThePackAmounts()
    {
        var shop = Shop(SceneBuilder.Make<MrAsgharContext>("context"));
        shop.shopPanel.SetActive(false);

        SceneBuilder.Click(shop.openPanelButton_1);
        Assert.True(shop.shopPanel.activeSelf);
        SceneBuilder.Click(shop.closePanelButton);
        Assert.False(shop.shopPanel.activeSelf);
        SceneBuilder.Click(shop.openPanelButton_2);
        Assert.True(shop.shopPanel.activeSelf);

        Assert.Equal(new[] { "1000", "2000", "3000", "4000", "5000", "1", "3", "9", "25", "60" }, new[] {
            shop.verySmallCoinAmountText.text, shop.smallCoinAmountText.text, shop.normalCoinAmountText.text,
            shop.largeCoinAmountText.text, shop.veryLargeCoinAmountText.text, shop.verySmallChanceAmountText.text,
            shop.smallChanceAmountText.text, shop.normalChanceAmountText.text, shop.largeChanceAmountText.text,
            shop.veryLargeChanceAmountText.text });
    }

    [Fact]
    public void PaidPacksAreAddedSavedAndShownWhileUnpaidOnesChangeNothing()
    {
        var context = SceneBuilder.Make<MrAsgharContext>("context");
        var shop = Shop(context);

        SceneBuilder.Click(shop.largeCoinPackButton);
        SceneBuilder.Click(shop.normalChancePackButton);
        Assert.Equal(0, context.playerPropertyService.GetIntValue("coin"));
        Assert.Equal(0, context.playerPropertyService.GetIntValue("chancePack"));

        // Once paid, a pack's amount is added, saved to PlayerPrefs and shown: the large coin pack
        // gives 4000 and the normal chance pack 9, matching the labels.
        InAppPurchases.Instance.paid = true;
        SceneBuilder.Click(shop.largeCoinPackButton);
        Assert.Equal(4000, PlayerPrefs.GetInt("coin"));
        Assert.Equal("4000", MainMenuUIContext.instance.mainMenuHUDManager.coinCountText.text);
        SceneBuilder.Click(shop.normalChancePackButton);
        Assert.Equal(9, PlayerPrefs.GetInt("chancePack"));
        Assert.Equal("9", shop.chancyPackController.chancePackCountText.text);
    }

    [Fact]
    public void ShopStartGrantsThreeHundredCoinsForEachWholeDaySinceTheRewardTime()
    {
        // The shop of a menu loaded before is gone and grants nothing.
        Shop(SceneBuilder.Make<MrAsgharContext>("context"));
        SceneManager.LoadScene("MainMenu");
        // The reward time is stored as text: the tick count of a UTC moment 3.5 days back.
        PlayerPrefs.SetString(Keylid.rewardTimeKey, DateTime.UtcNow.AddDays(-3.5).Ticks.ToString());
        Shop(SceneBuilder.Make<MrAsgharContext>("context"));
        // 3.5 days hold three whole days, and 3 × 300 = 900.
        Assert.Equal(900, PlayerPrefs.GetInt("coin"));
        Assert.Equal("900", MainMenuUIContext.instance.mainMenuHUDManager.coinCountText.text);

        // The half day left over is less than a day.
        Keylid.GiveRewardConsideringTime();
        Assert.Equal(900, PlayerPrefs.GetInt("coin"));
    }

    [Fact]
    public void FirstShopStartStoresTheRewardTimeAndGivesNothing()
    {
        Shop(SceneBuilder.Make<MrAsgharContext>("context"));
        // With no stored time, the start records one and pays nothing, and the HUD text is never
        // set.
        Assert.NotEqual("", PlayerPrefs.GetString(Keylid.rewardTimeKey));
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        Assert.Null(MainMenuUIContext.instance.mainMenuHUDManager.coinCountText.text);
    }
}
