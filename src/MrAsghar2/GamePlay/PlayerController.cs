using UnityEngine;

namespace MrAsghar2.GamePlay
{
	/// <summary>
	/// Holds whether the action button is held; the last instance to wake is the static one.
	/// </summary>
	public class PlayerController : MonoBehaviour
	{
		public static PlayerController instance;

		public bool actionButtonHeld { get; private set; }

		private void Awake()
		{
			instance = this;
		}

		public void OnActionButtonDown()
		{
			actionButtonHeld = true;
		}

		public void OnActionButtonUp()
		{
			actionButtonHeld = false;
		}
	}
}
