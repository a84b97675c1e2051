// A test for each job of the scripts. They share Unity's static state: one at a time.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test builds its objects in the one static Scene, and only the buildings tests clear it, so
/// objects from earlier tests stay; tests that look objects up by tag use tags no other test makes,
/// or clear the Scene first.
/// </summary>
public class JobTests
{
	// A script on its own GameObject, its textures set, its GUITexture (if any) on screen at (0, 0, 100, 100).
	static T Script<T>() where T : MonoBehaviour
	{
		// Unlike the example's Add, every button gets the same inset (0, 0, 100, 100), so the
		// default touch at (50, 50) lands on it and a touch at x 500 misses.
		T script = new GameObject(typeof(T).Name).AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.FieldType == typeof(Texture2D))
				field.SetValue(script, new Texture2D { name = field.Name });
		if (script.guiTexture != null)
			script.guiTexture.pixelInset = new Rect(0, 0, 100, 100);
		return script;
	}

	// One frame: a touch, at (50, 50) on the button unless told otherwise, and another finger if asked; then the message.
	static void Frame(Component script, TouchPhase phase, float x = 50, float y = 50, string message = "Update", int fingers = 1)
	{
		// Builds two touches and keeps the first fingers of them: 1 keeps only the test's touch, 2
		// adds one at (500, 500), off the button, whose phase defaults to Began; more than 2
		// throws. This checks that a script picks the touch on its button out of several.
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) }, new Touch { position = new Vector2(500, 500) } }[..fingers];
		// Only this script's object gets the message, not the whole scene.
		script.gameObject.SendMessage(message);
	}

	/// <summary>
	/// The texture's name is the name of the field it came from, set by Script.
	/// </summary>
	static string Shown(Component button) => button.guiTexture.texture.name;

	static Collider Player()
	{
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		return player.AddComponent<Collider>();
	}

	// Receives the weapon controls' notifications.
	class Weapon : MonoBehaviour
	{
		/// <summary>
		/// Appends rather than overwrites, so one string shows both the order and the count of the
		/// notifications received.
		/// </summary>
		public string Received = "";
		void Aiming() => Received += "Aiming ";
		void SwitchMode() => Received += "SwitchMode ";
		void Pickupz() => Received += "Pickupz ";
		void Pickupzn() => Received += "Pickupzn ";
	}

	[Fact]
	public void HandBrakeIsSetWhenATouchBeginsOnItAndReleasedWhenItEnds()
	{
		// The hand-brake values are statics that outlive a test, so they are zeroed first.
		CarMain.BrakeHand = BusMain.BusBrakeHand = 0;
		BrakeButton brake = Script<BrakeButton>();
		Frame(brake, TouchPhase.Began);
		Assert.Equal(1, CarMain.BrakeHand);
		Assert.Equal(1, BusMain.BusBrakeHand);
		Assert.Equal("BrakeNot", Shown(brake));
		Frame(brake, TouchPhase.Ended);
		Assert.Equal(0, CarMain.BrakeHand);
		Assert.Equal(0, BusMain.BusBrakeHand);
		Assert.Equal("BrakeTexture", Shown(brake));
		// A press, then a release that ends at x 500, off the button, must still let the brake
		// off.
		Frame(brake, TouchPhase.Began);
		Frame(brake, TouchPhase.Ended, 500);
		Assert.Equal(0, CarMain.BrakeHand);
		Assert.Equal("BrakeTexture", Shown(brake));
	}

	[Fact]
	public void ThrottleIsOpenedByATouchOnItAndShowsFireNotForATouchElsewhere()
	{
		CarMain.AxisV = 0;
		ShootButton shoot = Script<ShootButton>();
		// A Stationary touch, with a second finger elsewhere, is enough to hold the throttle open.
		Frame(shoot, TouchPhase.Stationary, fingers: 2);
		Assert.Equal(1, CarMain.AxisV);
		Assert.Equal("FireTexture", Shown(shoot));
		// A touch off the button shows the FireNot texture; the throttle value is not checked
		// here.
		Frame(shoot, TouchPhase.Stationary, 500);
		Assert.Equal("FireNot", Shown(shoot));
	}

	[Fact]
	public void SteeringTurnsBothFrontWheelsWhileTouchedAndBackWhenReleased()
	{
		SwapWeaponButton swap = Script<SwapWeaponButton>();
		ReloadWeaponButton reload = Script<ReloadWeaponButton>();
		swap.FrontLeftWheel = reload.FrontLeftWheel = new GameObject("FrontLeft").transform;
		swap.FrontRightWheel = reload.FrontRightWheel = new GameObject("FrontRight").transform;
		Frame(swap, TouchPhase.Began);
		Assert.Equal(40, swap.FrontLeftWheel.localEulerAngles.y);
		Assert.Equal(40, swap.FrontRightWheel.localEulerAngles.y);
		Assert.Equal("SwapTexture", Shown(swap));
		// Reload turns the same shared wheels the other way, to -40.
		Frame(reload, TouchPhase.Began);
		Assert.Equal(-40, swap.FrontLeftWheel.localEulerAngles.y);
		Assert.Equal(-40, swap.FrontRightWheel.localEulerAngles.y);
		Assert.Equal("ReloadTexture", Shown(reload));
		// Ending the touch on reload straightens both wheels to 0 and shows ReloadNot.
		Frame(reload, TouchPhase.Ended);
		Assert.Equal(0, swap.FrontLeftWheel.localEulerAngles.y);
		Assert.Equal(0, swap.FrontRightWheel.localEulerAngles.y);
		Assert.Equal("ReloadNot", Shown(reload));
		// As with the brake, a release that ends off the button still straightens the wheels.
		Frame(reload, TouchPhase.Began);
		Frame(reload, TouchPhase.Ended, 500);
		Assert.Equal(0, swap.FrontLeftWheel.localEulerAngles.y);
	}

	[Fact]
	public void PedalLightsShowPressedWhileTouchedAndNotForATouchElsewhere()
	{
		DriveButton drive = Script<DriveButton>();
		BrakingButton braking = Script<BrakingButton>();
		ReversingButton reversing = Script<ReversingButton>();
		Frame(drive, TouchPhase.Began, fingers: 2);
		Frame(braking, TouchPhase.Began, fingers: 2);
		Frame(reversing, TouchPhase.Began, fingers: 2);
		Assert.Equal(new[] { "DriveTexture", "BrakingTexture", "ReversingTexture" }, new[] { Shown(drive), Shown(braking), Shown(reversing) });
		// A moving touch off the button turns each light back to its Not texture.
		Frame(drive, TouchPhase.Moved, 500);
		Frame(braking, TouchPhase.Moved, 500);
		Frame(reversing, TouchPhase.Moved, 500);
		Assert.Equal(new[] { "DriveNot", "BrakingNot", "ReversingNot" }, new[] { Shown(drive), Shown(braking), Shown(reversing) });
	}

	[Fact]
	public void TurboButtonGivesAllFourWheelsTorque()
	{
		// The touch below is worked out from this size: x 930 is 1280 - 350, and GUI.Button flips
		// y to 720 - 125 = 595 from the top.
		Screen.width = 1280;
		Screen.height = 720;
		CarButtons car = Script<CarButtons>();
		WheelCollider[] wheels = new WheelCollider[4];
		for (int i = 0; i < 4; i++)
			wheels[i] = new GameObject("Wheel").AddComponent<WheelCollider>();
		car.FrontLeftWheel = wheels[0];
		car.FrontRightWheel = wheels[1];
		car.BackLeftWheel = wheels[2];
		car.BackRightWheel = wheels[3];
		// Delivered with OnGUI, where the GUI button is read; GUI.Button counts only a Began
		// touch.
		Frame(car, TouchPhase.Began, 930, 125, "OnGUI");
		// All four wheels, front and back, must have torque 40.
		Assert.All(wheels, wheel => Assert.Equal(40, wheel.motorTorque));
	}

	[Fact]
	public void CarEntryShowsTheEnterButtonInTheTriggerAndItsTouchSetsTheFlag()
	{
		Collider player = Player();
		CarEnterTrigger trigger = Script<CarEnterTrigger>();
		CarEnterButton enter = Script<CarEnterButton>();
		trigger.VehicleEnterScript = enter.gameObject;
		// The enter button starts inactive so the test can see the trigger turn it on.
		enter.gameObject.SetActive(false);
		trigger.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.True(enter.gameObject.activeSelf);
		Frame(enter, TouchPhase.Began, fingers: 2);
		Assert.True(CarEnterButton.CarDriverEntered);
		Assert.Equal("CarEnteredTexture", Shown(enter));
		// Ending the touch clears the flag again.
		Frame(enter, TouchPhase.Ended);
		Assert.False(CarEnterButton.CarDriverEntered);
		trigger.gameObject.SendMessage("OnTriggerExit", player);
		Assert.False(enter.gameObject.activeSelf);
	}

	[Fact]
	public void BusEntryTouchSetsTheFlagAndAnyOtherTouchClearsIt()
	{
		BusEnterButton enter = Script<BusEnterButton>();
		Frame(enter, TouchPhase.Began, fingers: 2);
		Assert.True(BusEnterButton.BusEntered);
		Assert.Equal("BusEnterTexture", Shown(enter));
		// A Began touch off the button clears the flag, not only an ending one.
		Frame(enter, TouchPhase.Began, 500);
		Assert.False(BusEnterButton.BusEntered);
	}

	// Car and bus exit: the exit button's touch sets the flag; the exit script's next Update gets the player out.
	static void AssertExit(MonoBehaviour button, dynamic exit, Func<bool> exited)
	{
		// Takes the exit script as dynamic so CarExit and BusExit are given the same parts and
		// checked for the same outcome.
		GameObject car = new GameObject("Vehicle");
		Transform player = new GameObject("Player").transform;
		player.parent = car.transform;
		// The player starts seated: inside the vehicle, hidden and tilted.
		player.gameObject.SetActive(false);
		player.localEulerAngles = new Vector3(10, 90, 5);
		exit.MyPlayer = player;
		exit.CarMainObject = car;
		exit.MyVehicleCamera = new GameObject("VehicleCamera");
		exit.FpsControls = new GameObject("FpsControls");
		exit.FpsControls.SetActive(false);
		exit.ExitVehicleButton = button.gameObject;
		exit.Driver = new GameObject("Driver");
		exit.PlayerBeacon = new GameObject("Beacon");
		exit.VehicleExit = new GameObject("VehicleExit").transform;
		exit.VehicleExit.position = new Vector3(5, 0, 7);
		// The press alone only sets the flag; the player stays in until the exit script's Update.
		Frame(button, TouchPhase.Began, fingers: 2);
		Assert.True(exited());
		// The exit script's Update acts on the flag and clears it.
		exit.gameObject.SendMessage("Update");
		Assert.False(exited());
		// Each part tied to driving must end up inactive, the exit button among them.
		foreach (GameObject off in new GameObject[] { car, exit.MyVehicleCamera, button.gameObject, exit.PlayerBeacon, exit.Driver })
			Assert.False(off.activeSelf);
		Assert.True(player.gameObject.activeSelf && exit.FpsControls.activeSelf);
		Assert.Null(player.parent);
		// The exit point is (5, 0, 7) and the player lands at (5, 1, 8): one unit up and one
		// forward along z.
		Assert.Equal(new Vector3(5, 1, 8), player.position);
		// The tilt on x and z is dropped, and the y turn of 90 is kept.
		Assert.Equal(new Vector3(0, 90, 0), player.localEulerAngles);
	}

	[Fact]
	public void CarExitPutsThePlayerOutOfTheCar()
	{
		AssertExit(Script<CarExitButton>(), Script<CarExit>(), () => CarExitButton.CarDriverExited);
	}

	[Fact]
	public void BusExitPutsThePlayerOutOfTheBus()
	{
		AssertExit(Script<BusExitButton>(), Script<BusExit>(), () => BusExitButton.BusExited);
	}

	// Buying ammo and health: a touch that begins on the button puts a copy of the prefab at the player; one that ends spends 100.
	static void AssertBuy(MonoBehaviour button, dynamic shop, GameObject prefab)
	{
		// Gold is a static shared with other tests, so it is reset: one purchase of 100 leaves
		// 400.
		CashDisplay.gold = 500;
		shop.MyPlayer = new GameObject("Player");
		shop.MyPlayer.transform.position = new Vector3(3, 0, 4);
		Frame(button, TouchPhase.Began);
		// The prefab is outside the scene, so the object found by its tag is the copy.
		GameObject copy = GameObject.FindWithTag(prefab.tag);
		// Instantiate names a copy after its source with "(Clone)" added.
		Assert.Equal(prefab.name + "(Clone)", copy.name);
		Assert.Equal(new Vector3(3, 0, 4), copy.transform.position);
		// The copy appears when the touch begins; gold is spent when it ends.
		Frame(button, TouchPhase.Ended);
		Assert.Equal(400, CashDisplay.gold);
	}

	static GameObject Prefab(string name)
	{
		// inScene false keeps the prefab out of Scene, as an asset.
		GameObject prefab = new GameObject(name, false);
		prefab.tag = name;
		return prefab;
	}

	[Fact]
	public void BuyAmmoPutsAmmoAtThePlayerAndSpendsGold()
	{
		BuyAmmoButton shop = Script<BuyAmmoButton>();
		shop.AmmoPrefab = Prefab("Ammo");
		AssertBuy(shop, shop, shop.AmmoPrefab);
	}

	[Fact]
	public void BuyHealthPutsHealthAtThePlayerAndSpendsGold()
	{
		BuyHealthButton shop = Script<BuyHealthButton>();
		shop.HealthPrefab = Prefab("Health");
		AssertBuy(shop, shop, shop.HealthPrefab);
	}

	[Fact]
	public void ATouchThatIsNotOnTheButtonBuysNothing()
	{
		CashDisplay.gold = 500;
		BuyAmmoButton shop = Script<BuyAmmoButton>();
		// A tag of its own: ammo copies left by the ammo test would otherwise be found and fail
		// the null check.
		shop.AmmoPrefab = Prefab("Bullets");
		shop.MyPlayer = new GameObject("Player");
		// Both the press and the release are off the button, at x 500.
		Frame(shop, TouchPhase.Began, 500);
		Frame(shop, TouchPhase.Ended, 500);
		Assert.Null(GameObject.FindWithTag("Bullets"));
		Assert.Equal(500, CashDisplay.gold);
	}

	[Fact]
	public void WeaponControlsPostTheirNotificationsToEachObserver()
	{
		// A new weapon observer; the center is static, so its observers stay registered after the
		// test.
		Weapon weapon = new GameObject("Weapon").AddComponent<Weapon>();
		foreach (string name in new[] { "Aiming", "SwitchMode", "Pickupz", "Pickupzn" })
			NotificationCenter.DefaultCenter().AddObserver(weapon, name);
		Frame(Script<ScopeButton>(), TouchPhase.Began);
		Frame(Script<LauncherModeButton>(), TouchPhase.Began);
		TakeItemButton take = Script<TakeItemButton>();
		// The take-item button posts on both phases, Pickupz when the touch begins and Pickupzn
		// when it ends, as the expected string shows.
		Frame(take, TouchPhase.Began);
		Frame(take, TouchPhase.Ended);
		Assert.Equal("Aiming SwitchMode Pickupz Pickupzn ", weapon.Received);
	}

	// The buildings: the spawn trigger spawns them, the destroy trigger takes them and the stray enemy away.
	static BuildingsSpawn Buildings(out BuildingDestroy destroy)
	{
		BuildingsSpawn spawn = Script<BuildingsSpawn>();
		// The spawn script's own object is its trigger, and the destroy script is pointed at the
		// same object so it can turn spawning back on.
		spawn.SpawnTrigger = spawn.gameObject;
		spawn.TagToSpawn = "Buildings";
		spawn.BuildingsPrefab = Prefab("Buildings");
		spawn.BuildingsPrefab.transform.position = new Vector3(0, 0, 100);
		destroy = Script<BuildingDestroy>();
		destroy.SpawnTrigger = spawn.gameObject;
		destroy.TagToDestroy = "Buildings";
		destroy.StrayEnemyTag = "Enemy";
		return spawn;
	}

	[Fact]
	public void BuildingsAreSpawnedOnEnteringAndDestroyedOnLeaving()
	{
		// Cleared so tags left by earlier tests cannot change what the lookups find.
		GameObject.Scene.Clear();
		BuildingsSpawn spawn = Buildings(out BuildingDestroy destroy);
		new GameObject("Enemy").tag = "Enemy";
		Collider player = Player();
		spawn.gameObject.SendMessage("OnTriggerEnter", player);
		// The spawned buildings take the prefab's position, (0, 0, 100).
		Assert.Equal(new Vector3(0, 0, 100), GameObject.FindWithTag("Buildings").transform.position);
		// The spawn trigger turns itself off once it has spawned.
		Assert.False(spawn.gameObject.activeSelf);
		destroy.gameObject.SendMessage("OnTriggerExit", player);
		Assert.Null(GameObject.FindWithTag("Buildings"));
		// Leaving the destroy trigger removes the stray enemy along with the buildings.
		Assert.Null(GameObject.FindWithTag("Enemy"));
		Assert.True(spawn.gameObject.activeSelf);
	}

	[Fact]
	public void NoBuildingsAreSpawnedWhileTheyStillStand()
	{
		GameObject.Scene.Clear();
		BuildingsSpawn spawn = Buildings(out _);
		// A building already standing: entering must not add a second, and the trigger stays on.
		new GameObject("Standing").tag = "Buildings";
		spawn.gameObject.SendMessage("OnTriggerEnter", Player());
		Assert.Single(GameObject.FindGameObjectsWithTag("Buildings"));
		Assert.True(spawn.gameObject.activeSelf);
	}

	[Fact]
	public void StartGameLoadsTheFirstLevel()
	{
		StartGameButton start = Script<StartGameButton>();
		start.SceneOne = "LevelOne";
		Frame(start, TouchPhase.Began);
		Assert.Equal("LevelOne", Application.loadedLevelName);
	}

	[Fact]
	public void UpgradeOpensTheFullVersionsStorePage()
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// OpenURL only writes the URL to the console, so the console is swapped for a StringWriter
		// to catch it.
		Console.SetOut(output);
		Frame(Script<UpgradeButton>(), TouchPhase.Began);
		// Restored before the assertion so later output goes to the real console.
		Console.SetOut(console);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.game.full", output.ToString());
	}

	[Fact]
	public void AdsAreAskedForOnAndroidOnly()
	{
		Screen.width = 1280;
		Screen.height = 720;
		// Calls is a static list that outlives a test, so it is emptied first.
		AdunionUnityIns.Instance.Calls.Clear();
		QuatanexGamesButton games = Script<QuatanexGamesButton>();
		QuatanexFullScreen fullScreen = Script<QuatanexFullScreen>();
		foreach (RuntimePlatform platform in new[] { RuntimePlatform.LinuxPlayer, RuntimePlatform.Android })
		{
			// Each pass runs both Awakes, then both scripts' OnGUI with a touch at (1225, 660), 60
			// pixels from the top in GUI terms, then one more OnGUI for the full-screen script
			// with the same touch still set.
			Application.platform = platform;
			games.gameObject.SendMessage("Awake");
			fullScreen.gameObject.SendMessage("Awake");
			Frame(games, TouchPhase.Began, 1225, 660, "OnGUI");
			Frame(fullScreen, TouchPhase.Began, 1225, 660, "OnGUI");
			fullScreen.gameObject.SendMessage("OnGUI");
		}
		// Set back because the platform is static and later tests would otherwise run as on
		// Android.
		Application.platform = RuntimePlatform.LinuxPlayer;
		// The four calls must come in this exact order over both passes.
		Assert.Equal(new[] { "InitAdunionInsCs", "ShowFullScreenAdCs gameexit", "ShowFullScreenAdCs gamedefault", "ShowFullScreenAdCs gameexit" }, AdunionUnityIns.Instance.Calls);
	}
}
