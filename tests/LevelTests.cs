/*
 * Checks level-scene behaviour through the Player helpers: buttons that reload the level or return
 * to a menu, the gaze-timed back-to-menu control, the timed lifetimes of a shot's spawned effects,
 * and the spawn activator's trigger. Each test opens a scene, drives it with messages or pointer
 * events, steps whole 0.05 s frames with Wait, then reads back the active scene, the score and
 * which objects still exist.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class LevelTests : Player {

	[Theory]
	[InlineData ("Restart", "game_open1")]
	[InlineData ("GoToMenu", "main_menu")]
	public void RestartAndGoToMenuSaveTheScoreThatTheNextSceneReadsBack (string button, string scene) {
		Open ("game_open1", 1);
		GameManager.currentMoney = 300;
		Press ("GameManager", button);
		// Zeroing the score after the press but before the loading frame means the 300 read back
		// can only come from what the button saved and the next scene read.
		GameManager.currentMoney = 0;
		Wait (FrameLength);
		Assert.Equal (scene, Scene);
		Assert.Equal (300, GameManager.currentMoney);
	}

	[Fact]
	public void PlayerShooterRestartsTheLevelAndGoesToTheMenu () {
		Open ("game_open2", 1);
		GameObject controller = Obj ("GameController");
		Press ("GameController", "RestartLevel");
		Wait (FrameLength);
		Assert.Equal ("game_open2", Scene);
		// The old scene's objects are cleared on load, so the reference taken earlier now converts
		// to false.
		Assert.False (controller);
		Press ("GameController", "GoToMenu");
		Wait (FrameLength);
		Assert.Equal ("main_menu", Scene);
	}

	[Fact]
	public void BackToMenuAfterASecondOfGazeOrAClickShowsTheLoadScreenAndLoadsTheVrMenu () {
		Open ("game_open1", 1);
		PointerEvents ("back_to_menu").OnPointerEnter (new BaseEventData ());
		// 0.9 s is 18 frames, short of the one-second dwell; the next 0.15 s (3 frames) crosses
		// it.
		Wait (0.9f);
		Assert.Equal ("game_open1", Scene);
		Wait (0.15f);
		Assert.Equal ("main_menu_VR", Scene);
		Open ("game_open1");
		PointerEvents ("back_to_menu").OnPointerClick (new BaseEventData ());
		// The load screen exists at once after the click, before any frame runs.
		Assert.NotNull (Obj ("load_screen"));
		Wait (FrameLength);
		Assert.Equal ("main_menu_VR", Scene);
	}

	[Fact]
	public void AShotsEffectsRunTheirCourse () {
		OpenRange ();
		Raise ("target");
		Aim ("head");
		Get<Shooting> ("pm").Single_Shoot ();
		Wait (FrameLength);
		Assert.NotNull (Obj ("+200(Clone)"));
		Quaternion tilt = Obj ("muzzle_flash(Clone)").transform.rotation;
		// Turns the flash's rotation back into degrees about the x axis; it must fall within -5 to
		// 4, with a little rounding slack.
		Assert.InRange (2 * System.Math.Atan2 (tilt.x, tilt.w) * 180 / System.Math.PI, -5.001, 4.001);
		Wait (0.35f);
		GameObject casing = Obj ("gilza(Clone)");
		float x = casing.transform.position.x;
		Wait (0.1f);
		Assert.True (casing.transform.position.x < x);
		Wait (0.6f);
		Assert.Null (Obj ("+200(Clone)"));
		Assert.NotNull (Obj ("hit_effect(Clone)"));
		Wait (1f);
		Assert.Null (Obj ("hit_effect(Clone)"));
		Assert.Null (Obj ("muzzle_flash(Clone)"));
		Assert.True (casing);
		Wait (0.4f);
		Assert.False (casing);
	}

	[Fact]
	public void SpawnActivatorsTriggerClearsItselfAfterTheActiveTime () {
		SpawnActivator activator = new GameObject ("activator").AddComponent<SpawnActivator> ();
		// One frame first, so the component's Start has run before Deactivate.
		Engine.Frame (FrameLength);
		activator.Deactivate ();
		Assert.True (activator.trigger);
		Wait (9.9f);
		Assert.True (activator.trigger);
		Wait (0.2f);
		Assert.False (activator.trigger);
	}
}
