// Plain stand-in for the Unity engine, written for this project: settings, sound, browser, animation
// and camera. Devices are not driven: the speaker and the browser write a line each to Engine.Lines.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Kept in memory for the run; a key never set reads as 0.
	/// </summary>
	public static class PlayerPrefs {

		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key) {
			object value;
			return prefs.TryGetValue (key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt (string key, int value) {
			prefs[key] = value;
		}

		public static float GetFloat (string key) {
			object value;
			return prefs.TryGetValue (key, out value) && value is float ? (float)value : 0f;
		}

		public static void SetFloat (string key, float value) {
			prefs[key] = value;
		}

		public static void Save () {
		}

		public static void DeleteAll () {
			prefs.Clear ();
		}
	}

	/// <summary>
	/// A blank placeholder for a sound file: only its name.
	/// </summary>
	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {

		public bool playOnAwake = true;
		public AudioClip clip;

		public void Play () {
			PlayOneShot (clip);
		}

		public void PlayOneShot (AudioClip clip) {
			Engine.Write ("sound: " + (clip ? clip.name : "(no clip)") + " on " + name);
		}
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public static class Application {

		/// <summary>
		/// Opens no browser.
		/// </summary>
		public static void OpenURL (string url) {
			Engine.Write ("browser: " + url);
		}
	}

	/// <summary>
	/// Its clips are blank placeholders with no length: a played state ends at the next frame.
	/// </summary>
	public class Animator : Behaviour {

		string state;
		int playedInFrame;

		public void Play (string stateName) {
			state = stateName;
			playedInFrame = Engine.frame;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			return new AnimatorStateInfo (playedInFrame == Engine.frame ? state : null);
		}
	}

	public struct AnimatorStateInfo {

		readonly string state;

		internal AnimatorStateInfo (string state) {
			this.state = state;
		}

		public bool IsName (string name) {
			return state == name;
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Coroutine {
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {

		internal readonly Type[] types;

		public RequireComponent (params Type[] types) {
			this.types = types;
		}
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}

	public class SerializeField : Attribute {
	}

	public class HideInInspector : Attribute {
	}

	public class TextArea : Attribute {
		public TextArea (int minLines, int maxLines) {
		}
	}
}
