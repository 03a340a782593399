/*
 * Fills the end-of-level panel with rewards, found items, an extra-reward count and a retry energy
 * count, then lays out its buttons by outcome. A win sets the success title, starts the star
 * reveal coroutine, places confirm at winXPos and retry at loseXPos, and shows the win label. A
 * loss swaps those positions, shows the loss label and hides the extra-reward offer. On first
 * open, the map and retry buttons found by tag are bound once to the scene's LevelController.
 * Closing the message panel returns to the map whenever a LevelController exists.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace MrAsghar2.UI
{
	public class GameOverUIController2 : UnityEngine.MonoBehaviour
	{
		public Animator anim;
		// ending panel
		[Space(8)]
		public GameObject gameOverPanel;
		/// <summary>
		/// This class only hides the offer, on a loss; nothing here shows it again, so after a loss
		/// it stays hidden on a later win unless other code reactivates it.
		/// </summary>
		[Space(8)]
		public GameObject moreRewardOfferObject;
		public Text moreRewardText;
		[Space(8)]
		public Text gameOverTitleText;
		public string successEndTitle;
		public string failEndTitle;
		[Space(8)]
		public GameObject messagePanel;
		[Space(8)]
		public RectTransform confirmBtn;
		public RectTransform retryBtn;
		public Text confirmButtonText;
		public Text energyCountText;
		public string winFaString;
		public string loseFaString;
		/// <summary>
		/// The two buttons trade these X positions. If winXPos is -100 and loseXPos is 100, a win
		/// puts confirm at -100 and retry at 100, and a loss the reverse.
		/// </summary>
		public float winXPos;
		public float loseXPos;

		[Space(8)]
		public Text fuelRewardText;
		public Text coinRewardText;
		public Text chanceRewardText;

		[Space(8)]
		public Text foundedFoodsText;
		public Text foundedFuelText;
		public Text foundedCoinText;
		public Text foundedChipText;
		public Text foundedWeaponPart;

		[Space(8)]
		public GameObject starOne;
		public GameObject starTwo;
		public GameObject starThree;

		private const string _StarOne = "StarOne";
		private const string _StarTwo = "StarTwo";
		private const string _StarThree = "StarThree";

		private Button mapButton;
		private Button retryButton;

		/// <summary>
		/// Guards the one-time tag lookup and binding in OpenGameOverPanel; it is set even when no
		/// LevelController is found.
		/// </summary>
		private bool buttonInited = false;

		public void SetMoreReward(int count)
		{
			moreRewardText.text = count.ToString();
		}

		public void SetLevelReward(int coin, int fuel, int chancePack)
		{
			fuelRewardText.text = fuel.ToString();
			coinRewardText.text = coin.ToString();
			chanceRewardText.text = chancePack.ToString();
		}

		public void SetFoundedItems(int fFood, int fFuel, int fCoin, int fChip, int fWeaponPart)
		{
			foundedFoodsText.text = fFood.ToString();
			foundedFuelText.text = fFuel.ToString();
			foundedCoinText.text = fCoin.ToString();
			foundedChipText.text = fChip.ToString();
			foundedWeaponPart.text = fWeaponPart.ToString();
		}

		public void OpenGameOverPanel(StarCount starCount)
		{
			gameOverPanel.SetActive(true);

			if (!buttonInited)
			{
				buttonInited = true;
				// Tagged MapButton and RetryButton objects must exist on the first open, or
				// GetComponent is called on null.
				mapButton = GameObject.FindGameObjectWithTag("MapButton").GetComponent<Button>();
				retryButton = GameObject.FindGameObjectWithTag("RetryButton").GetComponent<Button>();
				var level = FindObjectOfType<MrAsghar2.GamePlay.LevelController>();
				if (level != null)
				{
					mapButton.onClick.RemoveAllListeners();
					mapButton.onClick.AddListener(level.BackToMap);
					retryButton.onClick.RemoveAllListeners();
					retryButton.onClick.AddListener(level.ResetLevel);
				}
			}

			starOne.SetActive(false);
			starTwo.SetActive(false);
			starThree.SetActive(false);

			if (starCount != StarCount.Zero)
			{
				gameOverTitleText.text = successEndTitle;
				StartCoroutine(cOpenGameOverPanel(starCount));

				// Only x changes; the y of each anchoredPosition is kept.
				confirmBtn.anchoredPosition = new Vector2(winXPos, confirmBtn.anchoredPosition.y);
				retryBtn.anchoredPosition = new Vector2(loseXPos, retryBtn.anchoredPosition.y);
				confirmButtonText.text = winFaString;
			}
			else
			{
				gameOverTitleText.text = failEndTitle;

				confirmBtn.anchoredPosition = new Vector2(loseXPos, confirmBtn.anchoredPosition.y);
				retryBtn.anchoredPosition = new Vector2(winXPos, retryBtn.anchoredPosition.y);
				confirmButtonText.text = loseFaString;
				moreRewardOfferObject.SetActive(false);
			}
		}

		public void SetRetryEnergyText(int count)
		{
			energyCountText.text = count.ToString();
		}

		public void OpenMessagePanel()
		{
			messagePanel.SetActive(true);
		}

		/// <summary>
		/// With a LevelController in the scene this goes back to the map and leaves the panel
		/// active; otherwise it plays the UI sound and hides the panel.
		/// </summary>
		public void CloseMessagePanel()
		{
			var level = FindObjectOfType<MrAsghar2.GamePlay.LevelController>();
			if (level != null)
			{
				level.BackToMap();
			}
			else
			{
				Sky.Audio.AudioContext2D.Instance.PlaySFX("FrequentUI", 0);
				messagePanel.SetActive(false);
			}
		}

		/// <summary>
		/// Reveals stars 0.35 seconds apart, so three stars take 0.7 seconds. Each later star moves
		/// to last sibling to draw above the earlier ones, with sound index 2, 3, 4.
		/// </summary>
		private IEnumerator cOpenGameOverPanel(StarCount starCount)
		{
			switch (starCount)
			{
				case StarCount.One:
					Sky.Audio.AudioContext2D.Instance.PlaySFX("RareUI", 2);
					starOne.SetActive(true);
					anim.SetTrigger(_StarOne);
					break;

				case StarCount.Two:
					Sky.Audio.AudioContext2D.Instance.PlaySFX("RareUI", 2);
					starOne.SetActive(true);
					starOne.transform.SetAsLastSibling();
					anim.SetTrigger(_StarOne);
					yield return new WaitForSeconds(0.35f);

					Sky.Audio.AudioContext2D.Instance.PlaySFX("RareUI", 3);
					starTwo.SetActive(true);
					starTwo.transform.SetAsLastSibling();
					anim.SetTrigger(_StarTwo);
					break;

				case StarCount.Three:
					Sky.Audio.AudioContext2D.Instance.PlaySFX("RareUI", 2);
					starOne.SetActive(true);
					starOne.transform.SetAsLastSibling();
					anim.SetTrigger(_StarOne);
					yield return new WaitForSeconds(0.35f);

					Sky.Audio.AudioContext2D.Instance.PlaySFX("RareUI", 3);
					starTwo.SetActive(true);
					starTwo.transform.SetAsLastSibling();
					anim.SetTrigger(_StarTwo);
					yield return new WaitForSeconds(0.35f);

					Sky.Audio.AudioContext2D.Instance.PlaySFX("RareUI", 4);
					starThree.SetActive(true);
					starThree.transform.SetAsLastSibling();
					anim.SetTrigger(_StarThree);
					break;
			}

			yield return null;
		}
	}
}
