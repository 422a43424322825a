// The start: does Unity's player part for the game's scripts. It builds scene 0 (the main menu) and
// the level scene in code, runs frames, and passes typed button presses, keys and contacts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

public class Game
{
	/// <summary>
	/// Seconds per simulated frame, so "wait 2" runs 100 frames; Time.deltaTime is this times
	/// Time.timeScale.
	/// </summary>
	public const float frameTime = 0.02f;
	public const int levelScene = 1;
	/// <summary>
	/// The level's parking script while a level is built and null on the menu; Run's enter and hit
	/// and Status test it to tell the two apart.
	/// </summary>
	public static parking park;

	public static void Main(string[] args)
	{
		if (Array.IndexOf(args, "android") >= 0)
			Application.platform = RuntimePlatform.Android;
		Application.levelToLoad = 0;
		Frames(1);
		Console.WriteLine(Status());
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			Run(line);
			Console.WriteLine(Status());
		}
	}

	/// <summary>
	/// One typed command, followed by its frames.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		float seconds;
		KeyCode key;
		if (words.Length == 0)
			return;
		// Seconds become whole frames and no extra frame follows: "wait 2.1" runs 105 frames,
		// while "wait 0.01" rounds 0.5 to even, 0, and runs none. The invariant culture reads
		// "2.1" the same in every locale.
		if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			Frames((int)Math.Round(seconds / frameTime));
			return;
		}
		// LoadLevel only records the index; the frame at the end of Run builds the level and runs
		// its first Start and Update.
		if (words[0] == "level" && arg != "") {
			// What the level select does when a level is chosen.
			MadLevel.arguments = arg;
			MadLevel.currentLevelName = arg;
			Application.LoadLevel(levelScene);
		}
		else if (words[0] == "key" && Enum.TryParse(arg, out key)) {
			// Down for one frame, then let go for the next.
			Input.held.Add(key);
			Frames(1);
		}
		else if (words[0] == "enter" || words[0] == "hit") {
			GameObject other = Find(arg);
			if (park == null || other == null) {
				Console.WriteLine("No car and " + arg + " in this scene");
				return;
			}
			// Only the chosen car gets the message; Level builds one car, so gameplay.count must
			// be 0 there.
			GameObject car = park.Playercar[gameplay.count];
			// enter passes the other object's Collider, which is null if it has none; hit wraps
			// the object in a Collision.
			if (words[0] == "enter")
				Engine.Send(car, "OnTriggerEnter", other.GetComponent<Collider>());
			else
				Engine.Send(car, "OnCollisionEnter", new Collision { gameObject = other });
		}
		else if (!Press(words[0])) {
			Console.WriteLine("Unknown command: " + line);
			return;
		}
		// Every other command is followed by one frame, so the scripts react before the status
		// line.
		Frames(1);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Application.quitting; i++) {
			// A pending scene is built before the frame's Start and Update, so its scripts start
			// in that same frame.
			if (Application.levelToLoad != null)
				Load();
			Engine.Frame(frameTime);
		}
	}

	static void Load()
	{
		object level = Application.levelToLoad;
		Application.levelToLoad = null;
		// levelToLoad holds a boxed index or a name. Only the ints 0 and 1 match, so a name, such
		// as one a level select asks for, leaves the current scene in place with a message.
		if (level.Equals(0))
			Menu();
		else if (level.Equals(levelScene))
			Level();
		else
			Console.WriteLine("Scene " + level + " is not in this project");
	}

	// A button press: a public method of a script on an active object.
	static bool Press(string name)
	{
		foreach (GameObject go in Engine.scene.ToArray()) {
			MonoBehaviour script = go.GetComponent<MonoBehaviour>();
			// Only each object's first MonoBehaviour is searched, in scene order. The method must
			// be public, take no arguments and be declared on the script's own class, so inherited
			// members such as StartCoroutine never match; names are case-sensitive.
			MethodInfo m = script == null ? null : script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m != null && go.activeSelf) {
				Engine.Invoke(m, script, null);
				return true;
			}
		}
		return false;
	}

	public static GameObject Find(string name)
	{
		foreach (GameObject go in Engine.scene)
			if (go.activeSelf && go.name == name)
				return go;
		return null;
	}

	static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		return Make(name, tag).AddComponent<T>();
	}

	/// <summary>
	/// A new GameObject adds itself to Engine.scene, so the build order below is also the order
	/// that Press, Find and Status see.
	/// </summary>
	static GameObject Make(string name, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// Each name gets its index appended: Objects("stop", 15) gives stop0 to stop14, and
	/// Objects("cam1", 1) gives cam10.
	/// </summary>
	static GameObject[] Objects(string name, int count, string tag = "Untagged")
	{
		GameObject[] objects = new GameObject[count];
		for (int i = 0; i < count; i++)
			objects[i] = Make(name + i, tag);
		return objects;
	}

	static GameObject Canvas(string name)
	{
		return Add<Canvas>(name).gameObject;
	}

	public static void Menu()
	{
		Engine.Clear();
		Application.loadedLevel = 0;
		park = null;
		Add<mainmenu>("menu").exitscreen = Add<Canvas>("exit");
		Add<heyzap>("heyzap");
		Add<InterstitialAdTest>("fbads");
	}

	public static void Level()
	{
		Engine.Clear();
		Application.loadedLevel = levelScene;
		park = Add<parking>("level");
		park.parking_objects = Objects("stop", 15, "Parking");
		park.arrow = Add<lookAt>("arrow");
		park.arrow.enemy = new Transform[15];
		for (int i = 0; i < 15; i++) {
			// Each stop in its own direction from the arrow.
			double angle = i * 2 * Math.PI / 15;
			park.parking_objects[i].transform.position = new Vector3((float)Math.Sin(angle) * 100, 0, (float)Math.Cos(angle) * 100);
			park.parking_objects[i].AddComponent<Collider>();
			park.arrow.enemy[i] = park.parking_objects[i].transform;
		}
		park.flags = Objects("flag", 6, "flag");
		foreach (GameObject flag in park.flags)
			flag.AddComponent<Collider>();
		park.kids = Objects("kid", 20);
		foreach (GameObject kid in park.kids) {
			kid.AddComponent<Animator>();
			kid.AddComponent<playermove>();
		}
		park.locations = new Transform[5];
		for (int i = 0; i < 5; i++) {
			park.locations[i] = Make("location" + i).transform;
			// The start spots run from x -40 to 40 in steps of 20, all at z -50.
			park.locations[i].position = new Vector3(i * 20 - 40, 0, -50);
		}
		GameObject car = Add<Rigidbody>("car").gameObject;
		car.AddComponent<AudioSource>();
		car.AddComponent<playerparking>().rainsnow = Objects("rainsnow", 2);
		park.Playercar = new GameObject[] { car };
		park.cam1 = Objects("cam1", 1);
		park.cam2 = Objects("cam2", 1);
		park.parking_canvas = Canvas("parking");
		park.score_canvas = Canvas("score");
		park.success = Canvas("success");
		park.failed = Canvas("failed");
		park.pause = Canvas("pause");
		park.StartCanvas = Canvas("start");
		park.ratecanvas = Canvas("rate");
		park.TotalTextScore = Add<Text>("scoretext");
		park.timetext = Add<Text>("timetext");
		park.ptexts = new Text[] { Add<Text>("ptext") };
		park.ohno = new AudioClip { name = "ohno" };
		park.nice = new AudioClip { name = "nice" };
		Add<Collider>("Enemy", "Enemy");
		Add<InterstitialAdTest>("fbads");
	}

	/// <summary>
	/// What the screen shows: the scene, timer, score, arrow, shown canvases and the time scale.
	/// </summary>
	public static string Status()
	{
		string line = park == null ? "menu" : "level " + MadLevel.arguments + " | time " + park.timetext.text
			+ " | score " + park.TotalTextScore.text + " | arrow on " + ArrowTarget().name;
		List<string> shown = new List<string>();
		foreach (GameObject go in Engine.scene)
			if (Shown(go))
				shown.Add(go.name);
		return line + " | shown: " + string.Join(", ", shown) + " | time scale " + Time.timeScale;
	}

	// A canvas on an active object, enabled.
	public static bool Shown(GameObject go)
	{
		Canvas canvas = go == null ? null : go.GetComponent<Canvas>();
		return canvas != null && canvas.enabled && go.activeSelf;
	}

	// The stop nearest the arrow's forward axis.
	public static GameObject ArrowTarget()
	{
		Transform arrow = park.arrow.transform;
		GameObject best = null;
		// This starts below any cosine, so the first stop is taken. Ties keep the earlier stop,
		// and a stop exactly at the arrow gives NaN and is never taken.
		double bestCos = -2;
		foreach (GameObject stop in park.parking_objects) {
			Vector3 p = stop.transform.position, a = arrow.position, f = arrow.forward;
			double dx = p.x - a.x, dy = p.y - a.y, dz = p.z - a.z;
			// This is the cosine of the angle between forward and the direction to the stop;
			// facing (0, 0, 1), stop0 at (0, 0, 100) gives 1.
			double cos = (dx * f.x + dy * f.y + dz * f.z) / Math.Sqrt(dx * dx + dy * dy + dz * dz);
			if (cos > bestCos) {
				bestCos = cos;
				best = stop;
			}
		}
		return best;
	}
}
