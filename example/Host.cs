// The host example: starts the game at the menu, runs frames of 1/50 s and turns typed commands
// into a player's taps, drags and button presses.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
	/// <summary>An optional argument seeds the customer and seat picks, so that a session repeats.</summary>
	public static void Main(string[] args)
	{
		// A seed that is not a whole number makes int.Parse throw before the game starts.
		if (args.Length > 0) UnityEngine.Random.InitState(int.Parse(args[0]));
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) { }
	}

	public static void Start()
	{
		Scenes.Register();
		Application.identifier = "com.example.burgershop";
		Engine.Boot("menu");
		// Start and the first Update of the menu scripts run only in a frame.
		Engine.Frame();
	}

	/// <summary>Runs one command; false once it is quit.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		// Words that do not parse become 0, so "tap 3 x" taps at (3, 0); the invariant culture
		// reads "1.5" the same everywhere.
		float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0).ToArray();
		switch (words[0])
		{
			case "press": Press(string.Join(" ", words.Skip(1))); break;
			// Pointer state applies from the next frame: the first frame presses, so
			// GetMouseButtonDown is true there, and the second frame releases.
			case "tap" when n.Length == 2:
				Frames(1, new Vector3(n[0], n[1]), true);
				Frames(1, new Vector3(n[0], n[1]), false);
				break;
			case "drag" when n.Length == 4:
				var from = new Vector3(n[0], n[1]);
				var to = new Vector3(n[2], n[3]);
				Frames(1, from, true);
				// From (0, 0) to (100, 50) the pointer steps through (10, 5) ... (100, 50) while
				// held, which makes 13 frames before the release.
				for (int i = 1; i <= 10; i++) Frames(1, from + (to - from) * (i / 10f), true);
				Frames(1, to, true);
				Frames(1, to, false);
				break;
			// 1.5 s becomes 75 frames of 0.02 s, with the pointer left in place and released.
			case "wait" when n.Length == 1: Frames((int)Math.Round(n[0] / Engine.FrameTime), Input.mousePosition, false); break;
			case "look": Look(); break;
			case "quit": return false;
			default: Console.WriteLine("commands: press BUTTON | tap X Y | drag X1 Y1 X2 Y2 | wait S | look | quit"); break;
		}
		return true;
	}

	static void Frames(int count, Vector3 pointer, bool pressed)
	{
		Input.SetPointer(pointer, pressed);
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	static void Press(string name)
	{
		// A button with no Image passes, since null is not false.
		Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name && b.enabled && b.GetComponent<Image>()?.enabled != false);
		if (button == null) { Console.WriteLine("no button: " + name); return; }
		try { button.onClick.Invoke(); }
		catch (Exception e) { Engine.Report(e); }
		// A frame runs so the click's effects take hold; a scene load, for one, happens at a
		// frame's end.
		Frames(1, Input.mousePosition, false);
	}

	/// <summary>Prints the active objects: name, tag, screen position and what each shows.</summary>
	static void Look()
	{
		foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
		{
			// Screen pixels, to type back into tap: world (-4.6, -2.6) prints as 180,100.
			Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
			string shows = "";
			if (go.GetComponent<TextMesh>() is TextMesh mesh) shows += " text \"" + mesh.text + "\"";
			if (go.GetComponent<Text>() is Text text && text.enabled) shows += " text \"" + text.text + "\"";
			if (go.GetComponent<Image>() is Image image && image.enabled) shows += " image " + image.sprite;
			if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sprite && sprite.enabled) shows += " sprite " + sprite.sprite;
			if (go.GetComponent<AudioSource>() is AudioSource sound && sound.lastPlayed != null) shows += (sound.isPlaying ? " playing " : " sound ") + sound.lastPlayed;
			Console.WriteLine($"{go.name} [{go.tag}] at {p.x:0},{p.y:0}{shows}");
		}
	}
}
