using System.Collections.Generic;
using UnityEngine;

namespace MrAsghar2
{
	/// <summary>
	/// The player's whole-number properties by key, starting from the values saved by earlier runs.
	/// </summary>
	public class PlayerPropertyService
	{
		private Dictionary<string, int> values = new Dictionary<string, int>();

		public int GetIntValue(string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : PlayerPrefs.GetInt(key, defaultValue);
		}

		public void AddIntValue(string key, int amount)
		{
			values[key] = GetIntValue(key) + amount;
		}
	}
}
