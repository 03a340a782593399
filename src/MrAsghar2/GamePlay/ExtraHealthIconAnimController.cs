/*
 * Plays the Idle animator trigger each time the icon is enabled and Destroy on request, and can
 * deactivate its own object; the last instance to wake is kept in the static field.
 */
using UnityEngine;

namespace MrAsghar2.GamePlay
{
	public class ExtraHealthIconAnimController : UnityEngine.MonoBehaviour
	{
		public static ExtraHealthIconAnimController instance;
		public Animator anim;

		private const string _Idle = "Idle";
		private const string _Destroy = "Destroy";

		private void Awake()
		{
			instance = this;
		}

		public void DestoryHealth()
		{
			anim.SetTrigger(_Destroy);
		}

		private void OnEnable()
		{
			anim.SetTrigger(_Idle);
		}
		public void DisableMe()
		{
			this.gameObject.SetActive(false);
		}
	}
}
