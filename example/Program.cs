/*
 * Runs the game's scripts from the console by playing the engine's part. Load builds one of three
 * scenes as game objects with components and wired fields, sends Awake to every object and runs a
 * first frame. Main then reads one command a line, and Run carries it out and runs one frame;
 * Print then writes every object's state. The order in which objects are added sets the order of
 * Start, Update and printing. The tests drive Load, Run and the indexer the same way.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity player's part: builds a scene's objects as its scene file would, sends Awake,
/// then runs a frame after each command and prints every object.
/// </summary>
public class Scene {

	/// <summary>
	/// Objects in the order they were added; Frame, Print and the indexer all walk this order.
	/// </summary>
	private List<GameObject> objects = new List<GameObject> ();

	/// <summary>
	/// Objects that have had Start. An object that is off during a frame stays out of this set, and
	/// it gets Start on the first frame it is on.
	/// </summary>
	private HashSet<GameObject> started = new HashSet<GameObject> ();

	/// <summary>
	/// dotnet run --project example -- MainMenu|Level|PlaneMenu, then one command a line.
	/// </summary>
	public static int Main (string[] args)
	{
		// Any argument count other than one, or a scene name Load does not know, gives the usage
		// message.
		Scene scene = args.Length == 1 ? Load (args [0]) : null;
		if (scene == null) {
			Console.Error.WriteLine ("usage: dotnet run --project example -- MainMenu|Level|PlaneMenu");
			return 1;
		}
		bool running = true;
		// Application.Quit saves PlayerPrefs and then raises quitting. Clearing running ends the
		// loop after the current command's print.
		Application.quitting += () => running = false;
		scene.Print ();
		string line;
		// running is checked before ReadLine, so no further line is read after a quit; a null line
		// means input has ended.
		while (running && (line = Console.ReadLine ()) != null) {
			scene.Run (line);
			scene.Print ();
		}
		// Saves when input runs out as well, because that path never reaches Application.Quit.
		PlayerPrefs.Save ();
		return 0;
	}

	/// <summary>
	/// Unlike GameObject.Find, this also returns inactive objects. For a name that matches nothing
	/// it gives null.
	/// </summary>
	public GameObject this [string name] => objects.Find (o => o.name == name);

	/// <summary>
	/// Builds the scene, sends Awake to every object and runs the first frame, which Unity shows
	/// before the player can click. Null for a scene that is not here.
	/// </summary>
	public static Scene Load (string name)
	{
		Scene scene = new Scene ();
		if (name == "MainMenu") {
			// Setting loadedLevel clears GameObject.scene before the builder adds objects, so Find
			// sees only this scene's objects.
			Application.loadedLevel = 0;
			scene.MainMenu ();
		} else if (name == "Level") {
			Application.loadedLevel = 1;
			scene.Level ();
		} else if (name == "PlaneMenu") {
			Application.loadedLevel = 2;
			scene.PlaneMenu ();
		} else {
			return null;
		}
		// Awake goes to every object, including ones built inactive, and only after all fields are
		// wired.
		foreach (GameObject o in scene.objects)
			o.SendMessage ("Awake");
		scene.Frame ();
		return scene;
	}

	private GameObject Add (string name, string tag = "Untagged")
	{
		GameObject o = new GameObject (name) { tag = tag };
		objects.Add (o);
		return o;
	}

	private Text AddText (string name)
	{
		// Returns the Text component rather than its object, because the script fields take a
		// Text.
		return Add (name).AddComponent<Text> ();
	}

	private void MainMenu ()
	{
		GameObject canvas = Add ("Canvas");
		MainMenuCanvasScript menu = canvas.AddComponent<MainMenuCanvasScript> ();
		SteeringControlSelection steering = canvas.AddComponent<SteeringControlSelection> ();
		// Index i holds Truck i+1 and Stats i+1.
		menu.Vehicles = new GameObject[4];
		menu.StatsImg = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			menu.Vehicles [i] = Add ("Truck" + (i + 1));
			menu.Vehicles [i].AddComponent<Renderer> ();
			menu.Vehicles [i].AddComponent<ChangeVehicleMaterial> ();
		}
		for (int i = 0; i < 4; i++)
			menu.StatsImg [i] = Add ("Stats" + (i + 1));
		menu.MainMenuPanel = Add ("MainMenuPanel");
		menu.Exit_box = Add ("Exit_box");
		menu.CarSeletionPanel = Add ("CarSeletionPanel");
		menu.soundOn = Add ("soundOn");
		menu.soundOff = Add ("soundOff");
		menu.BuyButton = Add ("BuyButton");
		menu.Price = AddText ("Price");
		menu.Coins = AddText ("Coins");
		steering.ButtonOn = Add ("ButtonOn");
		steering.TiltOn = Add ("TiltOn");
		steering.SteerOn = Add ("SteerOn");
		steering.SettingsPanel = Add ("SettingsPanel");
	}

	private void Level ()
	{
		// GamePlayController only counts a trigger from an object tagged "Player".
		GameObject truck = Add ("Truck", "Player");
		truck.AddComponent<Renderer> ();
		truck.AddComponent<Collider> ();
		truck.AddComponent<ChangeVehicleMaterial> ();
		truck.AddComponent<ObjectFallScript> ();
		Add ("Ground", "Ground").AddComponent<Collider> ();
		CanvasController canvas = Add ("RCCCanvas").AddComponent<CanvasController> ();
		canvas.GameOverPanel = Add ("GameOverPanel");
		MiniMapCameraFollow minimap = Add ("MiniMapCamera").AddComponent<MiniMapCameraFollow> ();
		// Height is read back by the minimap test, which expects the camera at the truck's height
		// plus this value.
		minimap.Target = truck;
		minimap.Height = 50f;
		GameObject timer = Add ("Timer");
		TimeCalculation time = timer.AddComponent<TimeCalculation> ();
		// TimeCalculation and GameModeSelection share the Timer object, so a SendMessage to Timer
		// reaches both.
		timer.AddComponent<GameModeSelection> ();
		time.CurrentTime = AddText ("CurrentTime");
		time.ThisLevelsTime = AddText ("ThisLevelsTime");
		time.PreviousBestTime = AddText ("PreviousBestTime");
		Add ("ParkingSpot").AddComponent<GamePlayController> ();
	}

	private void PlaneMenu ()
	{
		PlaneSelection planes = Add ("Canvas").AddComponent<PlaneSelection> ();
		planes.PlayerPlanes = new GameObject[8];
		for (int i = 0; i < 8; i++)
			planes.PlayerPlanes [i] = Add ("Plane" + (i + 1));
		planes.PlaneSelectionPanel = Add ("PlaneSelectionPanel");
		planes.ShoppingPanel = Add ("ShoppingPanel");
		planes.MainMenuPanel = Add ("MainMenuPanel");
		// Built off, so this panel gets Awake but no Start or Update until something turns it on.
		planes.MainMenuPanel.SetActive (false);
		planes.ButtonPlaneChange = Add ("ButtonPlaneChange");
		planes.ShopButton = Add ("ShopButton");
		planes.ShopPlanes = Add ("ShopPlanes");
		planes.AvailablePlanes = Add ("AvailablePlanes");
		planes.PlaneNameLabel = AddText ("PlaneName");
		ShoppingPanelScript shop = Add ("Shop").AddComponent<ShoppingPanelScript> ();
		shop.EarnedCoins = AddText ("EarnedItems");
		shop.PriceTag = AddText ("PriceTag");
		shop.PlaneNameLabel = AddText ("ShopPlaneName");
		shop.ShopButton = Add ("BuyPlaneButton");
	}

	/// <summary>
	/// Carries out one command, then runs one frame.
	/// </summary>
	public void Run (string command)
	{
		// A blank line leaves no words, and words [0] then throws.
		string[] words = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words [0]) {
		case "key":
			Input.keyReleased = Enum.Parse<KeyCode> (words [1]);
			break;
		case "frames":
			// The count comes on top of the frame at the end of Run, so "frames 0" runs one frame
			// and "frames 928" runs 929.
			for (int i = int.Parse (words [1]); i > 0; i--)
				Frame ();
			break;
		case "collide":
			// "collide A B" sends A OnCollisionEnter with a Collision that names B.
			this [words [1]].SendMessage ("OnCollisionEnter", new Collision { gameObject = this [words [2]] });
			break;
		case "enter":
			// "enter A B" passes B's Collider, which is null when B has none.
			this [words [1]].SendMessage ("OnTriggerEnter", this [words [2]].GetComponent<Collider> ());
			break;
		case "move":
			// The invariant culture parses "2.5" the same way under any locale.
			this [words [1]].transform.position = new Vector3 (float.Parse (words [2], CultureInfo.InvariantCulture),
				float.Parse (words [3], CultureInfo.InvariantCulture),
				float.Parse (words [4], CultureInfo.InvariantCulture));
			break;
		default:
			// "Object.Method" sends Method with no arguments to the named object, as a button
			// click does, for example "Canvas.Play".
			string[] click = words [0].Split ('.');
			this [click [0]].SendMessage (click [1]);
			break;
		}
		// Scripts see the command's effect in their Update of this frame.
		Frame ();
		Input.keyReleased = null;
	}

	/// <summary>
	/// Start on each active object before its first Update, then Update on every active object.
	/// </summary>
	private void Frame ()
	{
		// Every Start of a frame runs before any Update. started.Add returns false for an object
		// that has already started.
		foreach (GameObject o in objects) {
			if (o.activeSelf && started.Add (o))
				o.SendMessage ("Start");
		}
		// An object turned off by a Start, or by an Update earlier in the list, is skipped.
		foreach (GameObject o in objects) {
			if (o.activeSelf)
				o.SendMessage ("Update");
		}
	}

	/// <summary>
	/// One line an object: name, on or off, and its text, material or position.
	/// </summary>
	public void Print ()
	{
		foreach (GameObject o in objects) {
			string line = o.name + (o.activeSelf ? " on" : " off");
			Text text = o.GetComponent<Text> ();
			if (text != null)
				line += " \"" + text.text?.Replace ('\n', ' ') + "\"";
			Renderer renderer = o.GetComponent<Renderer> ();
			// The material is null when Resources.Load found no file.
			if (renderer != null && renderer.material != null)
				line += " material " + renderer.material.name;
			Vector3 p = o.transform.position;
			// A position at the origin is left out.
			if (p.x != 0 || p.y != 0 || p.z != 0)
				line += " at " + p.x + " " + p.y + " " + p.z;
			Console.WriteLine (line);
		}
		// A blank line separates the print of one command from the next.
		Console.WriteLine ();
	}
}
