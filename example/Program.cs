/*
 * Registers the build list, loads scene 0 (the main menu) and runs one frame, then reads console
 * lines and hands each to Run until input ends or Run returns false for quit. Run splits a line
 * into a verb and the rest. tap runs the button's stored handler or presses its DialogButton, then
 * advances one frame. stick sets the axes that Input.GetAxis reads until the next stick. wait runs
 * frames. show prints the state of the first object with that name, inactive ones included.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Host;
using UnityEngine;

/// <summary>
/// Starts the game at the main menu and plays it from typed commands, one a line:
/// tap NAME, stick X Z, wait SECONDS, show NAME, quit.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadLevel(0);
		// This first frame starts the menu's behaviours and runs their first Update before any
		// command is read.
		Engine.Frame();
		Console.WriteLine("commands: tap NAME | stick X Z | wait SECONDS | show NAME | quit");
		string line;
		// The short-circuit keeps Run from getting a null line at end of input.
		while ((line = Console.ReadLine()) != null && Run(line))
		{
		}
	}

	/// <summary>Runs one command; false for quit.</summary>
	public static bool Run(string line)
	{
		// The limit of two keeps every later space in the argument, so "tap Main Camera" looks up
		// "Main Camera"; a blank line trims to "" and does nothing.
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		float x, z, seconds;
		string[] axes = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words[0])
		{
			case "":
				break;
			case "quit":
				return false;
			case "tap":
				Tap(argument);
				break;
			case "stick":
				// Invariant culture makes "0.5" parse on any machine locale; "stick 0 0" stops the
				// predator.
				if (axes.Length == 2 && float.TryParse(axes[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
					&& float.TryParse(axes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out z))
				{
					Engine.axes["Horizontal"] = x;
					Engine.axes["Vertical"] = z;
				}
				else
					Console.WriteLine("stick takes two numbers, X and Z");
				break;
			case "wait":
				// Engine.Run rounds to whole frames at 30 a second with at least one, so "wait
				// 0.5" runs 15 frames and "wait 0" runs one.
				if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					Engine.Run(seconds);
				else
					Console.WriteLine("wait takes a number of seconds");
				break;
			case "show":
				Show(argument);
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
		return true;
	}

	/// <summary>Runs the button's NGUI handler, or touches down on its DialogButton; then one frame passes.</summary>
	static void Tap(string name)
	{
		// Behaviours of a scene loaded by the last frame get their Start here, before the button
		// is looked up.
		Engine.StartPending();
		GameObject button = GameObject.Find(name);
		Action handler;
		if (button == null)
			Console.WriteLine("no active object named " + name);
		else if (Scenes.taps.TryGetValue(button, out handler))
			try
			{
				handler();
			}
			catch (Exception e)
			{
				// A throwing handler is reported like a behaviour error, and the frame below still
				// runs.
				Engine.Error(e.GetType().Name + ": " + e.Message);
			}
		else if (button.GetComponent<DialogButton>() != null)
			button.SendMessage("OnPress", true);
		else
			Console.WriteLine(name + " is not a button");
		// A level load that the handler asked for happens at the end of this frame.
		Engine.Frame();
	}

	static void Show(string name)
	{
		GameObject go = Engine.objects.Find(o => o.name == name);
		if (go == null)
		{
			Console.WriteLine("no object named " + name);
			return;
		}
		List<string> state = new List<string>();
		state.Add(go.activeInHierarchy ? "active" : "inactive");
		state.Add("position " + go.transform.position);
		state.Add("rotation " + go.transform.eulerAngles);
		UILabel label = go.GetComponent<UILabel>();
		if (label != null)
			state.Add("text \"" + label.text + "\"");
		UIButton button = go.GetComponent<UIButton>();
		if (button != null)
			state.Add("sprite " + button.normalSprite);
		if (go.animation != null)
			state.Add("clip " + (go.animation.playing ?? "none"));
		if (go.audio != null)
			state.Add("audio " + (go.audio.isPlaying ? "playing" : "stopped"));
		Camera camera = go.GetComponent<Camera>();
		if (camera != null)
			state.Add("camera " + (camera.enabled ? "on" : "off") + ", time scale " + Time.timeScale);
		// Frame clears drawn before every OnGUI pass, so this lists only the last frame's drawing.
		foreach (Drawing drawing in go.drawn)
			state.Add(string.Format("drew {0} at ({1:F0}, {2:F0}) turned {3}", drawing.image.name, drawing.position.x, drawing.position.y, drawing.angle));
		Console.WriteLine(name + ": " + string.Join(", ", state));
	}
}
