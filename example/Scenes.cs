// The game's scenes, built in code as the engine would load them: the objects the scripts look up or
// are wired to, with their inspector values. Models, sounds and art are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>Registers the scenes in build order (0 Splash .. 6 Demo) and the Resources assets.</summary>
	public static void Register()
	{
		// Call order sets the build index; LoadTheLevel 3 reaches LevelSelection in the tests, so
		// inserting a scene shifts every later index.
		Loop.AddScene("Splash", () => Obj("Splash").AddComponent<splash>());
		Loop.AddScene("MainMenu", MainMenu);
		Loop.AddScene("Gun_Selection", GunSelectionScene);
		Loop.AddScene("LevelSelection", LevelSelection);
		Loop.AddScene("Cutscn", () => Obj("Cutscn").AddComponent<levels>());
		Loop.AddScene("GamePlay", GamePlayScene);
		Loop.AddScene("Demo", Demo);
		// Enemy drops, touched in the tests as Pickup_Doller(Clone) and Pickup_Key(Clone).
		Loop.AddAsset("Pickup_Doller", Solid("Pickup_Doller", null, "Cash"));
		Loop.AddAsset("Pickup_Key", Solid("Pickup_Key", null, "Key"));
	}

	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent?.transform;
		// Inactive objects are not found by name, so the tests see them as absent until a script
		// shows them.
		if (!active) g.SetActive(false);
		return g;
	}

	/// <summary>An object with a Collider, so that it can be touched.</summary>
	static GameObject Solid(string name, GameObject parent, string tag)
	{
		var g = Obj(name, parent, tag);
		g.AddComponent<Collider>();
		return g;
	}

	static T Add<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component, new()
	{
		return Obj(name, parent, tag).AddComponent<T>();
	}

	static void MainMenu()
	{
		var m = Obj("MainMenu").AddComponent<main_menu_script>();
		m.SoundON = Obj("SoundON");
		m.SoundOFF = Obj("SoundOFF", active: false);
		m.Loading = Obj("Loading", active: false);
		m.CreaditScreen = Obj("Credits", active: false);
		m.Dialog_AdsPurchased = Obj("Dialog_AdsPurchased", active: false);
		m.Dialog_AdsNotPurchased = Obj("Dialog_AdsNotPurchased", active: false);
		m.Buy_Dialog = Obj("Buy_Dialog", active: false);
		m.removeadsbtn = Obj("RemoveAdsBtn");
	}

	static void GunSelectionScene()
	{
		var s = Obj("GunSelection").AddComponent<GunSelection>();
		s.guns = new Transform[5];
		s.gunsSpecs = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			s.guns[i] = Obj("Gun" + i).transform;
			s.gunsSpecs[i] = Obj("Specs" + i);
		}
		// One price per gun, index for index with guns and gunsSpecs. Gun 0 costs nothing, and
		// unlocking gun 1 from 500 HighScore leaves 300.
		s.prices = new[] { 0, 200, 400, 600, 800 };
		s.price2 = Add<Text>("PriceLabel");
		s.price = Add<Text>("Price");
		s.cash = Add<Text>("CashLabel");
		s.lockBtn = Obj("LockBtn");
		s.unlockbtn = Obj("UnlockBtn");
		s.selectbtn = Obj("SelectBtn");
		s.storeDialog = Obj("StoreDialog");
		s.cashDialog = Obj("CashDialog");
		s.FreeGoldIcon = Obj("FreeGoldIcon", active: false);
		s.RVloadingPanel = Obj("RVLoading", active: false);
		s.RVFailurePanel = Obj("RVFailure", active: false);
		s.loadingScreenBG = Obj("LoadingBG", active: false);
		s.fillImage = Add<Image>("Fill", s.loadingScreenBG);
		s.fillImage.gameObject.SetActive(false);
		// Selecting a gun hides this object.
		Obj("Player");
	}

	static void LevelSelection()
	{
		var l = Obj("LevelSelection").AddComponent<LevelsSceneScript>();
		l.levels = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			var button = Add<Button>("Level" + i);
			// The script enables the buttons up to the opl pref.
			button.interactable = false;
			l.levels[i] = button.gameObject;
		}
		l.Loading = Obj("Loading", active: false);
	}

	static void GamePlayScene()
	{
		var gp = Obj("GamePlay").AddComponent<GamePlay>();
		gp.ObjectivePanel = Obj("ObjectivePanel", active: false);
		gp.ObjectivePanelText = Add<Text>("ObjectiveText", gp.ObjectivePanel);
		gp.GameCompletePanel = Obj("GameCompletePanel", active: false);
		gp.GameOverPanel = Obj("GameOverPanel", active: false);
		gp.GamePausePanel = Obj("GamePausePanel", active: false);
		gp.Loading = Obj("Loading", active: false);
		Add<Text>("CashAmount", null, "CashAmount");
		Add<Text>("Txt_Time");
		Obj("vShooterDisplayWeapon_Standalone 1(Clone)");
		Add<AudioSource>("CollectSound");
		Add<AudioSource>("Thankyou");
		Solid("Bullet", null, "PlayerBullet");

		var player = gp.Player = Obj("Player", null, "Player");
		var ps = player.AddComponent<PlayerScript>();
		ps.weapons = Obj("Weapons", player);
		// Weapon1..Weapon4 follow gun indices: choosing gun 3 shows only Weapon3.
		for (int i = 1; i <= 4; i++) Obj("Weapon" + i, ps.weapons, active: false);
		ps.WeaponONOFF = true;
		ps.PlayerDefaultAnimator = new RuntimeAnimatorController { name = "Default" };
		ps.PlayerOpenDoorAnimator = new RuntimeAnimatorController { name = "OpenDoor" };
		player.AddComponent<Invector.CharacterController.vThirdPersonController>().currentHealth = 100;
		player.AddComponent<Animator>().runtimeAnimatorController = ps.PlayerDefaultAnimator;

		gp.levels = Obj("Levels");
		gp.PlayerPosition = Obj("PlayerPositions");
		for (int n = 0; n < 10; n++)
		{
			// Point n and Level n share x = 100·n, e.g. (300, 0, 0) for level 3. OK moves the
			// player to its point.
			Obj("Point" + n, gp.PlayerPosition).transform.position = new Vector3(100 * n, 0, 0);
			Level(n, Obj("Level" + n, gp.levels, active: false), new Vector3(100 * n, 0, 0));
		}
	}

	/// <summary>One level: its four objective containers, a laser, and the doors and friend some levels have.</summary>
	static void Level(int n, GameObject level, Vector3 at)
	{
		var enemy = Solid("Enemy", Obj("Enemies", level, "Enemies"), "Untagged");
		enemy.transform.position = at + new Vector3(10, 0, 10);
		// Each PlayerBullet takes 25: three shots leave 25, and the fourth kills.
		enemy.AddComponent<AIBehaviourSik>().currentHealth = 100;
		enemy.AddComponent<EnemyHealth>();
		// Removed 3 s after death.
		enemy.AddComponent<EnemyDead>().timeofDeath = 3;
		var drop = enemy.AddComponent<Spawn_Health>();
		// Even levels drop cash, odd ones a key.
		drop.Cash = n % 2 == 0;
		drop.Key = !drop.Cash;

		// Only level 8's exit starts hidden; it shows once the enemies and cash are gone.
		Solid("ExitTrigger", Obj("Exit", Obj("DoorsTU", level, "DoorsTU"), active: n != 8), "level9");
		var keys = Obj("KeysTF", level, "KeysTF");
		Solid("Key", keys, "Key");
		if (n == 2) Solid("Usb", keys, "Usb");
		Solid("Cash", Obj("CashTC", level, "CashTC"), "Cash");
		Solid("Laser", level, "laser");

		// Doors are on levels 2 and 4–7, with two leaves on 2 and 4. Out is the door's child 0,
		// ahead of the leaves.
		if (n == 2 || n >= 4 && n <= 7)
		{
			var trigger = Solid("DoorTrigger", level, "OpenDoor");
			Obj("Lock", trigger);
			Obj("Stand", trigger).transform.position = at + new Vector3(20, 0, 0);
			var door = Obj("Doorlevel" + (n + 1), level);
			Obj("Out", door).transform.position = at + new Vector3(30, 0, 0);
			for (int i = 1; i <= (n == 2 || n == 4 ? 2 : 1); i++) Obj("Leaf" + i, door).AddComponent<Animator>().enabled = false;
		}
		if (n == 6)
		{
			var friend = Obj("FriendTE", level);
			friend.transform.position = at;
			// The friend stays still until EscapeFriend enables the controller and TraficAI.
			friend.AddComponent<CharacterController>().enabled = false;
			friend.AddComponent<Animator>();
			var ai = friend.AddComponent<TraficAI>();
			ai.enabled = false;
			ai.Human = true;
			ai.gravity = 0;
			ai.speed = 4;
			ai.rotationSpeed = 5;
			ai.Points = Obj("FriendPath", level);
			ai.wayPoints = new Transform[2];
			Obj("Gate", ai.Points).transform.position = at + new Vector3(0, 0, 20);
			Obj("Yard", ai.Points).transform.position = at + new Vector3(20, 0, 20);
		}
	}

	static void Demo()
	{
		var player = Obj("Player");
		player.AddComponent<vShooterManager>().rWeapon = Obj("Rifle", player);
		Add<Sample>("AimButton").Player = player;
		// Must match the enemies' tag below; time stops once both are gone.
		Add<EnemyManager>("EnemyManager").whatTag = "Enemy";
		for (int i = 1; i <= 2; i++)
		{
			var enemy = Solid("Enemy" + i, null, "Enemy");
			enemy.AddComponent<AIBehaviourSik>().currentHealth = 100;
			enemy.AddComponent<EnemyHealth>();
			enemy.AddComponent<EnemyDead>().timeofDeath = 1;
		}
		Solid("Bullet", null, "PlayerBullet");
		var opener = Obj("DoorOpener");
		opener.AddComponent<OpenDoor>().Currentdoor = Add<Animator>("Door", opener).gameObject;
		Add<RotationScript>("Fan").y = 90;
		var uv = Add<vAnimateUV>("Water");
		uv._renderer = uv.gameObject.AddComponent<Renderer>();
		uv.speed = new Vector2(0.5f, 0.25f);

		var car = Obj("Car");
		car.AddComponent<CharacterController>();
		var ai = car.AddComponent<TraficAI>();
		ai.speed = 10;
		ai.rotationSpeed = 4;
		ai.Tyer_speed = 300;
		ai.tyer = new Transform[4];
		for (int i = 0; i < 4; i++) ai.tyer[i] = Obj("Tyre" + i, car).transform;
		ai.Points = Obj("Waypoints");
		ai.wayPoints = new Transform[3];
		// The car starts at the origin and must reach these in order 0, 1, 2, then 0 again.
		Obj("Waypoint0", ai.Points).transform.position = new Vector3(0, 0, 20);
		Obj("Waypoint1", ai.Points).transform.position = new Vector3(20, 0, 20);
		Obj("Waypoint2", ai.Points).transform.position = new Vector3(20, 0, 0);
	}
}
