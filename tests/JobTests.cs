using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh, as a new process would, and plays it through the host's commands.
public class JobTests {
	readonly StringWriter log = new StringWriter();

	public JobTests() {
		Console.SetOut(log);
		Host.Start(null);
	}

	string Do(params string[] commands) {
		log.GetStringBuilder().Clear();
		foreach (var c in commands) Host.Do(c);
		return log.ToString();
	}

	static T Live<T>() where T : Object => Object.FindObjectOfType<T>();
	static GameObject Obj(string name) => Engine.Find(name);
	static bool Shown(string name) => Obj(name).activeInHierarchy;
	static string Text(string name) => Obj(name).GetComponent<Text>().text;
	static int Pref(string key) => PlayerPrefs.GetInt(key);

	static bool[] Stars(string level) {
		var b = Obj(level).GetComponent<levelButton>();
		return new[] { b.Star1.activeSelf, b.Star2.activeSelf, b.Star3.activeSelf };
	}

	// Level 1 from the menu, past the tap to play.
	void Ride() => Do("MainMenu.OnPlay", "click 1", "wait 2", "Loading_Manager.Show_Ad_Now");

	// Saved progress, then the scene loaded again to read it.
	void Reload(int scene, params (string key, int value)[] prefs) {
		foreach (var (k, v) in prefs) PlayerPrefs.SetInt(k, v);
		SceneManager.LoadScene(scene);
		Do("wait 0.2");
	}

	[Fact]
	public void Splash_opens_the_menu_and_the_environment_lives_on() {
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.NotNull(Live<MainMenu>());
		Assert.True(FlurrySDK.Flurry.logEnabled);
		var env = Live<Loading_Manager>();
		Do("MainMenu.OnStore", "wait 2", "Store.On_MainMenu", "wait 1");
		Assert.Same(env, Live<Loading_Manager>());
		Assert.Single(Engine.objects, g => g.name == "Env(Clone)");
	}

	[Fact]
	public void Level_selection_shows_unlocked_levels_with_their_stars() {
		Reload(1, ("LevelsUnlocked", 2), ("Level_1_Stars", 3), ("Level_2_Stars", 1));
		var mm = Live<MainMenu>();
		Assert.True(mm.Levels[2].interactable);
		Assert.Equal(mm.Col_Enable, mm.Levels[2].GetComponent<Image>().color);
		Assert.False(mm.Levels[3].interactable);
		Assert.Equal(mm.Col_Disable, mm.Levels[3].GetComponent<Image>().color);
		Assert.Equal(new[] { true, true, true }, Stars("1"));
		Assert.Equal(new[] { true, false, false }, Stars("2"));
		Assert.Equal(new[] { false, false, false }, Stars("3"));

		Do("MainMenu.OnPlay", "wait 0.2");
		Assert.True(Shown("PanelLevelSelection"));
		Assert.False(Shown("PanelMainMenu"));
		Assert.Equal(mm.Pos[2], mm.Panel.localPosition);
		Do("MainMenu.OnBack");
		Assert.True(Shown("PanelMainMenu"));
		Assert.False(Shown("PanelLevelSelection"));
	}

	[Fact]
	public void Choosing_a_level_saves_it_logs_it_and_loads_the_game() {
		Do("MainMenu.OnPlay", "wait 0.2");
		Assert.DoesNotContain("Level_Select", Do("click 2", "wait 2"));
		Assert.Equal(0, Pref("SelectedLevel"));

		var picked = Do("click 1", "wait 2");
		Assert.Contains("Flurry Level_Select: Level_1=Selected", picked);
		Assert.Contains("Scene 2 loaded", picked);
		Assert.Equal(1, Pref("SelectedLevel"));

		Reload(1, ("LevelsUnlocked", 3));
		Do("MainMenu.OnDirectPlay");
		Assert.Equal(4, Pref("SelectedLevel"));
	}

	[Fact]
	public void Loading_shows_its_screen_then_tap_to_play_hides_them() {
		Do("MainMenu.OnPlay", "click 1");
		Assert.True(Shown("Loading_Advance"));
		Assert.False(Shown("Loading_Screen"));
		Do("wait 2");
		Assert.True(Shown("Button_Screen"));
		Assert.NotNull(Live<Ad_Interstitial>().interstitial_Arcade);

		Assert.Contains("Show Interstitial() called", Do("Loading_Manager.Show_Ad_Now"));
		Assert.All(new[] { "Black_Screen", "Button_Screen", "Loading_Advance" }, s => Assert.False(Shown(s)));

		Do("UI_Manager.OnMainMenu");
		Assert.True(Shown("Loading_Screen"));
		Do("wait 1");
		Assert.False(Shown("Loading_Screen"));
	}

	[Fact]
	public void Show_Ad_Now_waits_for_maxCrash_and_tries_a_video_every_16th_play() {
		Ride();
		Assert.DoesNotContain("Show Interstitial", Do("touch Rock", "UI_Manager.OnRetry", "wait 2", "Loading_Manager.Show_Ad_Now"));
		Assert.Equal(1, GameManager.currentCrash);
		Assert.Contains("Show Interstitial", Do("touch Rock", "UI_Manager.OnRetry", "wait 2", "Loading_Manager.Show_Ad_Now"));
		Assert.Equal(0, GameManager.currentCrash);

		for (int play = 4; play < 16; play++)
			Assert.DoesNotContain("Show Interstitial", Do("Loading_Manager.Show_Ad_Now"));
		Assert.Contains("Show Interstitial", Do("Loading_Manager.Show_Ad_Now"));
	}

	[Fact]
	public void Ride_setup_places_the_level_bike_skins_timer_and_checkpoint() {
		Reload(2, ("SelectedLevel", 3), ("Selected_Bike_Skin", 2), ("Selected_Player_Skin", 4));
		Assert.NotNull(Obj("Level_3(Clone)"));
		Assert.Null(Obj("Level_1(Clone)"));
		Assert.Equal(Obj("StartPoint_3").transform.position, Obj("Bike").transform.position);
		var gm = Live<GameManager>();
		var ct = Live<Colors_Textures>();
		Assert.Same(ct.Tex_Bike[2], gm.rBike.material.mainTexture);
		Assert.Same(ct.Tex_Player[4], gm.rPlayer.material.mainTexture);
		var cp = Obj("Checkpoint");
		Assert.Equal(gm.ColorOFF, cp.GetComponent<Checkpoint>().MyObject.GetComponent<Renderer>().material.color);
		Assert.Equal(2f, cp.transform.position.y);

		Do("wait 61");
		Assert.Equal("01 : 01", Text("T_Timer"));
		Assert.Equal("0 / 0", Text("T_Conis"));
	}

	[Fact]
	public void Finish_saves_stars_unlocks_the_next_level_and_pays() {
		Ride();
		var done = Do("wait 20", "touch Finish");
		Assert.All(new[] { "Star_1", "Star_2", "Star_3" }, s => Assert.True(Shown(s)));
		Assert.Equal("Coins : 0 / 0", Text("T_Coins"));
		Assert.Equal("Score : 500", Text("T_Score"));
		Assert.Equal("Time : 00 : 21", Text("T_Time"));
		Assert.Contains("Flurry Level_Result: Finished=Level_1", done);
		Assert.Equal(3, Pref("Level_1_Stars"));
		Assert.Equal(1, Pref("LevelsUnlocked"));
		Assert.Equal(500, Pref("CurrentMoney"));

		Do("UI_Manager.OnMainMenu", "wait 1", "MainMenu.OnPlay", "wait 0.2");
		Assert.Equal(new[] { true, true, true }, Stars("1"));
		Assert.Contains("Scene 2 loaded", Do("click 2", "wait 2"));
	}

	[Fact]
	public void Stars_count_time_and_coins_and_are_never_lowered() {
		Ride();
		Live<Score_Manager>().TotalCoins = 1;
		Do("wait 76", "touch Finish");
		Assert.False(Shown("Star_2"));
		Assert.Equal("Score : 200", Text("T_Score"));
		Do("UI_Manager.OnMainMenu", "wait 1", "MainMenu.OnPlay", "wait 0.2");
		Assert.Equal(new[] { true, false, false }, Stars("1"));

		Ride();
		Do("touch Finish");
		Assert.Equal(3, Pref("Level_1_Stars"));

		Do("UI_Manager.OnRestart", "wait 2", "Loading_Manager.Show_Ad_Now");
		Live<Score_Manager>().TotalCoins = 1;
		Do("touch Finish");
		Assert.True(Shown("Star_2"));
		Assert.False(Shown("Star_3"));
		Assert.Equal("Score : 300", Text("T_Score"));
		Assert.Equal(3, Pref("Level_1_Stars"));
		Assert.Equal(1000, Pref("CurrentMoney"));
	}

	[Fact]
	public void Crash_stops_the_ride_opens_the_crash_panel_and_logs() {
		Ride();
		Do("wait 3", "touch Skull", "touch ContainerThru");
		Assert.False(Shown("Panel_Crash"));

		var crash = Do("touch Rock");
		Assert.All(Obj("Rider").components.OfType<AudioSource>(), a => Assert.True(a.isPlaying));
		Assert.True(Shown("Panel_Crash"));
		Assert.False(Shown("Popup_Crash"));
		Assert.Equal(2, GameManager.maxCrash);
		Assert.Contains("Flurry Level_Result: Failed=Level_1", crash);
		Assert.Contains("Flurry Crash: Level_1=Crashed", crash);
		var seconds = Live<Timer>().CurrentSeconds;
		Do("wait 2");
		Assert.Equal(seconds, Live<Timer>().CurrentSeconds);
	}

	[Fact]
	public void Checkpoint_then_a_watched_video_continues_from_it() {
		Advertisement.ReadyWith = ShowResult.Finished;
		Ride();
		Do("wait 1", "touch Checkpoint");
		var cp = Obj("Checkpoint");
		Assert.Equal(Live<GameManager>().ColorON, cp.GetComponent<Checkpoint>().MyObject.GetComponent<Renderer>().material.color);
		Assert.True(cp.GetComponent<AudioSource>().isPlaying);
		Assert.False(cp.GetComponent<BoxCollider>().enabled);
		Assert.Same(cp.transform, Live<Level_Manager>().lastCheckPoint);

		Do("touch Rock");
		Assert.True(Shown("Popup_Crash"));
		Assert.False(Shown("Panel_Crash"));
		Do("GameManager.Show_Ad_For_Checkpoint");
		Assert.False(Shown("Popup_Crash"));
		Assert.Equal(cp.transform.position, Obj("Bike").transform.position);
		Assert.True(Live<Timer>().isTimerActive);
		Assert.True(Motorcycle_Controller.isControllable);

		Advertisement.ReadyWith = ShowResult.Skipped;
		Do("touch Rock", "GameManager.Show_Ad_For_Checkpoint");
		Assert.True(Motorcycle_Controller.crash);
		Assert.False(Live<Timer>().isTimerActive);
		Assert.True(Shown("Panel_Crash"));
	}

	[Fact]
	public void In_game_menus_pause_retry_and_move_on() {
		Ride();
		Do("UI_Manager.OnPause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("Panel_Pause"));
		Do("UI_Manager.OnResume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("Panel_Pause"));

		Do("touch Rock", "UI_Manager.OnRetry", "wait 2", "Loading_Manager.Show_Ad_Now", "touch Finish");
		Assert.True(Shown("Panel_Finish"));
		Do("UI_Manager.OnNext", "wait 2");
		Assert.NotNull(Obj("Level_2(Clone)"));
		Do("touch Rock", "UI_Manager.OnRestart", "wait 2");
		Assert.False(GameManager.isRetry);
		Assert.NotNull(Obj("Level_2(Clone)"));
		Assert.Contains("Scene 3 loaded", Do("UI_Manager.OnStore", "wait 1"));
	}

	[Fact]
	public void Store_buys_selects_upgrades_and_resets() {
		Do("MainMenu.OnStore", "wait 2");
		PlayerPrefs.SetInt("CurrentMoney", 1500);
		Do("Store.OnNext_Bike");
		Assert.Equal("Buy skin 1 for $1000", Text("T_PriceBike"));
		Do("Store.Purchase_Bike");
		Assert.Equal("Skin 1 Purchased", Text("T_PriceBike"));
		Assert.Equal(500, Pref("CurrentMoney"));
		Do("Store.Select_Bike");
		Assert.Equal("Selected", Text("T_PriceBike"));
		Assert.Equal(1, Pref("Selected_Bike_Skin"));

		Do("Store.OnPrevious_Player", "Store.Purchase_Player");
		Assert.Equal("Buy skin 4 for $1000", Text("T_PricePlayer"));
		Assert.True(Shown("Prompt"));
		Assert.Equal(500, Pref("CurrentMoney"));

		PlayerPrefs.SetInt("CurrentMoney", 2600);
		Do("Store.Upgrade_Bike", "Store.Upgrade_Bike");
		Assert.Equal("Bike Upgraded", Text("T_Upgrade"));
		Assert.Equal(100, Pref("CurrentMoney"));

		Do("Store.On_MainMenu", "wait 1");
		Assert.True(Shown("PanelLevelSelection"));
		Assert.False(Shown("PanelMainMenu"));

		var build = Engine.Scenes[3];
		Engine.Scenes[3] = () => { build(); Live<Store>().resetData = true; };
		Do("MainMenu.OnStore", "wait 2");
		Assert.Equal(0, Pref("CurrentMoney"));
		Assert.Equal(0, Pref("Bike_Bought_1"));
		Assert.Equal(0, Pref("Selected_Bike_Skin"));
	}

	[Fact]
	public void Extra_credits_video_pays_and_its_button_is_lit_only_when_ready() {
		Do("MainMenu.OnStore", "wait 2");
		var button = Obj("ExtraCredits");
		var cg = button.GetComponent<CanvasGroup>();
		Assert.Equal(0.3f, cg.alpha);
		Assert.False(cg.interactable);
		Assert.False(button.GetComponent<ShineScript>().enabled);

		Do("Ad_Rewarded.Show_AdMobRewardedVideo_Overall Credits", "wait 0.5");
		Assert.Equal(500, Pref("CurrentMoney"));
		Assert.Equal("$500", Text("T_Money"));

		Advertisement.ReadyWith = ShowResult.Finished;
		Do("wait 0.3");
		Assert.Equal(1f, cg.alpha);
		Assert.True(cg.interactable);
		Assert.True(button.GetComponent<ShineScript>().enabled);
	}

	[Fact]
	public void Links_open_their_addresses_and_quit_quits() {
		var links = Do("MainMenu.OnMoreGames", "click Twitter", "SceneHandler2.MoreGamesClicked");
		Assert.Contains("Open URL: https://twitter.com/ExampleStudio", links);
		Assert.Equal(2, links.Split('\n').Count(l => l.StartsWith("Open URL: https://play.google.com/")));
		Do("MainMenu.OnQuit");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void Back_key_asks_before_quitting_and_the_menu_switches_panels() {
		Do("key Escape");
		Assert.True(Shown("quitConfirm"));
		Assert.Equal(0, Time.timeScale);
		Do("SceneHandler2.NoClicked");
		Assert.False(Shown("quitConfirm"));
		Assert.Equal(1, Time.timeScale);

		Do("SceneHandler2.PlayClicked");
		Assert.True(Shown("loading"));
		Do("wait 0.5");
		Assert.True(Shown("PanelLevelSelection"));
		Assert.False(Shown("PanelMainMenu"));
		Assert.False(Shown("loading"));
		Do("SceneHandler2.BackClicked", "wait 0.5");
		Assert.True(Shown("PanelMainMenu"));

		Do("key Escape", "SceneHandler2.YesClicked");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void Analytics_sends_screens_and_events_to_Flurry() {
		Assert.Contains("Flurry ScreenView: Store=Viewed", Do("AnalyticsManager.LogScreen_GA Store"));
		AnalyticsManager.LogEvent_GA("Shop", "Skin_2", "Bought");
		Assert.Contains("Flurry Shop: Skin_2=Bought", log.ToString());
	}

	[Fact]
	public void Editor_tools_store_panel_positions_and_delete_colliders() {
		var sp = Live<Set_Pos>();
		var mm = Live<MainMenu>();
		Do("key Space");
		Assert.Equal(0, sp.currentPoint);
		Do("Set_Pos.set_enabled true");
		sp.Panel.localPosition = new Vector3(5, 6, 0);
		Do("key Space");
		Assert.Equal(new Vector3(5, 6, 0), mm.Pos[0]);
		sp.currentPoint = 25;
		Do("key Space");
		Assert.Equal(25, sp.currentPoint);

		Reload(2, ("SelectedLevel", 1));
		int Colliders() => Engine.objects.Sum(g => g.components.OfType<Collider>().Count());
		var before = Colliders();
		Assert.Matches("Collider of .+ deleted", Do("DeleteCollideres.set_enabled true"));
		Assert.Equal(before - 1, Colliders());
	}

	[Fact]
	public void Spinning_model_turns_at_its_speed() {
		var model = Obj("Model").transform;
		var y = model.eulerAngles.y;
		Do("wait 1");
		Assert.InRange(model.eulerAngles.y - y, 30f, 31f);
	}

	[Fact]
	public void Level_25_is_the_last() {
		Reload(1, ("LevelsUnlocked", 25));
		var mm = Live<MainMenu>();
		Do("MainMenu.OnPlay", "wait 0.2");
		Assert.Equal(mm.Pos[24], mm.Panel.localPosition);
		Do("MainMenu.OnDirectPlay", "wait 2", "Loading_Manager.Show_Ad_Now");
		Assert.NotNull(Obj("Level_25(Clone)"));
		Do("touch Finish");
		Assert.False(Shown("NextButton"));
		Assert.True(Shown("EndText"));
	}
}
