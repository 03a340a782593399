using UnityEngine.UI;

namespace MrAsghar2.UI
{
	/// <summary>
	/// The main menu's head-up display of the player's coins.
	/// </summary>
	public class MainMenuHUDManager : OpenFramework.MonoService
	{
		public Text coinCountText;

		public void RefreshCoinCount()
		{
			coinCountText.text = ((MrAsgharContext)context).playerPropertyService.GetIntValue("coin").ToString();
		}
	}
}
