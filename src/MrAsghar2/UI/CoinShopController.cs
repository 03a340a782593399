/*
 * Runs the shop panel: it opens and closes it, labels ten packs with their amounts, and starts an
 * in-app purchase when a pack button is pressed. Each Buy method passes a product number and its
 * own completion callback to InAppPurchases. That callback adds the pack's amount to the "coin" or
 * "chancePack" property, saves the new total and refreshes the matching display. A timed reward
 * event from KeylidTalayi feeds GiveReward through the same add, save and refresh path. Awake must
 * resolve the services before Start wires the buttons, because every callback uses them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MrAsghar2.UI
{
	public class CoinShopController : OpenFramework.MonoService
	{
		/// <summary>
		/// Refreshed after every chance-pack purchase; coin purchases refresh the main menu HUD
		/// instead.
		/// </summary>
		public ChancyPackMenuController chancyPackController;

		[Space(5)]
		public GameObject shopPanel;

		[Space(5)]
		public Button openPanelButton_1;

		public Button openPanelButton_2;
		public Button closePanelButton;

		[Space(5)]
		public Button verySmallCoinPackButton;

		public Button smallCoinPackButton;
		public Button normalCoinPackButton;
		public Button largeCoinPackButton;
		public Button veryLargeCoinPackButton;

		[Space(5)]
		public Button verySmallChancePackButton;

		public Button smallChancePackButton;
		public Button normalChancePackButton;
		public Button largeChancePackButton;
		public Button veryLargeChancePackButton;

		/// <summary>
		/// Coin amounts each pack adds on purchase. Start copies them to the labels only once, so a
		/// later change alters the grant but not the shown text.
		/// </summary>
		[Space(5)]
		public int verySmallCoinPackAmount = 1000;

		public int smallCoinPackAmount = 2000;
		public int normalCoinPackAmount = 3000;
		public int largeCoinPackAmount = 4000;
		public int veryLargeCoinPackAmount = 5000;

		/// <summary>
		/// Chance packs added per purchase, copied to their labels in Start in the same way as the
		/// coin amounts.
		/// </summary>
		[Space(5)]
		public int verySmallChancePackAmount = 1;

		public int smallChancePackAmount = 3;
		public int normalChancePackAmount = 9;
		public int largeChancePackAmount = 25;
		public int veryLargeChancePackAmount = 60;

		[Space(5)]
		public Text verySmallCoinAmountText;

		public Text smallCoinAmountText;
		public Text normalCoinAmountText;
		public Text largeCoinAmountText;
		public Text veryLargeCoinAmountText;

		[Space(5)]
		public Text verySmallChanceAmountText;

		public Text smallChanceAmountText;
		public Text normalChanceAmountText;
		public Text largeChanceAmountText;
		public Text veryLargeChanceAmountText;

		private MrAsgharContext asgharContext;
		private PlayerPropertyService propertyService;
		private SaveLoadService saveLoadService;

		/// <summary>
		/// If context is not a MrAsgharContext, the cast yields null and the next line throws, so
		/// this component depends on that context type.
		/// </summary>
		private void Awake()
		{
			asgharContext = context as MrAsgharContext;
			propertyService = asgharContext.playerPropertyService;
			saveLoadService = asgharContext.saveLoadService;
		}

		/// <summary>
		/// Grants 300 coins per day, so days 3 adds 900. The total is read back after adding, so
		/// the save holds the new sum rather than the reward alone.
		/// </summary>
		private void GiveReward(int days)
		{
			Debug.Log("Giving reward days " + days);

			propertyService.AddIntValue("coin", 300 * days);
			saveLoadService.SaveProperty("coin", propertyService.GetIntValue("coin"));

			MainMenuUIContext.instance.mainMenuHUDManager.RefreshCoinCount();
		}

		/// <summary>
		/// OnReward is static, so without this removal it would keep calling GiveReward on a
		/// destroyed controller.
		/// </summary>
		private void OnDestroy()
		{
			KeylidTalayi.Keylid.OnReward -= GiveReward;
		}

		private void Start()
		{
			// Subscribed on every Start and removed in OnDestroy, so only a live controller is rewarded.
			KeylidTalayi.Keylid.OnReward += GiveReward;
			// GiveReward subscribes before the timed reward is checked, so a reward due at start
			// reaches it.
			KeylidTalayi.Keylid.GiveRewardConsideringTime();
			// Both open buttons share Open. Close is private, so closePanelButton is its only
			// wiring here.
			openPanelButton_1.onClick.AddListener(Open);
			openPanelButton_2.onClick.AddListener(Open);
			closePanelButton.onClick.AddListener(Close);

			verySmallCoinAmountText.text = verySmallCoinPackAmount.ToString();
			smallCoinAmountText.text = smallCoinPackAmount.ToString();
			normalCoinAmountText.text = normalCoinPackAmount.ToString();
			largeCoinAmountText.text = largeCoinPackAmount.ToString();
			veryLargeCoinAmountText.text = veryLargeCoinPackAmount.ToString();

			verySmallChanceAmountText.text = verySmallChancePackAmount.ToString();
			smallChanceAmountText.text = smallChancePackAmount.ToString();
			normalChanceAmountText.text = normalChancePackAmount.ToString();
			largeChanceAmountText.text = largeChancePackAmount.ToString();
			veryLargeChanceAmountText.text = veryLargeChancePackAmount.ToString();

			// Listeners are added on each Start without removing earlier ones. Through the Buy
			// methods below, the ten buttons map to product numbers 1 to 10.
			verySmallCoinPackButton.onClick.AddListener(BuyVerySmallCoinPack);
			smallCoinPackButton.onClick.AddListener(BuySmallCoinPack);
			normalCoinPackButton.onClick.AddListener(BuyNormalCoinPack);
			largeCoinPackButton.onClick.AddListener(BuyLargeCoinPack);
			veryLargeCoinPackButton.onClick.AddListener(BuyVeryLargeCoinPack);

			verySmallChancePackButton.onClick.AddListener(BuyVerySmallChancePack);
			smallChancePackButton.onClick.AddListener(BuySmallChancePack);
			normalChancePackButton.onClick.AddListener(BuyNormalChancePack);
			largeChancePackButton.onClick.AddListener(BuyLargeChancePack);
			veryLargeChancePackButton.onClick.AddListener(BuyVeryLargeChancePack);
		}

		/// <summary>
		/// Public, so code other than the two open buttons can open the shop too.
		/// </summary>
		public void Open()
		{
			Sky.Audio.AudioContext2D.Instance.PlaySFX("FrequentUI", 0);
			shopPanel.SetActive(true);
		}

		private void Close()
		{
			Sky.Audio.AudioContext2D.Instance.PlaySFX("FrequentUI", 0);
			shopPanel.SetActive(false);
		}

		/// <summary>
		/// Product 1 is the smallest coin pack: coin packs use 1 to 5 and chance packs 6 to 10, in
		/// size order. The amount is granted only in the callback, not here.
		/// </summary>
		public void BuyVerySmallCoinPack()
		{
			Sky.Audio.AudioContext2D.Instance.PlaySFX("FrequentUI", 0);
			InAppPurchases.Instance.Buy(
				1,
				OnVerySmallCoinPackDone);
		}

		public void BuySmallCoinPack()
		{
			Sky.Audio.AudioContext2D.Instance.PlaySFX("FrequentUI", 0);
			InAppPurchases.Instance.Buy(
				2,
				OnSmallCoinPackDone);
		}

		public void BuyNormalCoinPack()
		{
			Sky.Audio.AudioContext2D.Instance.PlaySFX("FrequentUI", 0);
			InAppPurchases.Instance.Buy(
				3,
				OnNormalCoinPackDone);
		}

		public void BuyLargeCoinPack()
		{
			Sky.Audio.AudioContext2D.Instance.PlaySFX("FrequentUI", 0);
			InAppPurchases.Instance.Buy(
				4,
				OnLargeCoinPackDone);
		}

		public void BuyVeryLargeCoinPack()
		{
			Sky.Audio.AudioContext2D.Instance.PlaySFX("FrequentUI", 0);
			InAppPurchases.Instance.Buy(
				5,
				OnVeryLargeCoinPackDone);
		}

		public void BuyVerySmallChancePack()
		{
			Sky.Audio.AudioContext2D.Instance.PlaySFX("FrequentUI", 0);
			InAppPurchases.Instance.Buy(
				6,
				OnVerySmallChancePackDone);
		}

		public void BuySmallChancePack()
		{
			Sky.Audio.AudioContext2D.Instance.PlaySFX("FrequentUI", 0);
			InAppPurchases.Instance.Buy(
				7,
				OnSmallChancePackDone);
		}

		public void BuyNormalChancePack()
		{
			Sky.Audio.AudioContext2D.Instance.PlaySFX("FrequentUI", 0);
			InAppPurchases.Instance.Buy(
				8,
				OnNormalChancePackDone);
		}

		public void BuyLargeChancePack()
		{
			Sky.Audio.AudioContext2D.Instance.PlaySFX("FrequentUI", 0);
			InAppPurchases.Instance.Buy(
				9,
				OnLargeChancePackDone);
		}

		public void BuyVeryLargeChancePack()
		{
			Sky.Audio.AudioContext2D.Instance.PlaySFX("FrequentUI", 0);
			InAppPurchases.Instance.Buy(
				10,
				OnVeryLargeChancePackDone);
		}

		/// <summary>
		/// Completion callback for product 1: adds verySmallCoinPackAmount (1000 by default) to
		/// coin, saves the new total and refreshes the HUD count.
		/// </summary>
		private void OnVerySmallCoinPackDone()
		{
			propertyService.AddIntValue("coin", verySmallCoinPackAmount);
			saveLoadService.SaveProperty("coin", propertyService.GetIntValue("coin"));

			MainMenuUIContext.instance.mainMenuHUDManager.RefreshCoinCount();
		}

		/// <summary>
		/// Follows the same add, save and refresh path as the other coin callbacks, using
		/// smallCoinPackAmount (2000 by default).
		/// </summary>
		private void OnSmallCoinPackDone()
		{
			propertyService.AddIntValue("coin", smallCoinPackAmount);
			saveLoadService.SaveProperty("coin", propertyService.GetIntValue("coin"));

			MainMenuUIContext.instance.mainMenuHUDManager.RefreshCoinCount();
		}

		private void OnNormalCoinPackDone()
		{
			propertyService.AddIntValue("coin", normalCoinPackAmount);
			saveLoadService.SaveProperty("coin", propertyService.GetIntValue("coin"));

			MainMenuUIContext.instance.mainMenuHUDManager.RefreshCoinCount();
		}

		private void OnLargeCoinPackDone()
		{
			propertyService.AddIntValue("coin", largeCoinPackAmount);
			saveLoadService.SaveProperty("coin", propertyService.GetIntValue("coin"));

			MainMenuUIContext.instance.mainMenuHUDManager.RefreshCoinCount();
		}

		/// <summary>
		/// Largest coin pack: with the defaults, a player holding 500 coins ends with 5500 saved.
		/// </summary>
		private void OnVeryLargeCoinPackDone()
		{
			propertyService.AddIntValue("coin", veryLargeCoinPackAmount);
			saveLoadService.SaveProperty("coin", propertyService.GetIntValue("coin"));

			MainMenuUIContext.instance.mainMenuHUDManager.RefreshCoinCount();
		}

		/// <summary>
		/// Chance-pack callbacks mirror the coin ones but write the "chancePack" property and
		/// refresh chancyPackController; product 6 adds 1 by default.
		/// </summary>
		private void OnVerySmallChancePackDone()
		{
			propertyService.AddIntValue("chancePack", verySmallChancePackAmount);
			saveLoadService.SaveProperty("chancePack", propertyService.GetIntValue("chancePack"));

			chancyPackController.RefreshChancePackRelateds();
		}

		private void OnSmallChancePackDone()
		{
			propertyService.AddIntValue("chancePack", smallChancePackAmount);
			saveLoadService.SaveProperty("chancePack", propertyService.GetIntValue("chancePack"));

			chancyPackController.RefreshChancePackRelateds();
		}

		private void OnNormalChancePackDone()
		{
			propertyService.AddIntValue("chancePack", normalChancePackAmount);
			saveLoadService.SaveProperty("chancePack", propertyService.GetIntValue("chancePack"));

			chancyPackController.RefreshChancePackRelateds();
		}

		private void OnLargeChancePackDone()
		{
			propertyService.AddIntValue("chancePack", largeChancePackAmount);
			saveLoadService.SaveProperty("chancePack", propertyService.GetIntValue("chancePack"));

			chancyPackController.RefreshChancePackRelateds();
		}

		/// <summary>
		/// Product 10 adds 60 chance packs by default, so a total of 4 becomes 64, which is then
		/// saved and shown.
		/// </summary>
		private void OnVeryLargeChancePackDone()
		{
			propertyService.AddIntValue("chancePack", veryLargeChancePackAmount);
			saveLoadService.SaveProperty("chancePack", propertyService.GetIntValue("chancePack"));

			chancyPackController.RefreshChancePackRelateds();
		}
	}
}
