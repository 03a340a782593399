// The engine's part for a short run: builds one scene in code from the game's classes, wired as the
// inspector would, runs frames, sends clicks and pointer events, and prints what the screen shows.
using System;
using System.Linq;
using MrAsghar2;
using MrAsghar2.FurtuneWheel;
using MrAsghar2.GamePlay;
using MrAsghar2.UI;
using MrAsghar2.WeaponSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Pads the label to 36 characters, left-aligned, so every printed value starts in the same column.
void Show(string what, object value) => Console.WriteLine($"  {what,-36} {value}");

SceneManager.LoadScene("Level1");
// Built first because activation inside Make runs Awake, which sets AudioContext2D.Instance, so
// behaviours woken later already find it; its groups are filled only after that Awake.
var audio = SceneBuilder.Audio();
var context = SceneBuilder.Make<MrAsgharContext>("context");
// The context is offered to each empty public field the builder fills: mainMenuHUDManager is empty
// and the context is no MainMenuHUDManager, so a fresh child HUD manager is built, and that
// manager's empty context field then takes the shared context.
var menu = SceneBuilder.Make<MainMenuUIContext>("mainMenu", context);
var shop = SceneBuilder.Make<CoinShopController>("coinShop", context);
var chips = SceneBuilder.Make<ChipUIManager>("chips", context);
var radio = SceneBuilder.Make<RadioUIController>("radio");
var offer = SceneBuilder.Make<FurtuneWheelAdOffer>("wheelOffer");
var reward = SceneBuilder.Make<RewardPanelManager>("wheelReward");
var player = SceneBuilder.Make<PlayerController>("player");
var shotgun = SceneBuilder.Make<ShotgunManager>("shotgun");
var extraHealth = SceneBuilder.Make<ExtraHealthIconAnimController>("extraHealth");
SceneBuilder.Make<LevelController>("level");
var gameOver = SceneBuilder.Make<GameOverUIController>("gameOver");
var gameOver2 = SceneBuilder.Make<GameOverUIController2>("gameOver2");
var map = SceneBuilder.Make<Button>("mapButton");
var retry = SceneBuilder.Make<Button>("retryButton");
// Tags are set after Make has run each button's Awake but before the first Engine.Frame, so a
// Start that looks these buttons up by tag finds them.
map.gameObject.tag = "MapButton";
retry.gameObject.tag = "RetryButton";

var list = new GameObject("missionList");
list.SetActive(false);
// The scroll position is set while the object is inactive, so no Awake or OnEnable on it runs
// until the activation below, by which time (0, 1) is in place.
list.AddComponent<ScrollRectAutoScroll>().GetComponent<ScrollRect>().normalizedPosition = new Vector2(0, 1);
var actionButton = new GameObject("actionButton");
actionButton.SetActive(false);
var trigger = actionButton.AddComponent<EventTrigger>();
// Both entries are added while the object is inactive, so the syncer added next wakes only at the
// activation below and finds them already there.
trigger.triggers.Add(new EventTrigger.Entry());
trigger.triggers.Add(new EventTrigger.Entry());
actionButton.AddComponent<ActionButtonsSyncer>();
// Fresh GameObjects start active, so these panels are hidden before the first frame, and each
// check below shows whether a click opened one.
foreach (var hidden in new[] { shop.shopPanel, radio.radioPanel, offer.offerPanel, reward.panelObject, gameOver2.messagePanel })
    hidden.SetActive(false);
list.SetActive(true);
actionButton.SetActive(true);
// This first frame runs the Start of every behaviour enabled so far, in the order they were
// enabled.
Engine.Frame(0.1f);

Console.WriteLine("Main menu");
menu.mainMenuHUDManager.RefreshCoinCount();
// PlayerPropertyService falls back to PlayerPrefs, kept in a file beside the program, so this
// value carries over from earlier runs and is 0 when none was saved.
Show("HUD coins, saved by earlier runs:", menu.mainMenuHUDManager.coinCountText.text);
context.playerPropertyService.AddIntValue("coin", 100);
// AddIntValue changes only the in-memory value, and this save writes it to PlayerPrefs, so each
// run adds 100 more: a second run shows 100, then 200.
context.saveLoadService.SaveProperty("coin", context.playerPropertyService.GetIntValue("coin"));
menu.mainMenuHUDManager.RefreshCoinCount();
Show("HUD coins, 100 added and saved:", menu.mainMenuHUDManager.coinCountText.text);
SceneBuilder.Click(shop.openPanelButton_1);
Show("shop panel shown:", shop.shopPanel.activeSelf);
Show("coin packs:", string.Join(" ", new[] { shop.verySmallCoinAmountText, shop.smallCoinAmountText,
    shop.normalCoinAmountText, shop.largeCoinAmountText, shop.veryLargeCoinAmountText }.Select(text => text.text)));
SceneBuilder.Click(shop.largeCoinPackButton);
// InAppPurchases.Instance.paid is never set here, so a purchase made through it answers unpaid and
// its completion callback does not run.
Show("HUD coins after the unpaid purchase:", menu.mainMenuHUDManager.coinCountText.text);
SceneBuilder.Click(shop.closePanelButton);
Show("shop panel shown:", shop.shopPanel.activeSelf);
chips.RefreshChipCount();
chips.SetChipProduceTimer("04:59");
Show("chips, bar, timer:", $"{chips.currentChipCountText.text}, {chips.chipBarImage.sprite.name}, {chips.chipProduceTimerText.text}");

Console.WriteLine("Mission radio");
SceneBuilder.Click(radio.openButton);
radio.SetDescriptionText("Bring fuel to the farm");
radio.SetRewards("300", "20", "1");
radio.SetRequirResources("5", "10");
Show("radio panel shown:", radio.radioPanel.activeSelf);
Show("description:", radio.descriptionText.text);
Show("rewards coin, fuel, chance pack:", $"{radio.coinRewardText.text}, {radio.fuelRewardText.text}, {radio.chancePackText.text}");
Show("needs energy, fuel:", $"{radio.requirEnergyText.text}, {radio.requirFuelText.text}");
SceneBuilder.Click(radio.closeButton);
radio.ActiveOpenButton(false);
SceneBuilder.Click(radio.openButton);
Show("radio shown after a locked click:", radio.radioPanel.activeSelf);
Show("open icon alpha:", radio.openButtonIconImage.color.a);
// This is 39 frames of 0.1 s; together with the one frame run after activation, the list has had
// 4.0 s of engine time.
SceneBuilder.Frames(3.9f);
Show("mission list position after 4 s:", list.GetComponent<ScrollRect>().normalizedPosition);

Console.WriteLine("Fortune wheel");
reward.OpenPanel_ItemMode(new Sprite { name = "fuel can" }, 4);
Show("reward shows:", $"{reward.itemImage.sprite.name} x{reward.countText.text}");
offer.SetCanOffer(true);
SceneBuilder.Click(reward.confirmButton);
Show("reward panel shown:", reward.panelObject.activeSelf);
Show("video offer shown:", offer.offerPanel.activeSelf);
// VideoAds.Instance is left at its defaults: available and without error.
SceneBuilder.Click(offer.watchVideo);
Show("video offer shown after watch:", offer.offerPanel.activeSelf);

Console.WriteLine("Level");
trigger.OnPointerDown(new PointerEventData());
Show("action button held:", player.actionButtonHeld);
trigger.OnPointerUp(new PointerEventData());
Show("action button held after release:", player.actionButtonHeld);
shotgun.TryConsumeBullet();
shotgun.ShowShootEffect();
Show("shotgun shots, effect shown:", $"{shotgun.bullets}, {shotgun.shootEffect.activeSelf}");
// This is 75 frames of 0.1 s. ToString("F2") follows the current culture, so the decimal separator
// may differ by machine.
SceneBuilder.Frames(7.5f);
Show("shot recharge after 7.5 s:", shotgun.GetRechargeBulletProgress().ToString("F2"));
Show("shoot effect shown:", shotgun.shootEffect.activeSelf);
extraHealth.DestoryHealth();
extraHealth.DisableMe();
Show("extra health icon shown, triggers:", $"{extraHealth.gameObject.activeSelf}, {string.Join(" ", extraHealth.anim.triggers)}");
// Built with new, outside SceneBuilder and the engine, so the engine calls no Awake, OnEnable or
// Start on it.
var weapons = new WeaponsManager();
Show("weapons, current:", $"{string.Join(" ", weapons.weapons.Select(weapon => weapon.name))}, {weapons.currentWeapon.name}");
weapons.SelectWeapon("Shotgun");
weapons.ConsumeWeaponStrength();
Show("shotgun strength after one use:", weapons.currentWeapon.currentStrenght);

Console.WriteLine("Level end");
gameOver.successEndTitle = "Well done";
gameOver.OpenGameOverPanel(StarCount.Three);
// Eight frames of 0.1 s, so waits and Invoke calls due within 0.8 s run.
SceneBuilder.Frames(0.8f);
Show("title, stars shown:", $"{gameOver.gameOverTitleText.text}, {new[] { gameOver.starOne, gameOver.starTwo, gameOver.starThree }.Count(star => star.activeSelf)}");
gameOver2.loseFaString = "Back";
gameOver2.OpenGameOverPanel(StarCount.Zero);
Show("second panel confirm label:", gameOver2.confirmButtonText.text);
gameOver2.OpenMessagePanel();
Show("message panel shown:", gameOver2.messagePanel.activeSelf);
SceneBuilder.Click(map);
Show("scene after the map button:", SceneManager.GetActiveScene().name);
