/*
 * Covers three gameplay pieces: the syncer that rewires an action button's event trigger to the
 * player, the shotgun's three-shot magazine with timed recharge and a short shot effect, and the
 * extra-health icon's animation triggers.
 */
using MrAsghar2.GamePlay;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class GamePlayTests : SceneTest
{
    [Fact]
    public void ActionButtonTriggerReplacesItsFirstTwoEntriesAndForwardsDownAndUpToThePlayer()
    {
        var player = SceneBuilder.Make<PlayerController>("player");
        var button = new GameObject("actionButton");
        // Kept inactive while the entries are added, so the syncer meets all three when the object
        // is activated.
        button.SetActive(false);
        var trigger = button.AddComponent<EventTrigger>();
        int keptCalls = 0;
        for (int i = 0; i < 3; i++)
            trigger.triggers.Add(new EventTrigger.Entry { eventID = EventTriggerType.PointerUp });
        var kept = trigger.triggers[2];
        kept.callback.AddListener(data => keptCalls++);
        button.AddComponent<ActionButtonsSyncer>();
        button.SetActive(true);

        // Three entries go in and three remain, with the third now first: the syncer dropped the
        // first two and added the two that reach the player.
        Assert.Equal(3, trigger.triggers.Count);
        Assert.Same(kept, trigger.triggers[0]);
        trigger.OnPointerDown(new PointerEventData());
        Assert.True(player.actionButtonHeld);
        trigger.OnPointerUp(new PointerEventData());
        Assert.False(player.actionButtonHeld);
        // The kept entry listens for pointer-up, so it ran once, alongside the player's release.
        Assert.Equal(1, keptCalls);
    }

    [Fact]
    public void ShotgunSpendsUpToThreeShotsRechargesOneInFifteenSecondsAndHidesItsEffect()
    {
        var shotgun = SceneBuilder.Make<ShotgunManager>("shotgun");
        int refreshes = 0;
        shotgun.OnRechargeRefresh = () => refreshes++;
        Engine.Frame(0.1f);
        Assert.Equal(3, shotgun.bullets);

        Assert.True(shotgun.TryConsumeBullet() && shotgun.TryConsumeBullet() && shotgun.TryConsumeBullet());
        // Each successful shot calls the refresh callback; the failed fourth does not.
        Assert.Equal(3, refreshes);
        Assert.False(shotgun.TryConsumeBullet());
        Assert.Equal(0, shotgun.bullets);
        Assert.Equal(3, refreshes);

        // One bullet takes 15 s: about half done at 7.5 s, still none at 14.8 s, one at 15.2 s.
        SceneBuilder.Frames(7.5f);
        Assert.InRange(shotgun.GetRechargeBulletProgress(), 0.48f, 0.52f);
        SceneBuilder.Frames(7.3f);
        Assert.Equal(0, shotgun.bullets);
        SceneBuilder.Frames(0.4f);
        Assert.Equal(1, shotgun.bullets);

        shotgun.ShowShootEffect();
        Assert.True(shotgun.shootEffect.activeSelf);
        Assert.Equal(new[] { "Shoot" }, shotgun.shootEffectAnim.triggers);
        // The effect stays up past 0.4 s and is hidden by 0.6 s.
        SceneBuilder.Frames(0.4f);
        Assert.True(shotgun.shootEffect.activeSelf);
        SceneBuilder.Frames(0.2f);
        Assert.False(shotgun.shootEffect.activeSelf);
    }

    [Fact]
    public void ExtraHealthIconIdlesEachTimeItIsShownAndIsDestroyedAndHidden()
    {
        var icon = SceneBuilder.Make<ExtraHealthIconAnimController>("extraHealth");
        Assert.Same(icon, ExtraHealthIconAnimController.instance);
        icon.DestoryHealth();
        icon.DisableMe();
        Assert.False(icon.gameObject.activeSelf);
        icon.gameObject.SetActive(true);
        // Idle fires each time the icon is shown, here at creation and again after the re-enable,
        // with Destroy between them.
        Assert.Equal(new[] { "Idle", "Destroy", "Idle" }, icon.anim.triggers);
    }
}
