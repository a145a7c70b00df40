// The start: loads the Menu, then reads one command a line from standard input until the input
// ends or the game quits. Each of click, slide, release, stick and key runs one frame, and a touch
// on a button or slider takes effect in that frame, before the scripts' Update.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Engine.quit is checked before each read, so after a command that quits, no further line is
	/// read; the loop also ends when standard input reaches end of file and ReadLine gives null.
	/// </summary>
	public static void Main(string[] args)
	{
		Open(args);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Open(params string[] args)
	{
		// Setting the invariant culture makes float.TryParse accept "0.5" and makes the numbers
		// printed by show use a dot, whatever the machine's locale is.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (args.Contains("admob"))
			AdNetworkControl.DefaultAdNetwork = AdNetworkControl.AdNetwork.Admob;
		// buildScene must be set before Load, because Load calls it to create the scene's objects;
		// the Frame that follows runs Start for the menu scripts before the first command is read.
		Engine.buildScene = Scenes.Build;
		Engine.Load("Menu");
		Engine.Frame();
	}

	/// <summary>
	/// This gives null, and prints for example "no active button Rate", when no active object has
	/// that name or when the object lacks a T; callers then do nothing more with it.
	/// </summary>
	static T Find<T>(string name) where T : Component
	{
		var found = GameObject.Find(name)?.GetComponent<T>();
		if (found == null) Console.WriteLine("no active " + typeof(T).Name.ToLower() + " " + name);
		return found;
	}

	public static void Command(string line)
	{
		// Splitting into at most two parts keeps names that contain spaces whole: "click More
		// Games" gives the command "click" and the name "More Games".
		var words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		// The last space separates a name from its value: "slide Altitude 0.8" gives the name
		// "Altitude" and the value 0.8. "slide Speed" has no space after the name, so last is -1
		// and the usage message is printed.
		int last = rest.LastIndexOf(' ');
		switch (words[0])
		{
			case "click":
				var button = Find<Button>(rest);
				// A missing or non-interactable button sets no touch, but the command still
				// reaches the Frame at the end.
				if (button != null && !button.interactable) Console.WriteLine(rest + " is not interactable");
				else if (button != null) Engine.touch = button.onClick;
				break;
			case "slide":
				if (last < 0 || !float.TryParse(rest.Substring(last + 1), out float value))
				{
					Console.WriteLine("slide takes NAME VALUE");
					return;
				}
				var slider = Find<Slider>(rest.Substring(0, last));
				if (slider == null) return;
				// The touch only runs inside the next Frame. The slider's scroolBarControl, if it
				// has one, gets change(true) before the value is set, and the Slider clamps the
				// value to 0..maxValue.
				Engine.touch = () =>
				{
					slider.GetComponent<scroolBarControl>()?.change(true);
					slider.value = value;
				};
				break;
			case "release":
				var held = Find<Slider>(rest);
				if (held == null) return;
				Engine.touch = () => held.GetComponent<scroolBarControl>()?.change(false);
				break;
			case "stick":
				// The parsed values go straight into the static stick fields and stay there for
				// later frames until another stick command changes them.
				if (last < 0 || !float.TryParse(rest.Substring(0, last), out CNAbstractController.horizontal)
					|| !float.TryParse(rest.Substring(last + 1), out CNAbstractController.vertical))
				{
					Console.WriteLine("stick takes H V");
					return;
				}
				break;
			case "key":
				if (!Enum.TryParse(rest, out KeyCode key))
				{
					Console.WriteLine("unknown key " + rest);
					return;
				}
				// Frame clears keys at its end, so the key counts as pressed for exactly one
				// frame.
				Engine.keys.Add(key);
				break;
			case "wait":
				// When the number does not parse, seconds stays 0 and no frame runs. "wait 0.5"
				// runs 0.5 / 0.02 = 25 frames, and the loop stops early if the game quits.
				if (!float.TryParse(rest, out float seconds)) Console.WriteLine("wait takes SECONDS");
				for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !Engine.quit; i++)
					Engine.Frame();
				// wait, show and unknown commands return here and skip the single trailing Frame
				// that the other commands get.
				return;
			case "show":
				Show();
				return;
			default:
				Console.WriteLine("unknown command " + words[0]);
				return;
		}
		Engine.Frame();
	}

	/// <summary>
	/// Active objects are listed in creation order. Components that map to null are dropped, so an
	/// object without any listed component prints its name alone. The drawn lines are what OnGUI
	/// drew in the last frame.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (var g in Engine.objects.Where(o => o.activeInHierarchy))
		{
			var states = g.components.Select(c => c switch
			{
				Text t => "text \"" + t.text + "\"",
				Slider s => $"slider {s.value:0.00} of 0..{s.maxValue:0.##}",
				Button b => b.interactable ? "button" : "button, not interactable",
				Image i => $"image {i.sprite?.name}, alpha {i.color.a:0.00}",
				AudioSource a => (a.isPlaying ? "audio playing" : "audio paused") + $", pitch {a.pitch:0.00}",
				Animator a => "animator " + string.Join(" ", a.bools.Select(p => p.Key + "=" + p.Value)),
				Rigidbody r => "at " + r.transform.position,
				_ => null
			}).Where(s => s != null).ToArray();
			Console.WriteLine(states.Length == 0 ? g.name : g.name + ": " + string.Join("; ", states));
		}
		foreach (var drawn in GUI.drawn)
			Console.WriteLine("drawn " + drawn);
		Console.WriteLine("prefs " + string.Join(" ", PlayerPrefs.Data.Select(p => p.Key + "=" + p.Value)));
	}
}
