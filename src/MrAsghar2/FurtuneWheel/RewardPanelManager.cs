/*
 * Shows a won reward in either item mode or weapon mode; each mode shows its own image object and
 * hides the other. Both modes then set the count text, activate the panel and fire the animator's
 * Open trigger. Closing, by the confirm button or a direct call, plays a UI sound, hides the
 * panel, and then asks FurtuneWheelAdOffer.instance to try its ad offer, so that object must exist
 * before any close.
 */
using Sky.Audio;
using UnityEngine;
using UnityEngine.UI;

namespace MrAsghar2.FurtuneWheel
{
    public class RewardPanelManager : MonoBehaviour
    {
        public GameObject panelObject;
        public GameObject WeaponImageObj;
        public GameObject itemImageObj;

        [Space(5)]
        public Text countText;

        [Space(5)]
        public Image itemImage;
        public Image weaponImage;

        [Space(5)]
        public Button confirmButton;

        [Space(5)]
        public Animator anim;

        void Start()
        {
            confirmButton.onClick.AddListener(ClosePanel);
        }

        public void OpenPanel_ItemMode(Sprite itemSpr,int itemCount)
        {
            itemImageObj.SetActive(true);
            WeaponImageObj.SetActive(false);

            itemImage.sprite = itemSpr;
            countText.text = itemCount.ToString();

            panelObject.SetActive(true);

            anim.SetTrigger("Open");
        }

        public void OpenPanel_WeaponMode(Sprite itemSpr,int itemCount)
        {
            itemImageObj.SetActive(false);
            WeaponImageObj.SetActive(true);

            weaponImage.sprite = itemSpr;
            countText.text = itemCount.ToString();

            panelObject.SetActive(true);

            anim.SetTrigger("Open");
        }

        public void ClosePanel()
        {
            AudioContext2D.Instance.PlaySFX("FrequentUI", 0, false);
            panelObject.SetActive(false);

            // The offer panel opens here only if it has been allowed and a video was last reported
            // available.
            FurtuneWheelAdOffer.instance.TryShowOffer();
        }
    }
}
