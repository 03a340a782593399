using UnityEngine;

namespace MrAsghar2.UI
{
	/// <summary>
	/// The main menu's UI parts, reachable through the static instance set in Awake.
	/// </summary>
	public class MainMenuUIContext : MonoBehaviour
	{
		public static MainMenuUIContext instance;
		public MainMenuHUDManager mainMenuHUDManager;

		private void Awake()
		{
			instance = this;
		}
	}
}
