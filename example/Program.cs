// The host's part, as Unity would play it: the scenes laid out in code as the editor had them, frames run,
// typed lines turned into input, and a print of what a player would see and hear after each line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Arcade drives the game from typed text. Build lays out each scene when Engine loads it. Line
/// turns one command into input or a direct call, then runs one frame. Look and Changes report only
/// what differs from before.
/// </summary>
public static class Arcade
{
	/// <summary>
	/// A wait's length is still multiplied by Time.timeScale inside Engine.Frame, so a slowed game
	/// stretches every line's frame.
	/// </summary>
	const float Step = 0.02f; // one frame at 50 frames a second; a wait is one frame of its length
	/// <summary>
	/// Indexes are build indexes: Build receives them, and loading by name maps "Creds" to 4. Index
	/// 3 has no name, and Build lays out nothing there.
	/// </summary>
	static readonly string[] scenes = { "Menu", "Game", "Service", null, "Creds" };
	/// <summary>
	/// Input.buttons is cleared at the end of every Frame, so a press is seen for exactly one
	/// frame.
	/// </summary>
	static readonly string[] inputButtons = { "Coin", "Service", "Exit", "Start", "DeadBall" };
	/// <summary>
	/// Clickable objects by name, with the object and method a click messages. Build empties it on
	/// each load, so only the current scene's buttons are found.
	/// </summary>
	static readonly Dictionary<string, (GameObject button, GameObject target, string method)> buttons = new Dictionary<string, (GameObject, GameObject, string)>();

	public static void Main()
	{
		Console.WriteLine(Start());
		// A script setting Application.isQuitting ends the loop after the current line's report.
		for (string line; !Application.isQuitting && (line = Console.ReadLine()) != null && line.Trim() != "quit";)
		{
			// The echo makes a piped transcript show each command above its result.
			if (Console.IsInputRedirected)
				Console.WriteLine("> " + line);
			Console.WriteLine(Line(line));
		}
		if (Application.isQuitting)
			Console.WriteLine("quit");
	}

	// A new run from scene 0; returns what the first screen shows.
	public static string Start()
	{
		Engine.Boot(scenes, Build);
		// Comparing with an empty dictionary lists every value except hidden or empty ones.
		return Changes(new Dictionary<string, string>(), Look());
	}

	// Plays one typed line and returns what changed for the player.
	public static string Line(string line)
	{
		Dictionary<string, string> before = Look();
		// A blank line leaves w empty, so w[0] throws IndexOutOfRangeException and the reply is "a
		// word is missing".
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds = Step;
		try
		{
			switch (w[0])
			{
				case "press":
					// An unknown name is rejected before any frame runs, so a typo costs no time.
					Input.buttons.Add(inputButtons.Contains(w[1]) ? w[1] : throw new ArgumentException("no button " + w[1]));
					break;
				case "mouse":
					// Axes are also cleared after the frame, so "mouse 1 0" moves for one frame
					// only.
					Input.axes["Mouse X"] = float.Parse(w[1]);
					Input.axes["Mouse Y"] = float.Parse(w[2]);
					break;
				case "click":
					// The button must be registered, still present (not destroyed or left in an
					// old scene) and active. SendMessage then reaches the method even if it is
					// private.
					if (!buttons.TryGetValue(w[1], out var b) || !Engine.objects.Contains(b.button) || !b.button.activeSelf)
						throw new ArgumentException("no button " + w[1] + " shown");
					b.target.SendMessage(b.method);
					break;
				case "enter":
				case "leave":
					// The ball is found by the name "ball". Engine.Trigger ignores a second enter
					// or a leave with no enter.
					Engine.Trigger(Named(w[1], typeof(Collider)), Named("ball", typeof(Collider)).GetComponent<Collider>(), w[0] == "enter");
					break;
				case "slider":
					Named(w[1], typeof(Slider)).GetComponent<Slider>().value = float.Parse(w[2]);
					break;
				case "toggle":
					Named(w[1], typeof(Toggle)).GetComponent<Toggle>().isOn = w[2] == "on";
					break;
				case "wait":
					seconds = float.Parse(w[1]);
					break;
				default:
					throw new ArgumentException("unknown line");
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			return "? " + line + ": " + (e is IndexOutOfRangeException ? "a word is missing" : e.Message);
		}
		// The frame runs FixedUpdate, movement, trigger stays, Update and due coroutines, then
		// destroys and scene loads, so the after-snapshot shows a new scene.
		Engine.Frame(seconds);
		return Changes(before, Look());
	}

	/// <summary>
	/// The component filter skips same-named objects without that part. The ArgumentException
	/// becomes a "? " reply in Line.
	/// </summary>
	static GameObject Named(string name, Type part) => Engine.objects.FirstOrDefault(o => o.name == name && o.GetComponent(part) != null) ?? throw new ArgumentException("no " + name + " here");

	// What a player sees: the scene, texts, labels, plain objects (cameras, buttons, prompts) and the ball.
	static Dictionary<string, string> Look()
	{
		Dictionary<string, string> seen = new Dictionary<string, string> { ["scene"] = SceneManager.GetActiveScene().name };
		foreach (GameObject o in Engine.objects)
		{
			// TextMesh wins over Text. A later object with the same name overwrites an earlier
			// one's entry.
			string text = o.GetComponent<TextMesh>()?.text ?? o.GetComponent<Text>()?.text;
			if (text != null)
				seen[o.name] = text;
			else if (o.GetComponent<GUITexture>() != null)
				seen[o.name] = o.GetComponent<GUITexture>().enabled ? "shown" : "hidden";
			else if (o.GetComponent<Camera>() != null || o.GetComponent<Behaviour>() == null)
				seen[o.name] = o.activeSelf ? "shown" : "hidden";
		}
		GameObject ball = GameObject.FindWithTag("Player");
		// Reported only while an active "Player" object exists; an active GameController with
		// GameLogic is then needed for the colour.
		if (ball != null)
			seen["ball"] = "at " + ball.transform.position + " moving " + ball.GetComponent<Rigidbody>().velocity + " colour " + GameObject.FindWithTag("GameController").GetComponent<GameLogic>().playBall.GetColor("_SpecColor");
		return seen;
	}

	static string Changes(Dictionary<string, string> before, Dictionary<string, string> after)
	{
		// GetValueOrDefault gives null for a key that is new. A new key is reported only if not
		// hidden or empty, so "pressStart" appearing hidden stays silent. Keys that vanished are
		// never reported.
		List<string> lines = after.Where(p => before.GetValueOrDefault(p.Key) != p.Value && (before.ContainsKey(p.Key) || p.Value != "hidden" && p.Value != ""))
			.Select(p => p.Key + ": " + p.Value).Concat(Engine.log).ToList();
		// Clearing prints each script error once, after the values of the line that raised it.
		Engine.log.Clear();
		return string.Join("\n", lines);
	}

	// The scenes as the editor laid them out -------------+

	static void Build(int scene)
	{
		// Engine.Settle calls this after removing the old scene's objects that are not kept.
		buttons.Clear();
		if (scene == 0)
		{
			GameObject finish = Make("MasterMenu", "Finish", typeof(MasterMenu), typeof(Players), typeof(AudioSource));
			finish.GetComponent<Players>().playerLabel = Many("label1 label2 label3 label4", typeof(GUITexture));
			foreach (GameObject label in finish.GetComponent<Players>().playerLabel)
			{
				// Destroying MasterMenu also removes the labels, since Engine treats them as its
				// children.
				label.transform.parent = finish.transform;
				label.GetComponent<GUITexture>().enabled = false;
			}
			Make("coinCount", null, typeof(Text));
			string[] starts = { "oneplayerGame", "twoplayerGame", "threeplayerGame", "fourplayerGame" };
			GameObject[] players = Many("oneP twoP threeP fourP");
			for (int i = 0; i < 4; i++)
			{
				Button(players[i], finish, starts[i]);
				// The start buttons begin inactive, so "click oneP" fails until a script shows
				// them.
				players[i].SetActive(false);
			}
		}
		if (scene == 1)
		{
			GameObject controller = Make("GameController", "GameController", typeof(GameLogic), typeof(HighScores), typeof(AudioSource), typeof(DoNotDestroy));
			// Look reads this material's _SpecColor for the ball's colour.
			controller.GetComponent<GameLogic>().playBall = new Material { name = "playBall" };
			GameObject ball = Make("ball", "Player", typeof(Ballthrow), typeof(Rigidbody), typeof(Collider), typeof(Sound), typeof(AudioSource));
			ball.GetComponent<Sound>().whooshVol = 0.5f;
			ball.GetComponent<AudioSource>().clip = Clip("ballWhoosh");
			Make("Settings", null, typeof(Settings));
			foreach (string trigger in "NoScore TenScore TwentyScore ThirtyScore FourtyScore FiftyScore HundredScore ooBCam CentreCam LCam RCam zeroCam tenCam twentyCam thirtyCam fourtyCam fiftyCam hundredCamA hundredCamB ballTrigger".Split(' '))
				Make(trigger, null, typeof(GameLogic).Assembly.GetType(trigger), typeof(Collider));
			Make("ballsLeft", null, typeof(BallDisplay), typeof(TextMesh));
			Many("p1Score p2Score p3Score p4Score pNumDisplay cScore scoreBoxHS", typeof(TextMesh));
			GameObject[] cams = Many("playerCamera reviewCamera topCamera leftCamera rightCamera zeroCamera tenCamera twentyCamera thirtyCamera fourtyCamera fiftyCamera hundredCameraA hundredCameraB oobCamera", typeof(Camera));
			foreach (GameObject cam in cams)
				cam.SetActive(cam == cams[0]);
			GameObject review = cams[1];
			review.transform.position = new Vector3(0f, 3f, 12f);
			((LookatBall)review.AddComponent(typeof(LookatBall))).target = ball.transform;
			Make("CrowdSounds", null, typeof(CrowdSounds), typeof(AudioSource));
			Make("OneLiners", null, typeof(OneLiners), typeof(AudioSource));
			Make("Music", "EndMusic", typeof(Music), typeof(AudioSource));
			Make("ScoreCamera", "ScoreCamera", typeof(EndofGame), typeof(Animation), typeof(AudioSource));
			Make("pressStart", null).SetActive(false);
			Make("PlayerLabel", null, typeof(PlayerLabel), typeof(GUITexture));
		}
		if (scene == 2)
		{
			GameObject config = Make("Config", null, typeof(Config));
			Many("sX sY", typeof(Slider));
			Many("invertH invertY", typeof(Toggle));
			Many("xText yText hValue yValue", typeof(Text));
			Button(Make("save", null), config, "SaveSens");
			Button(Make("back", null), config, "BacktoGame");
		}
		if (scene == 4)
		{
			Make("GameOver", null, typeof(GameOver), typeof(AudioSource)).GetComponent<AudioSource>().clip = Clip("pressKey");
			Many("today last allTime", typeof(TextMesh));
			Make("PressKey", null);
		}
		// Wiring runs after the whole scene exists, so name and type lookups also see objects kept
		// from earlier scenes.
		foreach (GameObject o in Engine.objects.ToList())
			foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
				Wire(script);
	}

	static GameObject Make(string name, string tag, params Type[] parts)
	{
		// Parts follow the Transform the constructor adds, so GetComponent returns the first
		// matching part in this order.
		GameObject o = new GameObject(name) { tag = tag ?? "Untagged" };
		foreach (Type part in parts)
			o.AddComponent(part);
		return o;
	}

	static GameObject[] Many(string names, params Type[] parts) => names.Split(' ').Select(name => Make(name, null, parts)).ToArray();

	static void Button(GameObject button, GameObject target, string method) { buttons[button.name] = (button, target, method); }

	static AudioClip Clip(string name) => new AudioClip { name = name };

	// Every public field still empty: clips named after the field, objects and components by name, else the scene's only one.
	static void Wire(MonoBehaviour script)
	{
		// Only null public fields declared on the script's own class are filled. Value fields,
		// initialised ones and ones set in Build are left.
		foreach (FieldInfo f in script.GetType().GetFields().Where(f => f.DeclaringType == script.GetType() && f.GetValue(script) == null))
		{
			Type t = f.FieldType;
			GameObject named = Engine.objects.FirstOrDefault(o => o.name == f.Name);
			if (t == typeof(AudioClip))
				f.SetValue(script, Clip(f.Name));
			else if (t == typeof(AudioClip[]))
				f.SetValue(script, new[] { Clip(f.Name + "1"), Clip(f.Name + "2") });
			else if (t == typeof(GameObject))
				f.SetValue(script, named);
			else
				f.SetValue(script, (named ?? Engine.objects.Single(o => o.GetComponent(t) != null)).GetComponent(t));
		}
	}
}
