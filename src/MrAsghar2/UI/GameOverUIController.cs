/*
 * Fills the end-of-level panel with reward and found-item counts and shows a success or failure
 * title. On first opening, it finds the map and retry buttons by tag and binds them to the scene's
 * LevelController. For one to three stars, a coroutine reveals the stars one after another with
 * sounds and animator triggers; zero stars shows only the failure title.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace MrAsghar2.UI
{
	public class GameOverUIController : UnityEngine.MonoBehaviour
	{
		public Animator anim;
		// ending panel
		[Space(8)]
		public GameObject gameOverPanel;

		[Space(8)]
		public Text gameOverTitleText;

		public string successEndTitle;
		public string failEndTitle;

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
		/// Set before the lookups run, so the tag search and binding happen at most once per
		/// component, even if no LevelController is found.
		/// </summary>
		private bool buttonInited = false;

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
				// Objects tagged MapButton and RetryButton must exist when the panel first opens,
				// or GetComponent is called on null.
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

			// Stars are hidden on every open, so a repeated open starts with none shown.
			starOne.SetActive(false);
			starTwo.SetActive(false);
			starThree.SetActive(false);

			// Zero stars starts no coroutine, so no star sound plays on failure.
			if (starCount != StarCount.Zero)
			{
				gameOverTitleText.text = successEndTitle;
				StartCoroutine(cOpenGameOverPanel(starCount));
			}
			else
				gameOverTitleText.text = failEndTitle;
		}

		/// <summary>
		/// Each further star waits 0.35 seconds, so three stars finish 0.7 seconds after the first.
		/// SetAsLastSibling draws each newer star above the earlier ones, and the sound index rises
		/// 2, 3, 4 with the star.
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
