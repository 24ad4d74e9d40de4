/*
 * Tests that drive Engine one typed line at a time, as a player would, then assert on the scene,
 * the saved prefs, the sounds heard and the ad counters. Begin resets every piece of static state
 * a scenario depends on and loads the lobby. Run feeds lines to Engine.Run. The small helpers read
 * one object's label text, material, active flag, or the single sound of the last line.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

// PlayerPrefs and the scene are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	// Prefs emptied but for the "key=value" pairs given, then the lobby, where the example starts.
	static void Begin(params string[] prefs) {
		// Empties both the cached values and the file, so no test sees an earlier test's prefs.
		PlayerPrefs.DeleteAll();
		foreach (var pref in prefs)
			PlayerPrefs.SetString(pref.Split('=')[0], pref.Split('=')[1]);
		// Ad and quit state are static and outlive scene clears, so they are reset here.
		AdMobAndroid.banner = null;
		AdMobAndroid.ready = false;
		AdMobAndroid.shown = 0;
		Application.quit = false;
		// The load runs Awake, Start and a first frame, which is when a first run seeds its prefs.
		Engine.Load("robby");
	}

	static void Run(params string[] lines) {
		foreach (var line in lines)
			Engine.Run(line);
	}

	static string Text(string name) => Engine.Find(name).GetComponent<UILabel>().text;
	static string Material(string name) => Engine.Find(name).renderer.material.name;
	static bool Shown(string name) => Engine.Find(name).activeSelf;
	/// <summary>
	/// Single fails unless the last line played exactly one sound.
	/// </summary>
	static string Sound() => Engine.heard.Single();

	[Fact]
	public void FirstRunSeedsOnceAndKeepsProgress() {
		Begin();
		Assert.Equal("1000", PlayerPrefs.GetString("skinhave"));
		Assert.Equal(1, PlayerPrefs.GetInt("hplv"));
		Assert.Equal(1, PlayerPrefs.GetInt("firstrun"));
		PlayerPrefs.SetInt("hplv", 5);
		PlayerPrefs.SetString("skinhave", "1100");
		// With firstrun now 1, reloading must keep the changed level and skins rather than seed
		// them again.
		Engine.Load("robby");
		Assert.Equal(5, PlayerPrefs.GetInt("hplv"));
		Assert.Equal("1100", PlayerPrefs.GetString("skinhave"));
	}

	[Fact]
	public void LobbyShowsGoldScoreAndKeepsElementPicked() {
		Begin("gold=750", "score=99");
		Assert.Equal("750", Text("gold_text"));
		// The label text holds a newline between the caption and the score.
		Assert.Equal("Max Score\n99", Text("label_score"));
		Run("Robby_Script btn_left", "Robby_Script btn_right");
		Assert.True(Shown("element1"));
		Assert.False(Shown("element0"));
		// The element picked before leaving for the upgrade level is still the one shown after
		// returning.
		Run("Robby_Script btn_right", "Robby_Script btn_right", "Robby_Script btn_right", "Robby_Script toupgrade", "Upgrade_Script torobby");
		Assert.Equal("element3", GameObject.scene.Single(o => o.name.StartsWith("element") && o.activeSelf).name);
	}

	[Fact]
	public void EscapeOpensExitPromptThatResumesOrQuits() {
		Begin();
		Run("escape");
		Assert.False(Shown("UI_NORMAL"));
		Assert.True(Shown("UI_EXIT"));
		Run("Robby_Script resume");
		Assert.True(Shown("UI_NORMAL"));
		Assert.False(Shown("UI_EXIT"));
		Run("Robby_Script exit");
		// Quit also ends the loop in Main and stops Run's remaining frames.
		Assert.True(Application.quit);
	}

	[Fact]
	public void SkinShopPreviewsWithinEndsAndLocksUnowned() {
		Begin();
		Run("Robby_Script toskin", "Skin_Script leftbtn");
		// Pressing left on the first skin errors and does not show the lock.
		Assert.Equal("Skin_Script: click_error", Sound());
		Assert.False(Shown("lockimg"));
		Run("Skin_Script rightbtn");
		Assert.Equal("Skin_Script: click_ok", Sound());
		Assert.Equal(6, GameObject.scene.Count(o => o.renderer?.material.name == "skin1"));
		Assert.True(Shown("lockimg") && Shown("buyob"));
		// The first two presses reach skin3; the third goes past the last skin, errors, and leaves
		// skin3 worn.
		Run("Skin_Script rightbtn", "Skin_Script rightbtn", "Skin_Script rightbtn");
		Assert.Equal("Skin_Script: click_error", Sound());
		Assert.Equal("skin3", Material("part0"));
	}

	[Fact]
	public void BuyingASkinTakes500GoldOrNothing() {
		// 499 is one short of the 500 price.
		Begin("gold=499");
		Run("Robby_Script toskin", "Skin_Script rightbtn", "Skin_Script buybtn");
		Assert.Equal("Skin_Script: click_error", Sound());
		Assert.Equal("499", Text("label_gold"));
		Assert.Equal("1000", PlayerPrefs.GetString("skinhave"));
		// Gold is raised in prefs mid-level, and the next buy spends exactly that 500, leaving 0.
		PlayerPrefs.SetInt("gold", 500);
		Run("Skin_Script buybtn");
		Assert.Equal("Skin_Script: click_buy", Sound());
		Assert.Equal("0", Text("label_gold"));
		Assert.Equal("1100", PlayerPrefs.GetString("skinhave"));
		Assert.False(Shown("lockimg") || Shown("buyob"));
	}

	[Fact]
	public void BackSavesOnlyAnOwnedSkin() {
		Begin();
		// Leaving while previewing an unowned skin errors, keeps the skin level, and puts skin0
		// back on.
		Run("Robby_Script toskin", "Skin_Script rightbtn", "Skin_Script backbtn");
		Assert.Equal("Skin_Script: click_error", Sound());
		Assert.Equal("skin0", Material("part5"));
		Assert.Equal("skin", Engine.level);
		PlayerPrefs.SetString("skinhave", "1100");
		Run("Skin_Script rightbtn", "Skin_Script backbtn");
		Assert.Equal(1, PlayerPrefs.GetInt("skin"));
		Assert.Equal("robby", Engine.level);
	}

	[Fact]
	public void UpgradeCostsLevelTimes200() {
		Begin("gold=300");
		// At level 1 the price is 200, leaving 100 of 300; level 2 asks 400, more than 100, so the
		// second press errors.
		Run("Robby_Script toupgrade", "Upgrade_Script upgradebtn");
		Assert.Equal("Upgrade_Script: click_buy", Sound());
		Assert.Equal("[Lv.2]", Text("healthlv"));
		Assert.Equal("400", Text("price_upgrade"));
		// The bar shows the level out of 30.
		Assert.Equal(2 / 30f, Engine.Find("hpbar").GetComponent<UISlider>().value);
		Run("Upgrade_Script upgradebtn");
		Assert.Equal("Upgrade_Script: click_error", Sound());
		Assert.Equal(100, PlayerPrefs.GetInt("gold"));
		Assert.Equal(2, PlayerPrefs.GetInt("hplv"));
		Run("Upgrade_Script torobby");
		Assert.Equal("robby", Engine.level);
	}

	[Fact]
	public void Level30HidesTheUpgradeForm() {
		// 5800 is 29 × 200, the price of the last upgrade; firstrun=1 keeps seeding from
		// overwriting these values.
		Begin("firstrun=1", "hplv=29", "gold=5800");
		Run("Robby_Script toupgrade");
		Assert.True(Shown("form_upgrade"));
		Run("Upgrade_Script upgradebtn");
		Assert.False(Shown("form_upgrade"));
	}

	[Theory]
	[InlineData("qul=0", "high", true)]
	[InlineData("qul=1", "low", false)]
	public void GameWearsSkinQualityAndHpBar(string qul, string material, bool shine) {
		Begin("firstrun=1", "skin=2", "hplv=10", qul);
		Run("Robby_Script togame");
		Assert.Equal("skin2", Material("part5"));
		Assert.Equal(material, Material("bot3"));
		Assert.Equal(shine, Shown("shineeffect"));
		Assert.Equal("(1.6, 1, 1)", Engine.Find("HP_BAR_SACLE").transform.localScale.ToString());
	}

	[Fact]
	public void EnemyWalksUntilKilledThenGoes5SecondsLater() {
		Begin();
		// The killing blow is only 6 more damage out of hp 10, so after 4 the enemy still has its
		// collider and makes no sound.
		Run("Robby_Script togame", "wait 1", "Enemy damaged 4");
		var enemy = Engine.Find("Enemy");
		Assert.Equal(27.6f, enemy.transform.position.z, 3);
		Assert.True(enemy.GetComponent<Collider>().enabled);
		Assert.Empty(Engine.heard);
		// The killing line's frame plus 48 wait frames make 4.9 seconds: the enemy is dead and
		// still, with gold at its feet, but not yet removed.
		Run("Enemy damaged 6", "wait 4.8");
		Assert.Equal(27.6f, enemy.transform.position.z, 3);
		Assert.Equal(enemy.transform.position, Engine.Find("gold(Clone)").transform.position);
		Assert.True(enemy.GetComponent<Animator>().bools["death"]);
		Assert.False(enemy.GetComponent<Collider>().enabled);
		Assert.Contains(enemy, GameObject.scene);
		// Two more frames bring it to 5.1 seconds, past the 5 in the test's name.
		Run("wait 0.2");
		Assert.DoesNotContain(enemy, GameObject.scene);
	}

	[Fact]
	public void WaypointsAreFoundAndDrawnOnlyWhenAsked() {
		Begin();
		Run("Robby_Script togame");
		// The camera object comes first, then its points in the order they were added.
		Assert.Equal("WaypointCam point0 point1 point2", string.Join(" ", WaypointCam.waypoints.Select(t => t.gameObject.name)));
		Assert.Equal(8, Gizmos.drawn.Count);
		Engine.Find("WaypointCam").GetComponent<WaypointCam>().draw = false;
		// Run clears the gizmo list first, so an empty list shows nothing was drawn on this call.
		Run("WaypointCam OnDrawGizmos");
		Assert.Empty(Gizmos.drawn);
	}

	[Theory]
	[InlineData("ad=0", 1)]
	[InlineData("ad=1", 0)]
	public void AdsShowOnlyWithAdPref0(string ad, int shown) {
		// With ad=0 the lobby makes a banner and the game shows one interstitial; with ad=1 there
		// is no banner and the requested interstitial stays ready but unshown.
		Begin(ad);
		Assert.Equal(shown == 1, AdMobAndroid.banner != null);
		Run("Robby_Script togame");
		Assert.Equal(shown, AdMobAndroid.shown);
		Assert.Equal(shown == 0, AdMobAndroid.ready);
	}
}
