// The engine's part, shared by the example and the tests: there are no scene files here, so each
// scene's objects are built in code from the project's own components when the stand-in raises
// sceneLoaded. Art is blank placeholders: named clips, and prefab assets for the effects, popups,
// decals, muzzle flash, shell casings and the broken barrel.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// Builds a whole scene out of the project's components when the scene manager raises sceneLoaded:
/// a name starting with main_menu gets the menu, and any other name gets the shooting range. The
/// range's helpers hand out prefab assets held in static fields and the popups dictionary, so Level
/// runs Prefabs before anything reads them. Each scene object built here comes from Make, and
/// because setting a parent keeps world position, children keep the world position they were made
/// at.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Order gives each name its settings in Level: index 0, pm, gets 8 rounds. Menu makes a bare
	/// object of each name.
	/// </summary>
	public static readonly string[] Weapons = { "pm", "pp2000", "ak12", "mp153w" };

	/// <summary>
	/// Rest rotation of the targets: lying on their backs until they are raised.
	/// </summary>
	static readonly Quaternion Down = Quaternion.Euler (90f, 0f, 0f);

	/// <summary>
	/// Prefab assets shared by each Level build; decal also serves as the sign that Prefabs has
	/// already run.
	/// </summary>
	static GameObject decal;
	static GameObject effect;
	static GameObject muzzle;
	static GameObject casing;
	static GameObject broken;
	/// <summary>
	/// Score popups keyed by points: 10, 20, 50, 100, 200, 500 and -500. Dress, Figure and the
	/// barrel look up these keys, so a key missing here throws KeyNotFoundException.
	/// </summary>
	static readonly Dictionary<int, Transform> popups = new Dictionary<int, Transform> ();

	/// <summary>
	/// Loads the scene as the game does and runs the frame at whose end it is built; its Starts run
	/// on the next frame.
	/// </summary>
	public static void Open (string scene) {
		// Removing first leaves exactly one Build subscription however many times Open is called;
		// removing a handler that is not there does nothing.
		SceneManager.sceneLoaded -= Build;
		SceneManager.sceneLoaded += Build;
		SceneManager.LoadScene (scene);
		Engine.Frame (0f);
	}

	static void Build (Scene scene, LoadSceneMode mode) {
		// Only the prefix is checked, so every other scene name, whatever it is, builds the same
		// range.
		if (scene.name.StartsWith ("main_menu")) {
			Menu ();
		} else {
			Level ();
		}
	}

	static void Menu () {
		GameManager manager = Make ("GameManager").AddComponent<GameManager> ();
		Label ("lang_alert", "Выберите язык / Choose a language").gameObject.AddComponent<HideLangAlert> ();
		TextLang title = Label ("title", "Тир / Shooting gallery").gameObject.AddComponent<TextLang> ();
		title.rus = "Тир";
		title.eng = "Shooting gallery";
		Label ("score", "").gameObject.AddComponent<MoneyUI> ();
		Slider volume = Make ("volume").AddComponent<Slider> ();
		// Each later change of the slider's value is passed to the manager made above.
		volume.onValueChanged.AddListener (manager.SetMusicVolume);
		volume.gameObject.AddComponent<SoundVolumeUI> ();
		HintRandom hints = Make ("hints").AddComponent<HintRandom> ();
		hints.hint1 = Label ("hint1", "Rest your gaze on a button to press it", hints.transform).gameObject;
		hints.hint2 = Label ("hint2", "Rest your gaze on a target to shoot it", hints.transform).gameObject;
		hints.hint3 = Label ("hint3", "A hostage hit costs 500 points", hints.transform).gameObject;
		GameObject click = Make ("click_sound");
		click.AddComponent<AudioSource> ().clip = new AudioClip ("click");
		GameObject loadScreen = Label ("load_screen", "Loading...").gameObject;
		GameObject weaponMenu = Make ("weapon_menu");
		GameObject levelMenu = Make ("level_menu");
		foreach (string button in new[] { "pm_btn", "pp2000_btn", "ak12_btn", "mp153_btn", "game_open1", "game_open2", "game_closed1", "back_weapon" }) {
			// The _btn suffix alone picks the parent: pm_btn goes under weapon_menu, back_weapon
			// under level_menu. Every loader gets the same two menus, load screen and click
			// object.
			PointerLoader loader = Make (button, (button.EndsWith ("_btn") ? weaponMenu : levelMenu).transform).AddComponent<PointerLoader> ();
			loader.weaponMenu = weaponMenu;
			loader.levelMenu = levelMenu;
			loader.loadScreen = loadScreen;
			loader.clickSound = click;
		}
		// Hidden after the loaders exist, so their Awakes have already run; the Starts of the
		// loaders under level_menu stay queued until it is active again.
		levelMenu.SetActive (false);
		loadScreen.SetActive (false);
		Make ("WeaponManager").AddComponent<WeaponManager> ();
		// Plain objects with no Shooting, tag or position, made after WeaponManager as in Level.
		foreach (string weapon in Weapons) {
			Make (weapon);
		}
		Make ("links").AddComponent<open_url> ();
		Make ("accordion").AddComponent<Accordion> ();
	}

	static void Level () {
		// Must come first: the camera's decal below and every weapon, target and surface read the
		// prefab fields.
		Prefabs ();
		Make ("GameManager").AddComponent<GameManager> ();
		GameObject camera = Make ("MainCamera");
		// Eye height; the weapons sit 0.2 right of it, 0.2 below and 0.4 ahead.
		camera.transform.position = new Vector3 (0f, 1.6f, 0f);
		camera.AddComponent<Camera> ();
		camera.AddComponent<RayShoot> ().hole = decal;
		Make ("ZoomCamera").AddComponent<Camera> ().enabled = false;
		Make ("view_camera").AddComponent<Camera> ().enabled = false;
		Toggle zoom = Make ("zoom_toggle").AddComponent<Toggle> ();
		GameObject controller = Make ("GameController");
		controller.tag = "GameController";
		PlayerShooter shooter = controller.AddComponent<PlayerShooter> ();
		shooter.zoomToggle = zoom;
		// The toggle's new value is dropped; each change just calls ZoomToggle.
		zoom.onValueChanged.AddListener (on => shooter.ZoomToggle ());
		// Made before the weapons, so its Start hides the three not chosen before their Starts run.
		Make ("WeaponManager").AddComponent<WeaponManager> ();
		// Arguments: ammo, reloadTimer, fireRate, wait_next_shoot and zoom. For example, pm gets 8
		// rounds, a 1.5 s reload and 0.3 s between shots.
		Weapon (Weapons[0], 8, 1.5f, 0.3f, 0.5f, 40);
		Weapon (Weapons[1], 20, 2f, 0.1f, 0.1f, 45);
		Weapon (Weapons[2], 30, 2.5f, 0.1f, 0.1f, 40);
		Weapon (Weapons[3], 6, 3f, 1f, 1f, 30);

		GameObject human = Target ("target", 0f);
		Zone (human, "head", 0f, 1.7f, 0f, 0.25f, 0f);
		Zone (human, "body", 0f, 1.2f, 0f, 0.4f, 0f);
		Zone (human, "hand", 0.35f, 1.2f, 0f, 0.15f, 0f);
		Zone (human, "foot", 0f, 0.1f, 0f, 0.2f, 0f);
		Figure (human);
		human.AddComponent<EnemyActivation> ();

		GameObject hostage = Target ("hostage_figure", 3f);
		Zone (hostage, "hostage", 0f, 1.5f, 0f, 0.5f, 0f);
		Zone (hostage, "bodyall", 0f, 0.7f, 0f, 0.9f, 0f);
		Figure (hostage);

		// Rings as boxes one behind the other; each zone's position lies on its own ring alone.
		GameObject circle = Target ("circle", -3f);
		Zone (circle, "aim_1", 0f, 1.5f, -0.2f, 0.2f, 0f);
		// The box is centred 0.2 below the position, at y 1.5 like aim_1's, and spans 1.2 to 1.8.
		// The position, at 1.7, lies outside aim_1's span of 1.4 to 1.6.
		Zone (circle, "aim_2", 0f, 1.7f, -0.1f, 0.6f, 0.2f);
		Zone (circle, "aim_3", 0f, 1.9f, 0f, 1f, 0.4f);
		EnemyCircle round = circle.AddComponent<EnemyCircle> ();
		Dress (round);
		// Identity is the upright rotation the circle was built in, before Down lays it flat.
		round.yesActive = Quaternion.identity;

		// The targets are laid down only after their zones are parented, so the zones turn with
		// them. The head, at local (0, 1.7, 0), goes to world (0, 0, 11.7) under a 90° turn about
		// x.
		foreach (GameObject target in new[] { human, hostage, circle }) {
			target.transform.rotation = Down;
		}

		Make ("spawner").AddComponent<Spawner> ();

		// Centred half its height up, so its box rests on y 0, the top of the ground box (centre
		// -0.5, height 1).
		GameObject barrel = Box ("barrel", "other", new Vector3 (-1.5f, 0.5f, 5f), new Vector3 (0.6f, 1f, 0.6f));
		barrel.AddComponent<Rigidbody> ();
		DamageObject damage = barrel.AddComponent<DamageObject> ();
		damage.destroy = broken;
		damage.FX = effect;
		damage.fx_10 = popups[10].gameObject;
		// The walls stand at z 12, behind the targets at z 10; plastic stands in front, at z 6.
		var wall = new Vector3 (1.5f, 3f, 0.2f);
		Surface ("concrete", new Vector3 (-8f, 1.5f, 12f), wall);
		Surface ("wood", new Vector3 (-6f, 1.5f, 12f), wall);
		Surface ("metal", new Vector3 (6f, 1.5f, 12f), wall);
		Surface ("gum", new Vector3 (8f, 1.5f, 12f), wall);
		Surface ("plastic", new Vector3 (5f, 1.5f, 6f), wall);
		Surface ("ground", new Vector3 (0f, -0.5f, 10f), new Vector3 (40f, 1f, 40f));

		Label ("score", "").gameObject.AddComponent<MoneyUI> ();
		GameObject loadScreen = Label ("load_screen", "Loading...").gameObject;
		loadScreen.SetActive (false);
		Make ("back_to_menu").AddComponent<BackToMenu> ().loadScreen = loadScreen;
	}

	static void Prefabs () {
		// On a later Level build the prefabs made the first time are reused. Being assets, they
		// survive the scene clear.
		if (decal) {
			return;
		}
		decal = Engine.Prefab ("decal");
		effect = Engine.Prefab ("hit_effect");
		effect.AddComponent<Destroy> ();
		muzzle = Engine.Prefab ("muzzle_flash");
		muzzle.AddComponent<MuzzleShake> ();
		muzzle.AddComponent<Destroy> ();
		casing = Engine.Prefab ("gilza");
		casing.AddComponent<Rigidbody> ();
		casing.AddComponent<Gilza> ();
		broken = Engine.Prefab ("barrel_broken");
		DestoyedItem item = broken.AddComponent<DestoyedItem> ();
		item.sound1 = new AudioClip ("break");
		item.sound2 = new AudioClip ("debris");
		foreach (int points in new[] { 10, 20, 50, 100, 200, 500, -500 }) {
			// Gives +10 up to +500, and -500: only positive points get a plus, because a negative
			// number prints its own sign.
			GameObject popup = Engine.Prefab ((points > 0 ? "+" : "") + points);
			popup.AddComponent<BL_DeadTime> ().deadTime = 1f;
			popups[points] = popup.transform;
		}
	}

	static void Weapon (string name, int ammo, float reloadTimer, float fireRate, float wait, int zoom) {
		GameObject weapon = Make (name);
		weapon.tag = "Gun";
		// Every weapon is placed at the same point near the camera.
		weapon.transform.position = new Vector3 (0.2f, 1.4f, 0.4f);
		weapon.AddComponent<Animator> ();
		Shooting shooting = weapon.AddComponent<Shooting> ();
		shooting.ammo = ammo;
		shooting.reloadTimer = reloadTimer;
		shooting.fireRate = fireRate;
		shooting.wait_next_shoot = wait;
		shooting.zoom = zoom;
		shooting.Fire = new AudioClip (name + "_fire");
		shooting.Reload = new AudioClip ("reload");
		shooting.EmptyAmmo = new AudioClip ("empty");
		shooting.gilzaFall = new AudioClip ("gilza_fall");
		// All weapons share one muzzle prefab and one casing prefab; only the fire clip is per
		// weapon, for example pm_fire.
		shooting.muzzle = muzzle.transform;
		shooting.gilza = casing;
		shooting.gilzaTimer = 0.3f;
		shooting.shakeLevel = 1f;
		// Both spawn points are made at the world origin and keep that world position when
		// parented, so relative to the weapon they sit at (-0.2, -1.4, -0.4).
		shooting.spawn_bullet = Make ("spawn_bullet", weapon.transform);
		shooting.spawn_gilza = Make ("spawn_gilza", weapon.transform);
	}

	static GameObject Target (string name, float x) {
		GameObject target = Make (name);
		target.tag = "aims";
		// Feet at ground level, 10 ahead of the camera; x spaces the targets 3 apart, with the
		// hostage at 3 and the circle at -3.
		target.transform.position = new Vector3 (x, 0f, 10f);
		target.AddComponent<Pointer> ();
		return target;
	}

	/// <summary>
	/// A square hit zone, named and tagged alike, at an offset from the standing target; its box
	/// sits drop below the zone's position.
	/// </summary>
	static void Zone (GameObject target, string tag, float x, float y, float z, float size, float drop) {
		GameObject zone = Box (tag, tag, target.transform.position + new Vector3 (x, y, z), new Vector3 (size, size, 0.1f));
		zone.transform.parent = target.transform;
		// The box is offset in the zone's own y, so after the target is laid down the offset turns
		// with it.
		zone.GetComponent<BoxCollider> ().center = new Vector3 (0f, -drop, 0f);
	}

	static void Figure (GameObject target) {
		EnemyStay enemy = target.AddComponent<EnemyStay> ();
		Dress (enemy);
		enemy.Active = Quaternion.identity;
		// Only the figures get the -500 popup; the circle is dressed without it.
		enemy.fx_minus500 = popups[-500];
	}

	/// <summary>
	/// What EnemyStay and EnemyCircle share: speeds, sounds, the hit effect and the score popups.
	/// </summary>
	static void Dress (dynamic enemy) {
		enemy.durationActivate = 5f;
		enemy.durationDeactivate = 5f;
		enemy.soundDamage = new AudioClip ("target_hit");
		enemy.aimActivate = new AudioClip ("target_up");
		enemy.aimDeactivate = new AudioClip ("target_down");
		enemy.fx = effect.transform;
		enemy.fx_10 = popups[10];
		enemy.fx_20 = popups[20];
		enemy.fx_50 = popups[50];
		enemy.fx_100 = popups[100];
		enemy.fx_200 = popups[200];
		enemy.fx_500 = popups[500];
	}

	static void Surface (string tag, Vector3 position, Vector3 size) {
		StaticObjectSoundFx sound = Box (tag, tag, position, size).AddComponent<StaticObjectSoundFx> ();
		// The clip is named after the tag, for example concrete_hit; the tag is also the object's
		// name.
		sound.sound = new AudioClip (tag + "_hit");
		sound.fx = effect.transform;
	}

	static GameObject Box (string name, string tag, Vector3 position, Vector3 size) {
		GameObject box = Make (name);
		box.tag = tag;
		box.transform.position = position;
		// The size is the full extent, centred on the position: the ground, 40 × 1 × 40 at y -0.5,
		// spans y -1 to 0.
		box.AddComponent<BoxCollider> ().size = size;
		return box;
	}

	static GameObject Make (string name, Transform parent = null) {
		var obj = new GameObject (name);
		// A new object starts at the origin, and setting the parent keeps that world place
		// whatever the parent's own position.
		obj.transform.parent = parent;
		return obj;
	}

	static Text Label (string name, string text, Transform parent = null) {
		Text label = Make (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}
}
