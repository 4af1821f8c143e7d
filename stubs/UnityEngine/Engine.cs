// Plain stand-in for the Unity engine, written for this project: what the engine does by itself and
// Unity shows no script for. Only the host (the example, the tests) calls Engine: it runs frames,
// makes prefab assets and starts afresh; the speaker, the browser and error messages write lines here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public static class Engine {

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public double resumeAt;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly Dictionary<Object, double> doomed = new Dictionary<Object, double> ();
		internal static readonly System.Random random = new System.Random ();
		internal static double time;
		internal static float deltaTime;
		internal static int frame;

		/// <summary>
		/// Every line written by the speaker, the browser and error messages, in order.
		/// </summary>
		public static readonly List<string> Lines = new List<string> ();

		internal static void Write (string line) {
			Lines.Add (line);
			Console.WriteLine (line);
		}

		/// <summary>
		/// The active scene's objects that are active in the hierarchy, in the order they were made.
		/// </summary>
		public static IEnumerable<GameObject> Live () {
			return objects.Where (obj => obj.activeInHierarchy).ToArray ();
		}

		/// <summary>
		/// A GameObject outside any scene: it never wakes or updates, is never found, survives scene
		/// loads and serves as Instantiate's source.
		/// </summary>
		public static GameObject Prefab (string name) {
			var asset = new GameObject (name);
			asset.isAsset = true;
			return asset;
		}

		/// <summary>
		/// No objects, no PlayerPrefs, no scene, time 0.
		/// </summary>
		public static void Reset () {
			objects.Clear ();
			pending.Clear ();
			routines.Clear ();
			doomed.Clear ();
			Lines.Clear ();
			PlayerPrefs.DeleteAll ();
			SceneManager.Reset ();
			AudioListener.volume = 1f;
			time = 0;
			deltaTime = 0f;
			frame = 0;
		}

		/// <summary>
		/// One frame of the given length: pending Starts, Updates, coroutines, rigidbodies, due
		/// Destroys, then a scene load asked for.
		/// </summary>
		public static void Frame (float seconds) {
			frame++;
			deltaTime = seconds;
			time += seconds;
			for (int i = 0; i < pending.Count; i++) {
				MonoBehaviour script = pending[i];
				if (script.destroyed) {
					pending.RemoveAt (i--);
				} else if (script.enabled && script.gameObject.activeInHierarchy) {
					pending.RemoveAt (i--);
					script.started = true;
					Call (script, "Start");
				}
			}
			foreach (MonoBehaviour script in Live ().SelectMany (obj => obj.components.OfType<MonoBehaviour> ()).ToArray ()) {
				if (script.started && script.enabled && !script.destroyed && script.gameObject.activeInHierarchy) {
					Call (script, "Update");
				}
			}
			foreach (Routine routine in routines.ToArray ()) {
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy) {
					routines.Remove (routine);
				} else if (frame > routine.frame && time >= routine.resumeAt) {
					Step (routine);
				}
			}
			foreach (Rigidbody body in Live ().SelectMany (obj => obj.components.OfType<Rigidbody> ())) {
				body.transform.position = body.transform.position + body.velocity * seconds;
			}
			foreach (KeyValuePair<Object, double> due in doomed.ToArray ()) {
				if (due.Value <= time) {
					doomed.Remove (due.Key);
					due.Key.Kill ();
				}
			}
			SceneManager.LoadPending ();
		}

		internal static void ClearScene () {
			foreach (GameObject obj in objects.Where (obj => !obj.IsAsset).ToArray ()) {
				obj.Kill ();
			}
		}

		internal static void ScheduleDestroy (Object obj, float delay) {
			if (!obj) {
				return;
			}
			double due = time + delay;
			double earlier;
			if (!doomed.TryGetValue (obj, out earlier) || due < earlier) {
				doomed[obj] = due;
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator steps) {
			var routine = new Routine { owner = owner, steps = steps };
			routines.Add (routine);
			Step (routine);
			return new Coroutine ();
		}

		/// <summary>
		/// Runs a coroutine to its next yield: WaitForSeconds resumes it once that time has passed,
		/// anything else on the next frame.
		/// </summary>
		static void Step (Routine routine) {
			try {
				if (routine.steps.MoveNext ()) {
					var wait = routine.steps.Current as WaitForSeconds;
					routine.frame = frame;
					routine.resumeAt = time + (wait != null ? wait.seconds : 0f);
					return;
				}
			} catch (Exception e) {
				Error (routine.owner, "coroutine", e);
			}
			routines.Remove (routine);
		}

		/// <summary>
		/// An engine call into a script (Awake, Start, Update): an exception is printed as one error
		/// line and the frame goes on.
		/// </summary>
		internal static void Call (MonoBehaviour script, string methodName) {
			try {
				Invoke (script, methodName);
			} catch (Exception e) {
				Error (script, methodName, e);
			}
		}

		static void Error (MonoBehaviour script, string where, Exception e) {
			Write ("error: " + script.GetType ().Name + "." + where + " on " + script.name + ": " + e.GetType ().Name + ": " + e.Message);
		}

		/// <summary>
		/// Calls the script's parameterless method of that name, whatever its access; false when it
		/// has none.
		/// </summary>
		internal static bool Invoke (MonoBehaviour script, string methodName) {
			for (Type type = script.GetType (); type != typeof(MonoBehaviour); type = type.BaseType) {
				MethodInfo method = type.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null) {
					try {
						method.Invoke (script, null);
					} catch (TargetInvocationException e) {
						ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
					}
					return true;
				}
			}
			return false;
		}
	}
}
