/*
 * Swaps the first two entries of this object's EventTrigger for a PointerDown and a PointerUp
 * entry that forward to PlayerController.instance's action-button handlers.
 */
using UnityEngine;
using MrAsghar2.GamePlay;

public class ActionButtonsSyncer : MonoBehaviour
{
	private void Awake()
	{
		var eventTrigger = transform.GetComponent<UnityEngine.EventSystems.EventTrigger>();
		// The trigger must already hold at least two entries, or RemoveRange throws; any entries
		// after the second are kept.
		eventTrigger.triggers.RemoveRange(0, 2);
		var entryDown = new UnityEngine.EventSystems.EventTrigger.Entry();
		var entryUp = new UnityEngine.EventSystems.EventTrigger.Entry();

		entryDown.eventID = UnityEngine.EventSystems.EventTriggerType.PointerDown;
		entryDown.callback.AddListener((data) => { PlayerController.instance.OnActionButtonDown(); });
		eventTrigger.triggers.Add(entryDown);

		entryUp.eventID = UnityEngine.EventSystems.EventTriggerType.PointerUp;
		entryUp.callback.AddListener((data) => { PlayerController.instance.OnActionButtonUp(); });
		eventTrigger.triggers.Add(entryUp);
	}
}
