using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The engine's part: builds the one scene, sends Awake, then runs a frame per input line.
public class Scene
{
	public List<GameObject> objects = new List<GameObject>();
	/// <summary>
	/// Objects that already got Start: HashSet.Add returns false for these, so each gets Start
	/// once, and an object switched on later gets it on its first active frame.
	/// </summary>
	HashSet<GameObject> started = new HashSet<GameObject>();

	/// <summary>
	/// First object with that name, or null, so a move line naming an unknown object throws.
	/// </summary>
	public GameObject this[string name] { get { return objects.Find(o => o.name == name); } }

	public Scene ()
	{
		// The order here is the order in which every message reaches the objects within a frame.
		foreach (string name in new[] { "Menu", "Garage", "Vehicle", "Gamecontroller", "Camera", "View0", "View1", "Ground", "Wall" })
			objects.Add(new GameObject(name));
		GameObject vehicle = this["Vehicle"], camera = this["Camera"];
		MainMenu menu = this["Menu"].AddComponent<MainMenu>();
		this["Menu"].AddComponent<AudioSource>();
		menu.Gameplaycameera = camera;
		menu.Garadge = this["Garage"];
		menu.Vehicle = vehicle;
		menu.Gamecontroller = this["Gamecontroller"];
		// 12 stage buttons, 4 a row, inside the stage panel (1847x1218 at 100,156 of 2048x1536).
		Application.levelCount = 12;
		menu.x4 = menu.y4 = 300;
		// Column i%4 and row i/4: button 5 gets x 1898-450 = 1448 and y 1286-400 = 886.
		menu.xvalues = Enumerable.Range(0, 12).Select(i => 1898 - i % 4 * 450).ToArray();
		menu.yvalues = Enumerable.Range(0, 12).Select(i => 1286 - i / 4 * 400).ToArray();
		Fill(menu);
		vehicle.AddComponent<Rigidbody>();
		vehicle.AddComponent<Collider>();
		vehicle.AddComponent<MotorControl>();
		vehicle.AddComponent<CarController>();
		vehicle.AddComponent<Animation>();
		MotorAnimation rider = vehicle.AddComponent<MotorAnimation>();
		rider.player = vehicle.transform;
		rider.animations = new MotorAnimation.Animations();
		Fill(rider.animations);
		camera.transform.position = new Vector3(0, 0, -10);
		MotorCamera motorCamera = camera.AddComponent<MotorCamera>();
		motorCamera.car = vehicle.GetComponent<CarController>();
		motorCamera.cameraSwitchView = new[] { this["View0"].transform, this["View1"].transform };
		Fill(motorCamera);
		camera.AddComponent<ClearSight>().player = vehicle.transform;
		// Ground sphere of radius 0.5 at y -1: a downward ray from the vehicle at the origin
		// enters it at 0.5, within MotorControl's groundDistance of 1.
		this["Ground"].AddComponent<Collider>().transform.position = new Vector3(0, -1, 0);
		// Halfway along the line from the camera at z -10 to the vehicle at the origin.
		this["Wall"].AddComponent<Collider>().transform.position = new Vector3(0, 0, -5);
		this["Wall"].AddComponent<Renderer>();
		// Awake goes to every object, active or not, before any Start.
		foreach (GameObject o in objects)
			o.SendMessage("Awake");
	}

	// Art, sound, styles and clips are blank placeholders named after their fields.
	static void Fill (object o)
	{
		foreach (FieldInfo f in o.GetType().GetFields())
		{
			// Exact type match only: a field declared as a base type such as Texture stays null.
			if (new[] { typeof(Texture2D), typeof(AudioClip), typeof(GUIStyle), typeof(AnimationClip) }.Contains(f.FieldType))
			{
				object art = System.Activator.CreateInstance(f.FieldType);
				// Object and GUIStyle each declare a public name field, so this lookup works for
				// all four types and drawn lines show the field's name.
				f.FieldType.GetField("name").SetValue(art, f.Name);
				f.SetValue(o, art);
			}
		}
	}

	// Lines: "click X Y" (screen pixels from the top left), "tilt X", "velocity X Y Z", "move NAME X Y Z" or empty.
	public void Frame (string line)
	{
		// An empty line splits to one empty word, which matches no command and just runs a frame.
		string[] w = line.Split(' ');
		// A click lasts one frame; tilt and velocity below are not reset and stay until set again.
		GUI.click = null;
		if (w[0] == "click") GUI.click = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
		if (w[0] == "tilt") Input.acceleration = new Vector3(float.Parse(w[1]), 0, 0);
		if (w[0] == "velocity") this["Vehicle"].GetComponent<Rigidbody>().velocity = new Vector3(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3]));
		if (w[0] == "move") this[w[1]].transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]));
		GUI.drawn.Clear();
		// ToList runs the query, and with it started.Add, before any Start handler can change
		// which objects are active.
		foreach (GameObject o in objects.Where(o => o.activeSelf && started.Add(o)).ToList())
			o.SendMessage("Start");
		// FixedUpdate is skipped while timeScale is 0; the rest still run. The active list is
		// taken again for each message, so an object switched on in Update gets LateUpdate and
		// OnGUI this frame but Start only on the next.
		foreach (string message in new[] { "FixedUpdate", "Update", "LateUpdate", "OnGUI" })
			if (message != "FixedUpdate" || Time.timeScale != 0)
				foreach (GameObject o in objects.Where(o => o.activeSelf).ToList())
					o.SendMessage(message);
	}
}

public static class Program
{
	// Runs a frame per line of standard input and prints the controls drawn and the scene's state.
	static void Main ()
	{
		Scene scene = new Scene();
		// Fetched once, since the scene and its camera last for the whole run.
		MotorCamera camera = scene["Camera"].GetComponent<MotorCamera>();
		string line;
		while ((line = System.Console.ReadLine()) != null)
		{
			scene.Frame(line);
			System.Console.WriteLine("> " + line + "\n  " + string.Join("\n  ", GUI.drawn));
			System.Console.WriteLine("  active " + string.Join(",", scene.objects.Where(o => o.activeSelf).Select(o => o.name))
				+ " | music " + scene["Menu"].GetComponent<AudioSource>().isPlaying + " | level " + Application.loadedLevel
				+ " | ads " + AdsControl.adsShown + " | clicks " + AudioSource.clipsPlayed + " | time " + Time.timeScale
				+ " | view " + camera.Switch + " | speedometer " + camera.curRotation
				+ " | rider " + scene["Vehicle"].GetComponent<Animation>().playing
				+ " | wall alpha " + scene["Wall"].GetComponent<Renderer>().material.color.a);
		}
	}
}
