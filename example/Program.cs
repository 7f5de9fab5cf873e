// The host's part of Unity: loads the levels that Levels builds, runs frames and takes typed commands.
using System;
using UnityEngine;

public static class Program
{
	const string usage = "usage: click CAPTION | key NAME | slide N VALUE | wait SECONDS";

	//--------------------------------------
	public static void Main()
	{
		Console.WriteLine(Start());
		string line;
		// The loop ends when a script calls Application.Quit or when the input runs out.
		while(!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine(Command(line));
		}
	}

	//--------------------------------------
	public static string Start()
	{
		Engine.builder = Levels.Build;
		Engine.quit = false;
		Engine.roots.Clear();
		Application.LoadLevel("0");
		// LoadLevel only records the name. Frame builds the level at the end of the first frame,
		// and the level's scripts start and draw their GUI in the second.
		return Run(2);
	}

	//--------------------------------------
	public static string Command(string line)
	{
		// The limit of 2 keeps the rest of the line whole, so "click PLAY NEXT" gives the caption
		// "PLAY NEXT".
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		string[] slide = arg.Split(' ');
		KeyCode key;
		int n;
		float value;
		double seconds;

		if(words[0] == "click" && arg != "")
		{
			Engine.click = arg;
		}else if(words[0] == "key" && Enum.TryParse(arg, out key))
		{
			Engine.key = key;
		}else if(words[0] == "slide" && slide.Length == 2 && int.TryParse(slide[0], out n) && float.TryParse(slide[1], out value))
		{
			Engine.slide = n;
			Engine.slideValue = value;
		}else if(words[0] == "wait" && double.TryParse(arg, out seconds))
		{
			// Seconds become whole frames of 0.02, so "wait 4.9" runs 245 frames. Zero or fewer
			// frames leave the state as it is.
			return Run((int)Math.Round(seconds / Time.deltaTime));
		}else
		{
			return usage;
		}
		return Run(2); //the frame with the input, then one more
	}

	//--------------------------------------
	static string Run(int frames)
	{
		for(int i = 0; i < frames; i++)
		{
			Engine.Frame();
		}
		// The GUI text comes from the last frame's OnGUI calls, which run before any pending level
		// is built.
		return "level " + Application.loadedLevelName + ": " + string.Join(" | ", Engine.gui);
	}
}
