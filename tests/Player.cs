// What the tests share: a fresh engine stand-in for each test, the example's own scenes, and the
// player's and the engine's part on them.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is global state: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Player {

	protected const float FrameLength = 0.05f;

	protected static readonly string[] Targets = { "target", "hostage_figure", "circle" };

	protected Player () {
		Engine.Reset ();
	}

	/// <summary>
	/// The scene as the example builds it, before the frame that runs its Starts.
	/// </summary>
	protected static void Build (string scene, int weapon = 0) {
		if (weapon > 0) {
			PlayerPrefs.SetInt ("CurrentWeapon", weapon);
		}
		Scenes.Open (scene);
	}

	protected static void Open (string scene, int weapon = 0) {
		Build (scene, weapon);
		Engine.Frame (FrameLength);
	}

	/// <summary>
	/// A level whose targets stay down until a test raises them: the spawner never starts.
	/// </summary>
	protected static void OpenRange () {
		Build ("game_open1", 1);
		Obj ("spawner").SetActive (false);
		Engine.Frame (FrameLength);
	}

	protected static void Wait (float seconds) {
		for (int i = 0; i < System.Math.Round (seconds / FrameLength); i++) {
			Engine.Frame (FrameLength);
		}
	}

	protected static GameObject Obj (string name) {
		return GameObject.Find (name);
	}

	protected static T Get<T> (string name) where T : Component {
		return Obj (name).GetComponent<T> ();
	}

	protected static string Scene {
		get { return SceneManager.GetActiveScene ().name; }
	}

	/// <summary>
	/// The EventTrigger that the pointer on this object reaches: its own or its nearest parent's.
	/// </summary>
	protected static EventTrigger PointerEvents (string name) {
		return Obj (name).GetComponentInParent<EventTrigger> ();
	}

	protected static void Press (string name, string method) {
		Obj (name).SendMessage (method);
	}

	protected static int Heard (string line) {
		return Engine.Lines.Count (written => written == line);
	}

	protected static bool Up (string target) {
		EnemyStay stay = Get<EnemyStay> (target);
		return stay ? stay.isActivated : Get<EnemyCircle> (target).isActivated;
	}

	/// <summary>
	/// Activate, then a second for the target to stand up.
	/// </summary>
	protected static void Raise (string target) {
		Press (target, "Activate");
		Wait (1f);
	}

	protected static void Aim (string name) {
		Transform camera = Obj ("MainCamera").transform;
		camera.rotation = Quaternion.FromToRotation (Vector3.forward, Obj (name).transform.position - camera.position);
	}

	/// <summary>
	/// The main camera's ray at the object, as each shot casts it; returns the points scored.
	/// </summary>
	protected static int Shoot (string name) {
		Aim (name);
		int before = GameManager.currentMoney;
		Get<RayShoot> ("MainCamera").RayShooting ();
		return GameManager.currentMoney - before;
	}
}
