/*
 * Drives the reward panel and the wheel's ad offer together. The reward panel opens in item or
 * weapon mode with a count. Its confirm button closes the panel, plays the click sound and asks
 * the offer component to show its panel. The offer panel appears only when its flag is set and a
 * video ad is ready, and after an ad error the next showing is held off for about five seconds.
 */
using MrAsghar2.FurtuneWheel;
using UnityEngine;
using Xunit;

public class FurtuneWheelTests : SceneTest
{
    [Fact]
    public void RewardPanelShowsOneModeAtATimeAndItsConfirmClosesWithTheClickSoundAndAsksForTheOffer()
    {
        var audio = SceneBuilder.Audio();
        var offer = SceneBuilder.Make<FurtuneWheelAdOffer>("offer");
        var reward = SceneBuilder.Make<RewardPanelManager>("reward");
        // Both panels start hidden, so each assertion sees a change made by the code under test.
        offer.offerPanel.SetActive(false);
        reward.panelObject.SetActive(false);
        Engine.Frame(0.1f);

        var item = new Sprite();
        reward.OpenPanel_ItemMode(item, 4);
        Assert.True(reward.itemImageObj.activeSelf);
        Assert.False(reward.WeaponImageObj.activeSelf);
        Assert.Same(item, reward.itemImage.sprite);
        Assert.Equal("4", reward.countText.text);
        Assert.True(reward.panelObject.activeSelf);

        var weapon = new Sprite();
        reward.OpenPanel_WeaponMode(weapon, 1);
        // Opening again in weapon mode swaps which image shows and overwrites the count, and the
        // animator records a second Open trigger.
        Assert.False(reward.itemImageObj.activeSelf);
        Assert.True(reward.WeaponImageObj.activeSelf);
        Assert.Same(weapon, reward.weaponImage.sprite);
        Assert.Equal("1", reward.countText.text);
        Assert.Equal(new[] { "Open", "Open" }, reward.anim.triggers);

        offer.SetCanOffer(true);
        SceneBuilder.Click(reward.confirmButton);
        Assert.False(reward.panelObject.activeSelf);
        Assert.Equal("FrequentUI 0", audio.audioSource.clip.name);
        Assert.True(offer.offerPanel.activeSelf);
    }

    [Fact]
    public void OfferShowsOnlyWhenAllowedWithAVideoAndAsksAgainFiveSecondsAfterAnError()
    {
        // Set before the scene is built, so the first confirm meets an ad error with no video
        // ready.
        VideoAds.Instance.available = false;
        VideoAds.Instance.error = true;
        SceneBuilder.Audio();
        var offer = SceneBuilder.Make<FurtuneWheelAdOffer>("offer");
        var reward = SceneBuilder.Make<RewardPanelManager>("reward");
        offer.offerPanel.SetActive(false);
        Engine.Frame(0.1f);

        offer.SetCanOffer(true);
        SceneBuilder.Click(reward.confirmButton);
        Assert.False(offer.offerPanel.activeSelf);

        VideoAds.Instance.available = true;
        VideoAds.Instance.error = false;
        // Still no offer 4.8 s after the error; at 5.1 s, past the wait, one appears as soon as
        // the flag is set.
        SceneBuilder.Frames(4.8f);
        SceneBuilder.Click(reward.confirmButton);
        Assert.False(offer.offerPanel.activeSelf);
        SceneBuilder.Frames(0.3f);
        offer.SetCanOffer(false);
        SceneBuilder.Click(reward.confirmButton);
        Assert.False(offer.offerPanel.activeSelf);
        offer.SetCanOffer(true);
        SceneBuilder.Click(reward.confirmButton);
        Assert.True(offer.offerPanel.activeSelf);

        // Cancel closes the offer panel, and so does choosing to watch the video.
        SceneBuilder.Click(offer.cancel);
        Assert.False(offer.offerPanel.activeSelf);
        SceneBuilder.Click(reward.confirmButton);
        SceneBuilder.Click(offer.watchVideo);
        Assert.False(offer.offerPanel.activeSelf);
    }
}
