/*
 * Updates the chip counter UI from the player's stored "pChip" integer, which defaults to 0, and
 * shows an optional production timer string. The inherited context is cast to MrAsgharContext in
 * Awake, so RefreshChipCount relies on Awake having run and on the context being of that type.
 */
using UnityEngine;
using OpenFramework;
using UnityEngine.UI;
using MrAsghar2.WeaponSystem;

namespace MrAsghar2.UI
{
    public class ChipUIManager : MonoService
    {
        public Text currentChipCountText;
        public Text chipProduceTimerText;

        [Space(5)]
        public Image chipBarImage;
        public Sprite activeChipBarSpr, unactiveChipBarSpr;

        [Space(5)]
        public GameObject backLightObject;
        private MrAsgharContext asgharContext;

        void Awake()
        {
            asgharContext = (MrAsgharContext)context;
        }

        public void RefreshChipCount()
        {
            int count = asgharContext.playerPropertyService.GetIntValue("pChip",0);
            // Zero and negative counts both hide the back light and use the inactive sprite. The
            // number is still shown as it is, so -1 displays "-1".
            if(count <= 0)
            {
                backLightObject.SetActive(false);
                chipBarImage.sprite = unactiveChipBarSpr;
            }
            else
            {
                backLightObject.SetActive(true);
                chipBarImage.sprite = activeChipBarSpr;
            }
            currentChipCountText.text = count.ToString();
        }

        public void SetChipProduceTimer(string time)
        {
            // Only the timer text is null-checked; the other fields are used directly.
            if (chipProduceTimerText != null)
            {
                chipProduceTimerText.text = time;
            }
        }
    }
}
