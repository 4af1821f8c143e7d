/*
 * Checks scoring and target life: points per hit zone, the hostage penalty, surface hits, how long
 * a raised target stands, the spawner's timing and the breakable barrel. Most tests open the range
 * with the spawner off and raise targets themselves; Shoot aims the main camera at a named object
 * and returns the change in GameManager.currentMoney.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TargetTests : Player {

	[Fact]
	public void EachZonePaysItsPointsAndADownedTargetPaysNothing () {
		OpenRange ();
		Raise ("target");
		// Hand then foot downs the target, and a later head shot on it pays nothing.
		Assert.Equal (50, Shoot ("hand"));
		Assert.Equal (100, Shoot ("foot"));
		Assert.False (Up ("target"));
		Assert.Equal (0, Shoot ("head"));
		Wait (FrameLength);
		Raise ("target");
		// After a fresh raise, body then head downs it too.
		Assert.Equal (100, Shoot ("body"));
		Assert.Equal (200, Shoot ("head"));
		Assert.False (Up ("target"));
		Raise ("hostage_figure");
		// The hostage costs 500 and the second hit pays nothing, yet both hits play the hit sound.
		Assert.Equal (-500, Shoot ("hostage"));
		Assert.Equal (0, Shoot ("bodyall"));
		Assert.Equal (2, Heard ("sound: target_hit on hostage_figure"));
		Raise ("circle");
		Assert.Equal (50, Shoot ("aim_3"));
		Raise ("circle");
		Assert.Equal (100, Shoot ("aim_2"));
		Raise ("circle");
		Assert.Equal (200, Shoot ("aim_1"));
	}

	[Fact]
	public void ASurfaceHitPlaysItsOwnSoundAndLeavesItsEffectAndADecalOnIt () {
		OpenRange ();
		foreach (string surface in new[] { "concrete", "wood", "metal", "ground", "gum", "plastic" }) {
			// The count is taken before each shot because earlier effects may still be live; each
			// surface adds exactly one hit_effect(Clone) and a decal(Clone) parented to that
			// surface.
			int effects = Engine.Live ().Count (obj => obj.name == "hit_effect(Clone)");
			Assert.Equal (0, Shoot (surface));
			Assert.Equal (1, Heard ("sound: " + surface + "_hit on " + surface));
			Assert.Equal (effects + 1, Engine.Live ().Count (obj => obj.name == "hit_effect(Clone)"));
			Assert.Contains (Engine.Live (), obj => obj.name == "decal(Clone)" && obj.transform.parent == Obj (surface).transform);
		}
	}

	[Fact]
	public void ATargetRisesWhenActivatedAndDropsAfterItsActiveTime () {
		OpenRange ();
		Press ("circle", "Activate");
		Assert.True (Up ("circle"));
		Assert.Equal (1, Heard ("sound: target_up on circle"));
		Wait (9.9f);
		Assert.True (Up ("circle"));
		// Near the end of its time the circle still stands upright: its rotation's w is close to
		// 1.
		Assert.InRange (Obj ("circle").transform.rotation.w, 0.999f, 1f);
		Wait (0.2f);
		Assert.False (Up ("circle"));
		Assert.Equal (1, Heard ("sound: target_down on circle"));
	}

	[Fact]
	public void AKilledTargetStandsItsWholeActiveTimeOnItsNextRise () {
		OpenRange ();
		// Killed 8 s into a raise, a target raised again must still stand 2 s later, without a
		// down sound, so the first raise's countdown does not carry over.
		foreach (var (target, zone) in new[] { ("target", "head"), ("circle", "aim_1") }) {
			Raise (target);
			Wait (8f);
			Assert.Equal (200, Shoot (zone));
			Raise (target);
			Wait (2f);
			Assert.True (Up (target));
			Assert.Equal (0, Heard ("sound: target_down on " + target));
		}
	}

	[Fact]
	public void EnemyActivationRaisesADownedTargetAgainAtFullHealth () {
		OpenRange ();
		// With EnemyActivation on, the target comes up on its own within about 1 to 5 seconds.
		Assert.InRange (SecondsUntilUp ("target"), 0.95f, 5.1f);
		Wait (1f);
		Assert.Equal (200, Shoot ("head"));
		Assert.InRange (SecondsUntilUp ("target"), 0.05f, 5.1f);
		Wait (1f);
		// Full health: body then foot leaves it standing.
		Assert.Equal (100, Shoot ("body"));
		Assert.Equal (100, Shoot ("foot"));
		Assert.True (Up ("target"));
	}

	/// <summary>
	/// Steps frames until the target stands or 6 s have passed and returns the seconds waited, so a
	/// result near 6 means it never rose.
	/// </summary>
	static float SecondsUntilUp (string target) {
		float waited = 0f;
		while (!Up (target) && waited < 6f) {
			Engine.Frame (FrameLength);
			waited += FrameLength;
		}
		return waited;
	}

	[Fact]
	public void TheSpawnerActivatesOneTargetEveryTwoSeconds () {
		Build ("game_open1", 1);
		// EnemyActivation is turned off on target, so only the spawner raises targets.
		Get<EnemyActivation> ("target").enabled = false;
		Engine.Frame (FrameLength);
		Assert.Single (Targets, target => Up (target));
		foreach (string target in Targets) {
			Press (target, "Deactivated");
		}
		// With every target dropped, none is up at 1.9 s and one is up at 2.1 s.
		Wait (1.9f);
		Assert.DoesNotContain (Targets, target => Up (target));
		Wait (0.2f);
		Assert.Single (Targets, target => Up (target));
	}

	[Fact]
	public void AHitOnTheBarrelScoresTenAndBreaksIt () {
		OpenRange ();
		Assert.Equal (10, Shoot ("barrel"));
		Assert.NotNull (Obj ("+10(Clone)"));
		// After one frame the barrel is gone and barrel_broken(Clone) has played its sound; it is
		// still there at 1.95 s and gone by 2.15 s.
		Wait (FrameLength);
		Assert.Null (Obj ("barrel"));
		Assert.Equal (1, Heard ("sound: break on barrel_broken(Clone)"));
		Wait (1.9f);
		Assert.NotNull (Obj ("barrel_broken(Clone)"));
		Wait (0.2f);
		Assert.Null (Obj ("barrel_broken(Clone)"));
	}
}
