// The start: builds the scenes, loads scene 0 and plays the typed commands, one a line, as the scenes' buttons would send them.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using CnControls;

public static class Host
{
	static void Main()
	{
		// Start must run before any command is read: it sets the scene builder, loads scene 0 and
		// plays one frame.
		Start();
		Console.WriteLine("Scene 0. Commands: down|up|click NAME, drag X Y, release, mouse X Y, wait SECONDS, look");
		string line;
		// Reads until the end of input, one command a line; an unknown command does nothing.
		while ((line = Console.ReadLine()) != null)
			Do(line);
	}

	public static void Start()
	{
		// Engine.Load calls build, so the delegate has to be set first; the frame after it sends
		// Start to the new scene's behaviours.
		Engine.build = Scenes.Build;
		Engine.Load(0);
		Engine.Frame();
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same whatever the machine's locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Do(string line)
	{
		string[] w = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string command = w.Length > 0 ? w[0] : "";
		// A click passes this test and the next, so it presses down and then up; each press that
		// finds its object ends with its own frame.
		if (command == "down" || command == "click")
			Press(w[1], true);
		if (command == "up" || command == "click")
			Press(w[1], false);
		if (command == "drag" || command == "release")
		{
			// Outside the game scene Find gives null, and then drag or release only advances a
			// frame.
			GameObject joystick = GameObject.Find("Joystick");
			if (joystick != null && command == "drag")
				joystick.GetComponent<SimpleJoystick>().OnDrag(new Vector2(Number(w[1]), Number(w[2])));
			else if (joystick != null)
				joystick.GetComponent<SimpleJoystick>().OnPointerUp();
			Engine.Frame();
		}
		if (command == "mouse")
		{
			// The axes hold for exactly one frame and are then cleared, so one mouse command moves
			// the view once.
			Input.axes["Mouse X"] = Number(w[1]);
			Input.axes["Mouse Y"] = Number(w[2]);
			Engine.Frame();
			Input.axes.Clear();
		}
		// Frames run at thirty a second, matching the engine's step: "wait 2" runs 60 frames,
		// while "wait 0.01" rounds 0.3 down to none.
		if (command == "wait")
			for (int i = (int)Math.Round(Number(w[1]) * 30); i > 0; i--)
				Engine.Frame();
		if (command == "look")
			Look();
	}

	static void Press(string name, bool down)
	{
		GameObject g = GameObject.Find(name);
		if (g == null)
		{
			Console.WriteLine("no " + name + " on the screen");
			return;
		}
		g.SendMessage(down ? "OnMouseDown" : "OnMouseUp");
		// These two buttons are also routed to Menu, which receives the button's RectTransform.
		if (name == "playButton" || name == "audioButton")
		{
			Menu menu = GameObject.Find("Menu").GetComponent<Menu>();
			if (down)
				menu.ButtonDown(g.GetComponent<RectTransform>());
			else
				menu.ButtonUp(g.GetComponent<RectTransform>());
		}
		if (name == "fireButton")
			GameObject.Find("m55").GetComponent<Player>().ShootPressed(down);
		if (name == "menuButton" && !down)
			GameObject.Find("Game").GetComponent<Game>().GoToMenu();
		if (name == "tryagainButton" && !down)
			GameObject.Find("Game").GetComponent<Game>().TryAgain();
		Engine.Frame();
	}

	static void Look()
	{
		Console.WriteLine("scene " + Application.loadedLevel + ", audio volume " + AudioListener.volume);
		foreach (GameObject g in Engine.scene)
		{
			if (!g.activeInHierarchy)
				continue;
			if (g.GetComponent<Text>() != null)
				Console.WriteLine("text " + g.name + " \"" + g.GetComponent<Text>().text + "\" alpha " + g.GetComponent<Text>().alpha.ToString("F2"));
			if (g.GetComponent<Image>() != null)
				Console.WriteLine("image " + g.name + " " + g.GetComponent<Image>().sprite + " alpha " + g.GetComponent<Image>().alpha.ToString("F2"));
			// Positions are printed only for the reticle, objects tagged Spitfire and silos.
			if (g.name == "Reticle" || g.tag == "Spitfire" || g.GetComponent<Silo>() != null)
				Console.WriteLine(g.name + " at " + g.transform.position);
		}
	}
}
