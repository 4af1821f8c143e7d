// The example: plays the Unity engine's part for the game's scripts, so the game can be played from
// a terminal. Scenes builds each scene; this loop runs the frames and passes the player's gaze,
// clicks, button presses and UI values on. One command a line on standard input; end of input ends
// the run.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program {

	const float FrameLength = 0.05f;

	/// <summary>
	/// What the pointer is on: the EventTrigger of the object looked at or of its nearest parent.
	/// </summary>
	static EventTrigger gazed;
	static bool loaded;

	static void Main () {
		Scenes.Open ("main_menu");
		SceneManager.sceneLoaded += (scene, mode) => loaded = true;
		Step ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0) {
				Console.WriteLine ("> " + string.Join (" ", words));
				Run (words);
			}
		}
	}

	static void Run (string[] words) {
		float seconds;
		int length = words[0] == "look" || words[0] == "click" ? 2 : words[0] == "press" || words[0] == "set" ? 3 : 0;
		if (words[0] == "show" && words.Length == 1) {
			Show ();
		} else if (words[0] == "wait" && words.Length == 2 && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			for (int i = 0; i < Math.Round (seconds / FrameLength); i++) {
				Step ();
			}
		} else if (words.Length == length) {
			GameObject target = GameObject.Find (words[1]);
			if (!target) {
				Console.WriteLine ("no active object named " + words[1]);
				return;
			}
			try {
				Act (words, target);
			} catch (Exception e) {
				// As in Unity, a script's exception in a button or pointer call is logged and the game goes on.
				Console.WriteLine ("error: " + e.GetType ().Name + ": " + e.Message);
			}
			Step ();
		} else {
			Console.WriteLine ("unknown command: " + string.Join (" ", words));
		}
	}

	/// <summary>
	/// One frame; a scene loaded at its end gets one more, so that its Starts have run before the
	/// player sees it, as in Unity.
	/// </summary>
	static void Step () {
		loaded = false;
		Engine.Frame (FrameLength);
		if (loaded) {
			Step ();
		}
	}

	static void Act (string[] words, GameObject target) {
		EventTrigger trigger = target.GetComponentInParent<EventTrigger> ();
		if (words[0] == "look") {
			GameObject camera = GameObject.Find ("MainCamera");
			if (camera) {
				camera.transform.rotation = Quaternion.FromToRotation (Vector3.forward, target.transform.position - camera.transform.position);
			}
			if (gazed) {
				gazed.OnPointerExit (new BaseEventData ());
			}
			gazed = trigger;
			if (gazed) {
				gazed.OnPointerEnter (new BaseEventData ());
			}
		} else if (words[0] == "click") {
			if (trigger) {
				trigger.OnPointerClick (new BaseEventData ());
			} else {
				Console.WriteLine (words[1] + " takes no pointer clicks");
			}
		} else if (words[0] == "press") {
			target.SendMessage (words[2]);
		} else {
			Set (target, words[2]);
		}
	}

	static void Set (GameObject target, string value) {
		Slider slider = target.GetComponent<Slider> ();
		Toggle toggle = target.GetComponent<Toggle> ();
		float number;
		if (slider && float.TryParse (value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
			slider.value = number;
		} else if (toggle && (value == "on" || value == "off")) {
			toggle.isOn = value == "on";
		} else {
			Console.WriteLine ("cannot set " + target.name + " to " + value);
		}
	}

	/// <summary>
	/// The active scene, then each active object with its text, slider value or toggle state.
	/// </summary>
	static void Show () {
		Console.WriteLine ("scene: " + SceneManager.GetActiveScene ().name);
		foreach (GameObject obj in Engine.Live ()) {
			Text text = obj.GetComponent<Text> ();
			Slider slider = obj.GetComponent<Slider> ();
			Toggle toggle = obj.GetComponent<Toggle> ();
			string value = text ? text.text : slider ? slider.value.ToString (CultureInfo.InvariantCulture) : toggle ? (toggle.isOn ? "on" : "off") : null;
			Console.WriteLine ("  " + obj.name + (value != null ? ": " + value : ""));
		}
	}
}
