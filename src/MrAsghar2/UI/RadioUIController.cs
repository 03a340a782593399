/*
 * Drives a radio mission panel. The open and close buttons toggle the panel and play a UI sound,
 * and setters write caller-supplied strings into the description, reward and required-resource
 * texts without formatting them. ActiveOpenButton enables or disables the open button and dims its
 * icon.
 */
using Sky.Audio;
using UnityEngine;
using UnityEngine.UI;

namespace MrAsghar2.UI
{
    public class RadioUIController : MonoBehaviour
    {
        public GameObject radioPanel;

        [Space(5)]
        public Button openButton;
        public Button closeButton, startMissionButton;
        public Image openButtonIconImage;

        [Space(5)]
        public Text descriptionText;

        [Space(5)]
        public Text coinRewardText;
        public Text fuelRewardText, chancePackText;

        [Space(5)]
        public Text requirFuelText;
        public Text requirEnergyText;

        void Start()
        {
            // OpenPanel and ClosePanel are private, so these button listeners are their only route
            // from outside.
            openButton.onClick.AddListener(OpenPanel);
            closeButton.onClick.AddListener(ClosePanel);
        }

        void OpenPanel()
        {
            AudioContext2D.Instance.PlaySFX("FrequentUI", 0, false);
            radioPanel.SetActive(true);
        }

        void ClosePanel()
        {
            AudioContext2D.Instance.PlaySFX("FrequentUI", 0, false);
            radioPanel.SetActive(false);
        }

        public void ActiveOpenButton(bool active)
        {
            openButton.interactable = active;
            if (!active)
            {
                // The white tint keeps the sprite's own colours. Only alpha changes: 0.5 when
                // disabled and 1 when enabled.
                openButtonIconImage.color = new Color(1f, 1f, 1f, 0.5f);
            }
            else
            {
                openButtonIconImage.color = new Color(1f, 1f, 1f, 1f);
            }
        }

        public void SetRewards(string coin, string fuel, string chancePack)
        {
            coinRewardText.text = coin;
            fuelRewardText.text = fuel;
            chancePackText.text = chancePack;
        }

        /// <summary>
        /// The parameter order is energy then fuel, so callers must pass energy first.
        /// </summary>
        public void SetRequirResources(string energy, string fuel)
        {
            requirEnergyText.text = energy;
            requirFuelText.text = fuel;
        }

        public void SetDescriptionText(string desc)
        {
            descriptionText.text = desc;
        }
    }
}
