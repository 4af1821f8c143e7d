// Plain stand-in for the Unity engine, written for this project: pointer events. There is no event
// system here; the host's pointer calls OnPointerEnter, OnPointerExit and OnPointerClick.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems {

	public class BaseEventData {
	}

	public enum EventTriggerType { PointerEnter, PointerExit, PointerClick }

	public class EventTrigger : MonoBehaviour {

		public class TriggerEvent : UnityEvent<BaseEventData> {
		}

		public class Entry {
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent ();
		}

		public List<Entry> triggers = new List<Entry> ();

		public virtual void OnPointerEnter (BaseEventData eventData) {
			Execute (EventTriggerType.PointerEnter, eventData);
		}

		public virtual void OnPointerExit (BaseEventData eventData) {
			Execute (EventTriggerType.PointerExit, eventData);
		}

		public virtual void OnPointerClick (BaseEventData eventData) {
			Execute (EventTriggerType.PointerClick, eventData);
		}

		void Execute (EventTriggerType id, BaseEventData eventData) {
			foreach (Entry entry in triggers.ToArray ()) {
				if (entry.eventID == id) {
					entry.callback.Invoke (eventData);
				}
			}
		}
	}
}
