// Plain stand-in for the Unity engine, written for this project: UI components as values, drawn by
// nothing; the example's show command prints them.
using UnityEngine.Events;

namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text = "";
	}

	/// <summary>
	/// From 0 to 1; onValueChanged is raised when the value changes.
	/// </summary>
	public class Slider : MonoBehaviour {

		float current;
		public UnityEvent<float> onValueChanged = new UnityEvent<float> ();

		public float value {
			get { return current; }
			set {
				value = Mathf.Clamp01 (value);
				if (value != current) {
					current = value;
					onValueChanged.Invoke (value);
				}
			}
		}
	}

	public class Toggle : MonoBehaviour {

		bool on;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool> ();

		public bool isOn {
			get { return on; }
			set {
				if (value != on) {
					on = value;
					onValueChanged.Invoke (value);
				}
			}
		}
	}

	public class VerticalLayoutGroup : MonoBehaviour {
	}

	public class ContentSizeFitter : MonoBehaviour {
	}

	public class ToggleGroup : MonoBehaviour {
	}
}
