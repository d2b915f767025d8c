// The game's scenes and prefabs, built in code with just the objects and inspector values that the scripts use.
// Objects are named after the fields that hold them; textures are blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class Scenes {

	/// <summary>
	/// The main menu's Col_Enable and Col_Disable are set from these two colours.
	/// </summary>
	static readonly Color White = new Color(1, 1, 1), Grey = new Color(0.5f, 0.5f, 0.5f);

	/// <summary>
	/// The parent is set before SetActive so that activeInHierarchy counts the parent; a new object
	/// is already active, so only active false makes SetActive change anything.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, bool active = true) {
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Creates an object holding just one component of type T and returns that component, so
	/// callers set its fields directly.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

	static Text Label(string name, Transform parent, string text = "", bool active = true) {
		var t = Obj(name, parent, active).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static GameObject Camera() {
		var cam = Obj("Main Camera");
		cam.AddComponent<Camera>();
		return cam;
	}

	/// <summary>
	/// Five bike and five rider textures, named Bike_0 to Bike_4 and Player_0 to Player_4, used by
	/// both the game and store scenes.
	/// </summary>
	static void Textures(GameObject cam) {
		var ct = cam.AddComponent<Colors_Textures>();
		ct.Tex_Bike = new List<Texture>();
		ct.Tex_Player = new List<Texture>();
		for (int i = 0; i < 5; i++) {
			ct.Tex_Bike.Add(new Texture { name = "Bike_" + i });
			ct.Tex_Player.Add(new Texture { name = "Player_" + i });
		}
	}

	// 0
	public static void Splash() {
		// Scene 0 holds one object carrying the splash scripts, and no camera.
		var splash = Obj("Splash");
		splash.AddComponent<SplashWaitTime>();
		splash.AddComponent<CantGoSleep>();
	}

	// 1
	public static void Menu() {
		var cam = Camera();
		var canvas = Obj("Canvas").transform;
		var home = Obj("PanelMainMenu", canvas);
		Add<On_Twitter_Click>("Twitter", home.transform);
		var levels = Obj("PanelLevelSelection", canvas);
		var panel = Obj("Panel", levels.transform).transform;

		var mm = cam.AddComponent<MainMenu>();
		mm.Panel = panel;
		mm.PanelMainMenu = home;
		mm.PanelLevelSelection = levels;
		mm.Col_Enable = White;
		mm.Col_Disable = Grey;
		// Levels and Pos share an index: button i sits at x = -200 * (i - 1), so button 1 is at 0,
		// button 2 at -200 and button 25 at -4800.
		for (int i = 1; i <= 25; i++) {
			var b = Add<Button>(i.ToString(), panel);
			b.gameObject.AddComponent<Image>();
			var lb = b.gameObject.AddComponent<levelButton>();
			// Each button's label shows its own number, and each button gets three star objects,
			// all active at build.
			lb.myNumber = Label("Text", b.transform, i.ToString());
			lb.Star1 = Obj("Star1", b.transform);
			lb.Star2 = Obj("Star2", b.transform);
			lb.Star3 = Obj("Star3", b.transform);
			mm.Levels.Add(b);
			mm.Pos.Add(new Vector3(-200 * (i - 1), 0, 0));
		}

		var sh = cam.AddComponent<SceneHandler2>();
		sh.home = home;
		sh.levelSelection = levels;
		// The quit prompt and the loading label start hidden, while home and level selection both
		// start shown.
		sh.quitConfirm = Obj("quitConfirm", canvas, false);
		sh.loading = Label("loading", canvas, "Loading...", false).gameObject;

		var sp = cam.AddComponent<Set_Pos>();
		sp.MM = mm;
		sp.Panel = panel;
		// The environment is built as a separate object passed to InstantiateEnvironment as Env;
		// of its screens, Black_Screen and Button_Screen start hidden.
		cam.AddComponent<InstantiateEnvironment>().Env = Env();
		Add<ObjRotate>("Model").Speed = 30;
	}

	static GameObject Env() {
		var env = Obj("Env");
		var lm = env.AddComponent<Loading_Manager>();
		lm.Loading_Screen = Label("Loading_Screen", env.transform, "Loading...").gameObject;
		lm.Loading_Advance = Label("Loading_Advance", env.transform, "Loading...").gameObject;
		lm.Black_Screen = Obj("Black_Screen", env.transform, false);
		lm.Button_Screen = Label("Button_Screen", env.transform, "Tap to play", false).gameObject;
		env.AddComponent<Ad_Interstitial>().LM = lm;
		env.AddComponent<Ad_Rewarded>();
		env.AddComponent<AnalyticsManager>();
		env.AddComponent<DontDestroy_OnLOad>();
		Engine.MakeAsset(env);
		return env;
	}

	// 2
	public static void Game() {
		var cam = Camera();
		var gm = cam.AddComponent<GameManager>();
		var lvm = cam.AddComponent<Level_Manager>();
		var ui = cam.AddComponent<UI_Manager>();
		Textures(cam);
		var follow = cam.AddComponent<SmoothFollow>();
		// DeleteCollideres is present but starts disabled.
		cam.AddComponent<DeleteCollideres>().enabled = false;

		var bike = Obj("Bike");
		var mc = bike.AddComponent<Motorcycle_Controller>();
		mc.body = Add<Rigidbody>("body", bike.transform);
		mc.body.gameObject.AddComponent<BoxCollider>();
		// The rider is a child of body and carries the trigger collider and BodyTrigger, the
		// object Host.Touch sends OnTriggerEnter through; its Renderer becomes rPlayer while
		// body's becomes rBike.
		var rider = Obj("Rider", mc.body.transform);
		rider.AddComponent<BoxCollider>().isTrigger = true;
		rider.AddComponent<BodyTrigger>();
		gm.rPlayer = rider.AddComponent<Renderer>();
		gm.rBike = mc.body.gameObject.AddComponent<Renderer>();
		mc.frontFork = Add<Rigidbody>("frontFork", bike.transform);
		mc.rearFork = Add<Rigidbody>("rearFork", bike.transform);
		mc.frontWheel = Add<Rigidbody>("frontWheel", bike.transform);
		mc.rearWheel = Add<Rigidbody>("rearWheel", bike.transform);
		// The camera follows the body, not the Bike root.
		follow.target = mc.body.transform;

		var canvas = Obj("Canvas").transform;
		var timer = canvas.gameObject.AddComponent<Timer>();
		var sm = canvas.gameObject.AddComponent<Score_Manager>();
		ui.Panel_GamePlay = Obj("Panel_GamePlay", canvas);
		timer.T_Timer = Label("T_Timer", ui.Panel_GamePlay.transform);
		timer.isTimerActive = true;
		sm.T_Conis = Label("T_Conis", ui.Panel_GamePlay.transform);
		ui.Panel_Pause = Obj("Panel_Pause", canvas);
		ui.Panel_Finish = Obj("Panel_Finish", canvas);
		var finish = ui.Panel_Finish.transform;
		ui.Star_1 = Obj("Star_1", finish);
		ui.Star_2 = Obj("Star_2", finish);
		ui.Star_3 = Obj("Star_3", finish);
		ui.T_Coins = Label("T_Coins", finish);
		ui.T_Score = Label("T_Score", finish);
		ui.T_Time = Label("T_Time", finish);
		ui.NextButton = Obj("NextButton", finish);
		// EndText starts hidden on the finish panel.
		ui.EndText = Label("EndText", finish, "You have finished every level!", false).gameObject;
		ui.Panel_Crash = Obj("Panel_Crash", canvas);
		ui.SM = sm;
		ui.T = timer;

		gm.SM = sm;
		gm.T = timer;
		gm.UM = ui;
		gm.Popup_Crash = Obj("Popup_Crash", canvas);
		gm.ColorON = new Color(0, 1, 0);
		gm.ColorOFF = new Color(1, 0, 0);

		lvm.Bike = bike;
		lvm.T = timer;
		lvm.DefaultLevel = 1;
		// Levels and StartPoint share an index: start point n is a root object at x = 10 * n, so
		// level 3 starts at 30, apart from its level's objects.
		for (int n = 1; n <= 25; n++) {
			lvm.Levels.Add(Level(n));
			var start = Obj("StartPoint_" + n).transform;
			start.position = new Vector3(10 * n, 0, 0);
			lvm.StartPoint.Add(start);
		}
	}

	/// <summary>
	/// Positions are local to the level root, which stays at the origin: for level 2 the checkpoint
	/// is at (70, 5, 0), Rock at 90, Skull at 100, ContainerThru at 110 and Finish at 120.
	/// </summary>
	static GameObject Level(int n) {
		var level = Obj("Level_" + n);
		var t = level.transform;
		Add<BoxCollider>("Ground", t);
		var cp = Obj("Checkpoint", t);
		cp.transform.localPosition = new Vector3(10 * n + 50, 5, 0);
		cp.AddComponent<BoxCollider>();
		cp.AddComponent<AudioSource>();
		cp.AddComponent<Rigidbody>();
		cp.AddComponent<Checkpoint>().MyObject = Add<Renderer>("Flag", cp.transform).gameObject;
		Add<BoxCollider>("Rock", t).transform.localPosition = new Vector3(10 * n + 70, 0, 0);
		Add<BoxCollider>("Skull", t).transform.localPosition = new Vector3(10 * n + 80, 0, 0);
		Add<BoxCollider>("ContainerThru", t).transform.localPosition = new Vector3(10 * n + 90, 0, 0);
		var finishLine = Add<BoxCollider>("Finish", t);
		// Finish is the only object given a tag; all others keep Untagged.
		finishLine.tag = "Finish";
		finishLine.transform.localPosition = new Vector3(10 * n + 100, 0, 0);
		Engine.MakeAsset(level);
		return level;
	}

	// 3
	public static void Store() {
		var cam = Camera();
		Textures(cam);
		var st = cam.AddComponent<Store>();
		st.rBike = Add<Renderer>("Bike");
		st.rPlayer = Add<Renderer>("Player");
		// Bike and rider each cost 1000; Prompt starts hidden.
		st.PriceBike = 1000;
		st.PricePlayer = 1000;
		var canvas = Obj("Canvas").transform;
		st.ButtonBuyBike = Obj("ButtonBuyBike", canvas);
		st.ButtonSelectBike = Obj("ButtonSelectBike", canvas);
		st.ButtonBuyPlayer = Obj("ButtonBuyPlayer", canvas);
		st.ButtonSelectPlayer = Obj("ButtonSelectPlayer", canvas);
		st.T_PriceBike = Label("T_PriceBike", canvas);
		st.T_PricePlayer = Label("T_PricePlayer", canvas);
		st.T_Money = Label("T_Money", canvas);
		st.T_Upgrade = Label("T_Upgrade", canvas, "Upgrade bike for $2500");
		st.Prompt = Label("Prompt", canvas, "Not enough money", false).gameObject;
		// ExtraCredits carries VideoAd_For_ExtraCredits, with its default amount of 500, beside
		// the rewarded-video and shine scripts.
		var extra = Obj("ExtraCredits", canvas);
		extra.AddComponent<CanvasGroup>();
		extra.AddComponent<ShineScript>();
		extra.AddComponent<Check_RewardedVideo>();
		extra.AddComponent<VideoAd_For_ExtraCredits>();
	}
}
