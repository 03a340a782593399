/*
 * Checks the two game-over panels. The first shows a win or fail title and reveals the earned
 * stars one at a time, each with a rising sound and drawn above the last. The second also moves
 * its confirm and retry buttons to sides chosen by the result. Both write reward and found-item
 * counts as text. Retry and map act through tagged buttons and a level controller; without one,
 * the buttons keep their own listeners.
 */
using MrAsghar2.GamePlay;
using MrAsghar2.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameOverTests : SceneTest
{
    /// <summary>
    /// Names and tags a button alike; tests create these before the panel, so they already exist
    /// when the panel sets up.
    /// </summary>
    static Button Tagged(string tag)
    {
        var button = SceneBuilder.Make<Button>(tag);
        button.gameObject.tag = tag;
        return button;
    }

    [Fact]
    public void StarsShowOneByOneOnTopWithTheirSoundsAndTheButtonsLeadToRetryAndMap()
    {
        var audio = SceneBuilder.Audio();
        SceneBuilder.Make<LevelController>("level");
        var map = Tagged("MapButton");
        var retry = Tagged("RetryButton");
        var panel = SceneBuilder.Make<GameOverUIController>("gameOver");
        panel.successEndTitle = "Well done";
        panel.failEndTitle = "Try again";

        panel.OpenGameOverPanel(StarCount.Zero);
        Assert.Equal("Try again", panel.gameOverTitleText.text);
        // With zero stars no sound plays, so the clip that the setup left empty is still null.
        Assert.False(panel.starOne.activeSelf || panel.starTwo.activeSelf || panel.starThree.activeSelf);
        Assert.Null(audio.audioSource.clip);

        panel.OpenGameOverPanel(StarCount.Three);
        Assert.Equal("Well done", panel.gameOverTitleText.text);
        Assert.True(panel.starOne.activeSelf);
        Assert.Equal("RareUI 2", audio.audioSource.clip.name);
        // A higher sibling index draws later, so each newly shown star sits on top of the ones
        // before it.
        Assert.True(panel.starOne.transform.GetSiblingIndex() > panel.starThree.transform.GetSiblingIndex());
        // Star timing for three stars: the first at once, the second between 0.3 s and 0.4 s, the
        // third by 0.8 s, each with the next sound clip.
        SceneBuilder.Frames(0.3f);
        Assert.False(panel.starTwo.activeSelf);
        SceneBuilder.Frames(0.1f);
        Assert.True(panel.starTwo.activeSelf);
        Assert.False(panel.starThree.activeSelf);
        Assert.Equal("RareUI 3", audio.audioSource.clip.name);
        Assert.True(panel.starTwo.transform.GetSiblingIndex() > panel.starOne.transform.GetSiblingIndex());
        SceneBuilder.Frames(0.4f);
        Assert.True(panel.starThree.activeSelf);
        Assert.Equal("RareUI 4", audio.audioSource.clip.name);
        Assert.True(panel.starThree.transform.GetSiblingIndex() > panel.starTwo.transform.GetSiblingIndex());
        Assert.Equal(new[] { "StarOne", "StarTwo", "StarThree" }, panel.anim.triggers);

        panel.SetLevelReward(120, 30, 2);
        panel.SetFoundedItems(1, 2, 3, 4, 5);
        Assert.Equal(new[] { "120", "30", "2", "1", "2", "3", "4", "5" }, new[] { panel.coinRewardText.text,
            panel.fuelRewardText.text, panel.chanceRewardText.text, panel.foundedFoodsText.text, panel.foundedFuelText.text,
            panel.foundedCoinText.text, panel.foundedChipText.text, panel.foundedWeaponPart.text });

        SceneBuilder.Click(retry);
        // The test setup already made Level1 active, so the panel being gone is what shows that
        // retry reloaded the scene.
        Assert.Null(Object.FindObjectOfType<GameOverUIController>());
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        SceneBuilder.Click(map);
        Assert.Equal("Map", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SecondPanelPlacesItsButtonsByTheResultFillsItsTextsAndItsMessagePanelGoesToTheMap()
    {
        SceneBuilder.Audio();
        SceneBuilder.Make<LevelController>("level");
        Tagged("MapButton");
        var retry = Tagged("RetryButton");
        var panel = SceneBuilder.Make<GameOverUIController2>("gameOver");
        // On a win the confirm button goes to winXPos and on a loss to loseXPos, keeping its y;
        // the retry button takes the other side.
        panel.winXPos = 200;
        panel.loseXPos = -200;
        panel.winFaString = "Next";
        panel.loseFaString = "Map";
        panel.confirmBtn.anchoredPosition = new Vector2(0, 40);

        panel.OpenGameOverPanel(StarCount.Two);
        Assert.Equal(new Vector2(200, 40), panel.confirmBtn.anchoredPosition);
        Assert.Equal(-200, panel.retryBtn.anchoredPosition.x);
        Assert.Equal("Next", panel.confirmButtonText.text);
        SceneBuilder.Frames(0.4f);
        Assert.True(panel.starTwo.activeSelf);
        Assert.False(panel.starThree.activeSelf);

        // Reopening with zero stars hides the stars from the earlier win and the more-reward
        // offer.
        panel.OpenGameOverPanel(StarCount.Zero);
        Assert.Equal(new Vector2(-200, 40), panel.confirmBtn.anchoredPosition);
        Assert.Equal(200, panel.retryBtn.anchoredPosition.x);
        Assert.Equal("Map", panel.confirmButtonText.text);
        Assert.False(panel.moreRewardOfferObject.activeSelf);
        Assert.False(panel.starOne.activeSelf);

        panel.SetMoreReward(2);
        panel.SetRetryEnergyText(5);
        panel.SetLevelReward(120, 30, 1);
        panel.SetFoundedItems(6, 7, 8, 9, 10);
        Assert.Equal(new[] { "2", "5", "120", "30", "1", "6", "7", "8", "9", "10" }, new[] { panel.moreRewardText.text,
            panel.energyCountText.text, panel.coinRewardText.text, panel.fuelRewardText.text, panel.chanceRewardText.text,
            panel.foundedFoodsText.text, panel.foundedFuelText.text, panel.foundedCoinText.text, panel.foundedChipText.text,
            panel.foundedWeaponPart.text });

        panel.OpenMessagePanel();
        Assert.True(panel.messagePanel.activeSelf);
        SceneBuilder.Click(retry);
        Assert.Null(Object.FindObjectOfType<LevelController>());
        // Closing the message panel goes to the map only when a level controller exists, so one is
        // made again after the reload.
        SceneBuilder.Make<LevelController>("level");
        panel.CloseMessagePanel();
        Assert.Equal("Map", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WithoutALevelControllerTheButtonsKeepTheirListenersAndTheMessagePanelOnlyCloses()
    {
        var audio = SceneBuilder.Audio();
        int clicks = 0;
        var map = Tagged("MapButton");
        var retry = Tagged("RetryButton");
        // These listeners still run, because without a level controller the panels leave the
        // buttons alone.
        map.onClick.AddListener(() => clicks++);
        retry.onClick.AddListener(() => clicks++);
        SceneBuilder.Make<GameOverUIController>("gameOver").OpenGameOverPanel(StarCount.Zero);
        var panel = SceneBuilder.Make<GameOverUIController2>("gameOver2");
        panel.OpenGameOverPanel(StarCount.Zero);

        SceneBuilder.Click(map);
        SceneBuilder.Click(retry);
        Assert.Equal(2, clicks);
        // No scene was loaded, so the second panel is still there.
        Assert.NotNull(Object.FindObjectOfType<GameOverUIController2>());

        panel.OpenMessagePanel();
        panel.CloseMessagePanel();
        Assert.False(panel.messagePanel.activeSelf);
        // Closing only hides the message panel here, and the last sound played is the click clip.
        Assert.Equal("FrequentUI 0", audio.audioSource.clip.name);
    }
}
