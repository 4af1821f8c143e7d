/*
 * Checks firing with the weapon numbered in PlayerPrefs: gaze-driven single and automatic fire,
 * the wait between shots, the automatic fire rate, reload on an empty magazine or on demand, and
 * the sniper zoom. Ammunition is read from the static Shooting.CurrAmmoCount, sounds from Engine
 * lines, and effects from which clones exist after a given number of 0.05 s frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ShootingTests : Player {

	[Fact]
	public void GazeOnATargetFiresASingleShotWeaponOnce () {
		Open ("game_open1", 1);
		PointerEvents ("target").OnPointerEnter (new BaseEventData ());
		// After 0.25 s (5 frames) of gaze nothing has fired; by 0.35 s one round is gone, and a
		// further second of gaze fires nothing more with a single-shot weapon.
		Wait (0.25f);
		Assert.Equal (8, Shooting.CurrAmmoCount);
		Wait (0.1f);
		Assert.Equal (7, Shooting.CurrAmmoCount);
		Wait (1f);
		Assert.Equal (7, Shooting.CurrAmmoCount);
	}

	[Fact]
	public void GazeKeepsAnAutomaticWeaponFiringUntilItLeaves () {
		Open ("game_open1", 2);
		EventTrigger target = PointerEvents ("target");
		target.OnPointerEnter (new BaseEventData ());
		Wait (0.6f);
		int left = Shooting.CurrAmmoCount;
		// After 12 frames between 2 and 6 rounds of a full 20 are gone; the exit must then freeze
		// the count.
		Assert.InRange (left, 14, 18);
		target.OnPointerExit (new BaseEventData ());
		Wait (0.5f);
		Assert.Equal (left, Shooting.CurrAmmoCount);
	}

	[Fact]
	public void AnUnknownWeaponIsNotShownAndGazeFiresNothing () {
		Open ("game_open1", 7);
		// Weapon 7 shows no gun, so no object tagged Gun is live and no fire sound is logged.
		Assert.Null (GameObject.FindGameObjectWithTag ("Gun"));
		PointerEvents ("target").OnPointerEnter (new BaseEventData ());
		Wait (0.5f);
		Assert.DoesNotContain (Engine.Lines, line => line.Contains ("_fire on"));
	}

	[Fact]
	public void OneShootFiresOnceTheWaitBetweenShotsHasPassed () {
		Open ("game_open1", 1);
		// The first press only starts the countdown.
		Press ("GameController", "One_Shoot");
		Assert.Equal (8, Shooting.CurrAmmoCount);
		Wait (FrameLength);
		Press ("GameController", "One_Shoot");
		Assert.Equal (7, Shooting.CurrAmmoCount);
		Assert.Equal (1, Heard ("sound: pm_fire on pm"));
		Assert.NotNull (Obj ("muzzle_flash(Clone)"));
		// Five frames after the shot the next press is refused and no gilza(Clone) exists yet;
		// seven frames later it has appeared with its sound, and a press fires again.
		Wait (0.25f);
		Assert.Null (Obj ("gilza(Clone)"));
		Press ("GameController", "One_Shoot");
		Assert.Equal (7, Shooting.CurrAmmoCount);
		Wait (0.35f);
		Assert.NotNull (Obj ("gilza(Clone)"));
		Assert.Equal (1, Heard ("sound: gilza_fall on pm"));
		Press ("GameController", "One_Shoot");
		Assert.Equal (6, Shooting.CurrAmmoCount);
	}

	[Fact]
	public void AutoShootFiresAtTheFireRateUntilStopped () {
		Open ("game_open1", 3);
		Press ("GameController", "Auto_Shoot");
		Wait (0.5f);
		// Ten frames at the fire rate spend 4 to 6 of 30 rounds; each shot logs one fire sound, so
		// the sounds heard equal the rounds spent.
		Assert.InRange (30 - Shooting.CurrAmmoCount, 4, 6);
		Press ("GameController", "Auto_Shoot_Stop");
		int left = Shooting.CurrAmmoCount;
		Wait (0.5f);
		Assert.Equal (left, Shooting.CurrAmmoCount);
		Assert.Equal (30 - left, Heard ("sound: ak12_fire on ak12"));
	}

	[Fact]
	public void TheLastRoundReloadsAndNoShotGoesOutUntilTheReloadTimeHasPassed () {
		Open ("game_open1", 1);
		Shooting pm = Get<Shooting> ("pm");
		// Eight shots with no frame between them: the count ends back at 8 with one empty and one
		// reload sound, so spending the last round starts the reload.
		for (int shot = 0; shot < 8; shot++) {
			pm.Single_Shoot ();
		}
		Assert.Equal (8, Shooting.CurrAmmoCount);
		Assert.Equal (1, Heard ("sound: empty on pm"));
		Assert.Equal (1, Heard ("sound: reload on pm"));
		// After 1.4 s (28 frames) a shot is still refused; 0.2 s later (32 frames in all) one goes
		// out.
		Wait (1.4f);
		pm.Single_Shoot ();
		Assert.Equal (8, Shooting.CurrAmmoCount);
		Wait (0.2f);
		pm.Single_Shoot ();
		Assert.Equal (7, Shooting.CurrAmmoCount);
	}

	[Fact]
	public void ReloadOnDemandCancelsZoomButIsDroppedWhileTheShotStillPlays () {
		Open ("game_open1", 1);
		Toggle zoom = Get<Toggle> ("zoom_toggle");
		zoom.isOn = true;
		Shooting pm = Get<Shooting> ("pm");
		pm.Single_Shoot ();
		// This Reload comes in the same frame as the shot and is dropped; one frame later it fills
		// the magazine and turns off both the zoom flag and the toggle.
		Press ("GameController", "Reload");
		Assert.Equal (7, Shooting.CurrAmmoCount);
		Wait (FrameLength);
		Press ("GameController", "Reload");
		Assert.Equal (8, Shooting.CurrAmmoCount);
		Assert.False (pm.zoom_on);
		Assert.False (zoom.isOn);
	}

	[Fact]
	public void ZoomNarrowsTheViewAndSwitchesToTheZoomAndViewCamerasUntilItIsOff () {
		// Build without a frame lets is_sniper be set before the Starts run.
		Build ("game_open1", 4);
		Get<Shooting> ("mp153w").is_sniper = true;
		Engine.Frame (FrameLength);
		Camera main = Get<Camera> ("MainCamera");
		Get<Toggle> ("zoom_toggle").isOn = true;
		Wait (0.5f);
		// Ten frames after zoom is turned on the field of view has come down to 30; once zoom is
		// off it returns to 60, and each range allows a little float slack.
		Assert.InRange (main.fieldOfView, 30f, 30.1f);
		Assert.Equal (new[] { false, true, true }, new[] { "MainCamera", "ZoomCamera", "view_camera" }.Select (camera => Get<Camera> (camera).enabled));
		Press ("GameController", "Zoom_OFF");
		Wait (0.5f);
		Assert.InRange (main.fieldOfView, 59.9f, 60f);
		Assert.Equal (new[] { true, false, false }, new[] { "MainCamera", "ZoomCamera", "view_camera" }.Select (camera => Get<Camera> (camera).enabled));
	}
}
