using UnityEngine.UI;

namespace MrAsghar2.UI
{
	/// <summary>
	/// The chance pack menu; shows how many chance packs the player holds.
	/// </summary>
	public class ChancyPackMenuController : OpenFramework.MonoService
	{
		public Text chancePackCountText;

		public void RefreshChancePackRelateds()
		{
			chancePackCountText.text = ((MrAsgharContext)context).playerPropertyService.GetIntValue("chancePack").ToString();
		}
	}
}
