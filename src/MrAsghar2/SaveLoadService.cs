using UnityEngine;

namespace MrAsghar2
{
	/// <summary>
	/// Keeps property values for the next start of the game.
	/// </summary>
	public class SaveLoadService
	{
		public void SaveProperty(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}
	}
}
