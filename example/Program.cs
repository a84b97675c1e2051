// The start: Unity's part for one scene holding each script of src/; prints what each step changed in the game.
using System;
using System.Reflection;
using UnityEngine;

// Receives the weapon controls' notifications.
class Weapon : MonoBehaviour
{
	/// <summary>
	/// Holds only the last notification delivered: each handler overwrites it, so each
	/// weapon-control step prints the notification that control just posted.
	/// </summary>
	public string Received;
	/// <summary>
	/// The handlers take no parameter, so SendMessage calls them with no arguments and the sender
	/// that PostNotification passes is dropped; being private does not stop them, since SendMessage
	/// also looks up non-public methods.
	/// </summary>
	void Aiming() => Received = "Aiming";
	void SwitchMode() => Received = "SwitchMode";
	void Pickupz() => Received = "Pickupz";
	void Pickupzn() => Received = "Pickupzn";
}

/// <summary>
/// Builds one scene with every script and wires their fields, then runs a fixed order of frames,
/// taps and trigger crossings; the steps share the scene, the statics and one player, so each step
/// starts from the state the earlier ones left.
/// </summary>
static class Program
{
	/// <summary>
	/// Counts the buttons placed so far; each GUITexture goes 70 pixels right of the one before, so
	/// the 64-pixel buttons never overlap and a touch at one's centre hits only that one. Example:
	/// the third button (slots 2) covers x 140 to 204.
	/// </summary>
	static int slots;

	// A script on its own GameObject, blank textures as its art, its GUITexture (if any) in the next place on screen.
	static T Add<T>() where T : MonoBehaviour
	{
		// AddComponent first adds any type named by the script's RequireComponent attributes, so a
		// GUITexture exists only for scripts that ask for one; the null check below skips the
		// others.
		T script = new GameObject(typeof(T).Name).AddComponent<T>();
		// GetFields returns public fields only; each Texture2D field gets a texture named after
		// the field, which is how Shown tells which texture a button is showing.
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.FieldType == typeof(Texture2D))
				field.SetValue(script, new Texture2D { name = field.Name });
		if (script.guiTexture != null)
			script.guiTexture.pixelInset = new Rect(70 * slots++, 0, 64, 64);
		return script;
	}

	// The parts of a vehicle that its exit script turns off, and where the player gets out.
	static void Vehicle(dynamic exit, GameObject vehicle, Component button, GameObject player, GameObject fps, float exitX)
	{
		// Takes dynamic so the same wiring fills CarExit and BusExit by field name; a field name
		// that does not exist fails only at run time, with a binder exception.
		exit.CarMainObject = vehicle;
		exit.MyVehicleCamera = new GameObject(vehicle.name + "Camera");
		exit.Driver = new GameObject(vehicle.name + "Driver");
		exit.PlayerBeacon = new GameObject("PlayerBeacon");
		exit.VehicleExit = new GameObject(vehicle.name + "Exit").transform;
		// Car and bus get different exit points (x 5 and x 20), so the printed player position
		// shows which exit ran; the tests expect the player one unit up and one forward of this
		// point.
		exit.VehicleExit.position = new Vector3(exitX, 0, 0);
		exit.ExitVehicleButton = button.gameObject;
		// Both vehicles get the same player and FPS controls, so the bus exit starts from whatever
		// the car exit left.
		exit.MyPlayer = player.transform;
		exit.FpsControls = fps;
	}

	static string Exited(dynamic exit) => $"vehicle, camera, exit button, beacon, driver: {exit.CarMainObject.activeSelf} {exit.MyVehicleCamera.activeSelf} {exit.ExitVehicleButton.activeSelf} {exit.PlayerBeacon.activeSelf} {exit.Driver.activeSelf}; player {exit.MyPlayer.gameObject.activeSelf} at {exit.MyPlayer.position}, angles {exit.MyPlayer.localEulerAngles}, parent {exit.MyPlayer.parent?.name}; FPS controls {exit.FpsControls.activeSelf}";

	/// <summary>
	/// Throws if the button has no GUITexture or its texture was never set.
	/// </summary>
	static string Shown(Component button) => "shows " + button.guiTexture.texture.name;

	/// <summary>
	/// changed runs only after the step, so the line reports the state the step left; padding to 28
	/// keeps the results in one column.
	/// </summary>
	static void Print(string step, Func<string> changed) => Console.WriteLine(step.PadRight(28) + changed());

	// A message to every active object, as Unity sends Awake, Update and OnGUI.
	static void Send(string message)
	{
		// Iterates a copy because scripts may create or destroy objects during the message, and
		// changing Scene inside its own foreach would throw; inactive objects, such as the car's
		// enter button before the trigger shows it, get nothing.
		foreach (GameObject found in GameObject.Scene.ToArray())
			if (found.activeSelf)
				found.SendMessage(message);
	}

	// One frame with one touch.
	static void Play(string step, float x, float y, TouchPhase phase, Func<string> changed)
	{
		// Replaces the touch list whole, so each frame has exactly one touch and no touch carries
		// over from the frame before.
		Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
		// Update goes out before OnGUI, as in a Unity frame, and both see this frame's touch.
		Send("Update");
		Send("OnGUI");
		Print(step, changed);
	}

	// A touch that begins on the button, then one that ends on it.
	static void Tap(string step, Component button, Func<string> changed)
	{
		// Aims at the button's centre: its inset is 64 wide from pixelInset.x and 64 high from y
		// 0, so for the button in slot 1 the touch is at (102, 32).
		float x = button.guiTexture.pixelInset.x + 32;
		Play(step + " pressed", x, 32, TouchPhase.Began, changed);
		Play(step + " released", x, 32, TouchPhase.Ended, changed);
	}

	// The player crossing a trigger, as Unity's physics would tell it.
	static void Cross(string step, Component trigger, string message, Collider player, Func<string> changed)
	{
		// Goes to the trigger's object alone, with the player's collider as the argument, so only
		// this trigger reacts.
		trigger.gameObject.SendMessage(message, player);
		Print(step, changed);
	}

	static void Main()
	{
		GameObject player = new GameObject("Player") { tag = "Player" };
		Collider body = player.AddComponent<Collider>();
		GameObject fps = new GameObject("FpsControls");
		// Off at the start; after each exit step Exited shows whether the exit turned it on.
		fps.SetActive(false);
		// Enough gold for both purchases, which the tests expect to cost 100 each.
		CashDisplay.gold = 1000;
		Weapon weapon = new GameObject("Weapon").AddComponent<Weapon>();
		// DefaultCenter is one static instance, so these registrations last for the whole run and
		// reach the weapon whenever a control posts one of the four names.
		foreach (string name in new[] { "Aiming", "SwitchMode", "Pickupz", "Pickupzn" })
			NotificationCenter.DefaultCenter().AddObserver(weapon, name);

		BrakeButton brake = Add<BrakeButton>();
		ShootButton shoot = Add<ShootButton>();
		// These two scripts serve as left and right steering; the tests expect them to turn the
		// front wheels to y 40 and -40.
		SwapWeaponButton steerLeft = Add<SwapWeaponButton>();
		ReloadWeaponButton steerRight = Add<ReloadWeaponButton>();
		DriveButton drive = Add<DriveButton>();
		BrakingButton braking = Add<BrakingButton>();
		ReversingButton reversing = Add<ReversingButton>();
		CarButtons turbo = Add<CarButtons>();
		WheelCollider[] wheels = new WheelCollider[4];
		for (int i = 0; i < 4; i++)
			wheels[i] = new GameObject("Wheel" + i).AddComponent<WheelCollider>();
		turbo.FrontLeftWheel = wheels[0];
		turbo.FrontRightWheel = wheels[1];
		turbo.BackLeftWheel = wheels[2];
		turbo.BackRightWheel = wheels[3];
		// Both steering scripts share the same two front-wheel transforms, so every steering step
		// reads the same angles.
		steerLeft.FrontLeftWheel = steerRight.FrontLeftWheel = wheels[0].transform;
		steerLeft.FrontRightWheel = steerRight.FrontRightWheel = wheels[1].transform;
		Func<string> lights = () => string.Join(", ", Shown(drive), Shown(braking), Shown(reversing));
		Func<string> steering = () => $"front wheels' y angle {wheels[0].transform.localEulerAngles.y} {wheels[1].transform.localEulerAngles.y}";

		CarEnterTrigger carTrigger = Add<CarEnterTrigger>();
		CarEnterButton carEnter = Add<CarEnterButton>();
		carTrigger.VehicleEnterScript = carEnter.gameObject;
		// Hidden until the car trigger turns it on; while it is inactive Send skips it, so a tap
		// cannot reach it.
		carEnter.gameObject.SetActive(false);
		CarExitButton carExitButton = Add<CarExitButton>();
		CarExit carExit = Add<CarExit>();
		Vehicle(carExit, Add<CarMain>().gameObject, carExitButton, player, fps, 5);
		// The player starts seated in the car: parented to it, tilted and inactive, the state the
		// car exit is to undo.
		player.transform.parent = carExit.CarMainObject.transform;
		player.transform.localEulerAngles = new Vector3(10, 90, 5);
		player.SetActive(false);
		BusEnterButton busEnter = Add<BusEnterButton>();
		BusExitButton busExitButton = Add<BusExitButton>();
		BusExit busExit = Add<BusExit>();
		Vehicle(busExit, Add<BusMain>().gameObject, busExitButton, player, fps, 20);

		BuyAmmoButton ammo = Add<BuyAmmoButton>();
		// Made outside the scene (inScene false), so FindWithTag sees nothing until Instantiate
		// puts a tagged copy in.
		ammo.AmmoPrefab = new GameObject("Ammo", false) { tag = "Ammo" };
		ammo.MyPlayer = player;
		BuyHealthButton health = Add<BuyHealthButton>();
		health.HealthPrefab = new GameObject("Health", false) { tag = "Health" };
		health.MyPlayer = player;
		// Each ?. prints an empty place while no copy with that tag is active.
		Func<string> bought = () => $"gold {CashDisplay.gold}; ammo at {GameObject.FindWithTag("Ammo")?.transform.position}, health at {GameObject.FindWithTag("Health")?.transform.position}";
		ScopeButton scope = Add<ScopeButton>();
		LauncherModeButton launcher = Add<LauncherModeButton>();
		TakeItemButton take = Add<TakeItemButton>();

		BuildingsSpawn spawn = Add<BuildingsSpawn>();
		// The spawn trigger is the spawn script's own object, and the destroy script is given the
		// same one, so leaving the destroy trigger can turn spawning back on.
		spawn.SpawnTrigger = spawn.gameObject;
		spawn.TagToSpawn = "Buildings";
		spawn.BuildingsPrefab = new GameObject("Buildings", false) { tag = "Buildings" };
		spawn.BuildingsPrefab.transform.position = new Vector3(0, 0, 100);
		BuildingDestroy destroy = Add<BuildingDestroy>();
		destroy.SpawnTrigger = spawn.gameObject;
		destroy.TagToDestroy = "Buildings";
		destroy.StrayEnemyTag = "Enemy";
		new GameObject("StrayEnemy") { tag = "Enemy" };
		Func<string> buildings = () => $"buildings {GameObject.FindGameObjectsWithTag("Buildings").Length}, stray enemies {GameObject.FindGameObjectsWithTag("Enemy").Length}, spawn trigger active {spawn.gameObject.activeSelf}";

		StartGameButton start = Add<StartGameButton>();
		start.SceneOne = "LevelOne";
		UpgradeButton upgrade = Add<UpgradeButton>();
		// No reference is kept: these act only through the Awake and OnGUI that Send delivers.
		Add<QuatanexGamesButton>();
		Add<QuatanexFullScreen>();
		Func<string> ads = () => "ads asked for: " + string.Join(", ", AdunionUnityIns.Instance.Calls);

		// Awake runs with the platform set to Android, so scripts that check it take their Android
		// path; the platform then goes back so the tap frames run as on a desktop player.
		Application.platform = RuntimePlatform.Android;
		Send("Awake");
		Print("awake on Android", ads);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Tap("hand brake", brake, () => $"CarMain.BrakeHand {CarMain.BrakeHand}, BusMain.BusBrakeHand {BusMain.BusBrakeHand}, {Shown(brake)}");
		Tap("throttle", shoot, () => $"CarMain.AxisV {CarMain.AxisV}, {Shown(shoot)}");
		Tap("steer left", steerLeft, () => steering() + ", " + Shown(steerLeft));
		Tap("steer right", steerRight, () => steering() + ", " + Shown(steerRight));
		Tap("drive light", drive, lights);
		Tap("braking light", braking, lights);
		Tap("reversing light", reversing, lights);
		// CarButtons reads a GUI button in OnGUI, where y counts from the top: on the 720-pixel
		// screen a touch 125 from the bottom is 595 from the top. GUI.Button counts only a Began
		// touch, so one frame is enough.
		Play("turbo", Screen.width - 350, 125, TouchPhase.Began, () => "motor torque " + string.Join(" ", Array.ConvertAll(wheels, wheel => wheel.motorTorque)));
		Tap("car exit", carExitButton, () => Exited(carExit));
		Cross("into the car's trigger", carTrigger, "OnTriggerEnter", body, () => "enter button active " + carEnter.gameObject.activeSelf);
		Tap("car enter", carEnter, () => $"CarEnterButton.CarDriverEntered {CarEnterButton.CarDriverEntered}, {Shown(carEnter)}");
		Cross("out of the car's trigger", carTrigger, "OnTriggerExit", body, () => "enter button active " + carEnter.gameObject.activeSelf);
		Tap("bus enter", busEnter, () => $"BusEnterButton.BusEntered {BusEnterButton.BusEntered}, {Shown(busEnter)}");
		Tap("bus exit", busExitButton, () => Exited(busExit));
		Tap("buy ammo", ammo, bought);
		Tap("buy health", health, bought);
		Tap("scope", scope, () => "weapon received " + weapon.Received);
		Tap("launcher mode", launcher, () => "weapon received " + weapon.Received);
		Tap("take item", take, () => "weapon received " + weapon.Received);
		Cross("into the spawn trigger", spawn, "OnTriggerEnter", body, buildings);
		Cross("out of the destroy trigger", destroy, "OnTriggerExit", body, buildings);
		Tap("start game", start, () => "level loaded " + Application.loadedLevelName);
		Tap("upgrade", upgrade, () => Shown(upgrade));
		Application.platform = RuntimePlatform.Android;
		// (1225, 660) on the 1280 by 720 screen lies 60 pixels below the top edge in GUI terms;
		// the step prints every ad call recorded since the start.
		Play("more games on Android", Screen.width - 55, Screen.height - 60, TouchPhase.Began, ads);
	}
}
