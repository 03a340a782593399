using System;
using UnityEngine;

namespace KeylidTalayi
{
	/// <summary>
	/// The time-based reward: raises OnReward with the whole days passed since the reward time kept
	/// in PlayerPrefs.
	/// </summary>
	public static class Keylid
	{
		public const string rewardTimeKey = "keylidRewardTime";

		public static event Action<int> OnReward;

		/// <summary>
		/// The first call stores the current time and gives nothing; later the stored time moves on
		/// by the days rewarded, so the part of a day left over still counts next time.
		/// </summary>
		public static void GiveRewardConsideringTime()
		{
			DateTime now = DateTime.UtcNow;
			string saved = PlayerPrefs.GetString(rewardTimeKey);
			if (saved == "")
			{
				PlayerPrefs.SetString(rewardTimeKey, now.Ticks.ToString());
				return;
			}

			DateTime rewardTime = new DateTime(long.Parse(saved), DateTimeKind.Utc);
			int days = (int)(now - rewardTime).TotalDays;
			if (days >= 1)
			{
				PlayerPrefs.SetString(rewardTimeKey, rewardTime.AddDays(days).Ticks.ToString());
				if (OnReward != null)
				{
					OnReward(days);
				}
			}
		}
	}
}
