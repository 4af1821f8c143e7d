/*
 * Checks the main menu: language choice, gaze dwell on weapon and back buttons, level loading with
 * the chosen weapon, PlayGame with and without a chosen level, volume and score kept in
 * PlayerPrefs, the hint and the link buttons. Results are read from PlayerPrefs, from Text and
 * Slider values, from which named objects exist, and from the lines Engine records for sounds and
 * browser openings.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Player {

	[Theory]
	[InlineData ("English", 2, "Shooting gallery", "Score: 0 ")]
	[InlineData ("Russian", 1, "Тир", "Очки: 0 ")]
	public void ALanguageButtonStoresTheLanguageAndReloadsTheMenuInIt (string button, int language, string title, string score) {
		Open ("main_menu");
		Assert.NotNull (Obj ("lang_alert"));
		// No language yet: TextLang leaves the title as it was, MoneyUI reads Russian.
		Assert.Equal ("Тир / Shooting gallery", Get<Text> ("title").text);
		Assert.Equal ("Очки: 0 ", Get<Text> ("score").text);
		Press ("GameManager", button);
		// 0.1 s is two frames, enough for the menu to reload after the press.
		Wait (0.1f);
		Assert.Equal (language, PlayerPrefs.GetInt ("Language"));
		Assert.Null (Obj ("lang_alert"));
		Assert.Equal (title, Get<Text> ("title").text);
		Assert.Equal (score, Get<Text> ("score").text);
	}

	[Fact]
	public void HalfASecondOfGazeOnAWeaponChoosesItAndBackWeaponReturns () {
		Open ("main_menu");
		PointerEvents ("pp2000_btn").OnPointerEnter (new BaseEventData ());
		// 0.45 s is 9 frames, under the half-second dwell; 0.1 s more makes 11 frames and the
		// choice is stored.
		Wait (0.45f);
		Assert.Equal (0, PlayerPrefs.GetInt ("CurrentWeapon"));
		Wait (0.1f);
		Assert.Equal (2, PlayerPrefs.GetInt ("CurrentWeapon"));
		// The click sound is heard once, so the dwell fires a single time.
		Assert.Equal (1, Heard ("sound: click on click_sound"));
		Assert.Null (Obj ("weapon_menu"));
		Wait (FrameLength);
		PointerEvents ("back_weapon").OnPointerClick (new BaseEventData ());
		Assert.NotNull (Obj ("weapon_menu"));
		Assert.Null (Obj ("level_menu"));
	}

	[Fact]
	public void LeavingAButtonBeforeTheDwellTimeStartsTheCountAgain () {
		Open ("main_menu");
		EventTrigger button = PointerEvents ("ak12_btn");
		button.OnPointerEnter (new BaseEventData ());
		Wait (0.4f);
		button.OnPointerExit (new BaseEventData ());
		button.OnPointerEnter (new BaseEventData ());
		// The two 0.4 s dwells, 8 frames each, add up to more than half a second, so nothing may
		// be stored only because the exit restarts the count.
		Wait (0.4f);
		Assert.Equal (0, PlayerPrefs.GetInt ("CurrentWeapon"));
	}

	[Fact]
	public void ALevelButtonShowsTheLoadScreenAndLoadsTheLevelWithTheChosenWeaponAlone () {
		Open ("main_menu", 3);
		// With weapon 3 saved, no object named in Scenes.Weapons is live in the menu itself.
		Assert.DoesNotContain (Scenes.Weapons, weapon => Obj (weapon));
		PointerEvents ("ak12_btn").OnPointerClick (new BaseEventData ());
		Wait (FrameLength);
		PointerEvents ("game_closed1").OnPointerClick (new BaseEventData ());
		Assert.NotNull (Obj ("load_screen"));
		Wait (0.1f);
		Assert.Equal ("game_closed1", Scene);
		// The level holds exactly one of the weapon objects: ak12, the one clicked before.
		Assert.Equal (new[] { "ak12" }, Scenes.Weapons.Where (weapon => Obj (weapon)));
	}

	[Theory]
	[InlineData ("Game_Open1", "game_open1")]
	[InlineData ("Game_Open2", "game_open2")]
	[InlineData ("Game_Closed1", "game_closed1")]
	public void PlayGameLoadsTheLevelChosenBeforeAndNothingBeforeAChoice (string level, string scene) {
		Open ("main_menu");
		Press ("WeaponManager", "PlayGame");
		Wait (FrameLength);
		// Without a chosen level, PlayGame leaves the scene unchanged after a frame.
		Assert.Equal ("main_menu", Scene);
		Press ("WeaponManager", level);
		Press ("WeaponManager", "PlayGame");
		Wait (FrameLength);
		Assert.Equal (scene, Scene);
	}

	[Fact]
	public void TheVolumeIsSavedAndShownOnTheNextStartAndDeleteAllClearsSettingsAndScore () {
		Open ("main_menu");
		// The Slider raises onValueChanged because 0.4 differs from its current value; saving and
		// applying the volume happen in that call, with no frame.
		Get<Slider> ("volume").value = 0.4f;
		Assert.Equal (0.4f, PlayerPrefs.GetFloat ("Volume"));
		Assert.Equal (0.4f, AudioListener.volume);
		// Restart reloads the menu, so the slider read after two frames shows the saved setting.
		Press ("GameManager", "Restart");
		Wait (0.1f);
		Assert.Equal (0.4f, Get<Slider> ("volume").value);
		GameManager.currentMoney = 120;
		Press ("GameManager", "GetMoney");
		// GetMoney may add anything from 0 to 9999.
		Assert.InRange (GameManager.currentMoney, 120, 120 + 9999);
		Press ("GameManager", "DeleteAll");
		Assert.Equal (0f, PlayerPrefs.GetFloat ("Volume"));
		Assert.Equal (0, GameManager.currentMoney);
	}

	[Fact]
	public void ExactlyOneHintShows () {
		Open ("main_menu");
		// Exactly one of the three names resolves to a live object.
		Assert.Single (new[] { "hint1", "hint2", "hint3" }, hint => Obj (hint));
	}

	[Fact]
	public void EachLinkButtonOpensItsAddress () {
		Open ("main_menu");
		foreach (string button in new[] { "credo_site", "download_mebel", "playmarket_rate", "ingame_site" }) {
			Press ("links", button);
		}
		// Engine.Lines keeps browser lines in press order, so the expected lines follow the button
		// order, the first and last buttons opening the same address.
		Assert.Equal (new[] {
			"browser: http://www.company-site.example",
			"browser: http://apps.example/app_mebel.apk",
			"browser: https://play.google.com/store/apps/details?id=YOUR_APP_ID",
			"browser: http://www.company-site.example"
		}, Engine.Lines.Where (line => line.StartsWith ("browser: ")));
	}
}
