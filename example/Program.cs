// The start: builds the Splash scene, then plays input lines from standard input and prints what the screen and
// speaker would show after each one.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scenes.Install();
Host.Load("Splash");
string line = "";
while (Print() && (line = Console.ReadLine()) != null)
{
	InputLines.Run(line);
}

/// Prints what was shown since the last call, then the screen; false once the game has quit.
static bool Print()
{
	var shown = Host.TakeShown();
	shown.ForEach(Console.WriteLine);
	Console.WriteLine("--");
	foreach (GameObject o in GameObject.FindObjectsOfType(typeof(GameObject)).Where(o => ((GameObject)o).activeInHierarchy))
	{
		var place = " at " + o.transform.position + " scale " + o.transform.localScale;
		var text = o.GetComponent<TextMesh>();
		var sprite = o.GetComponent<SpriteRenderer>();
		var container = o.GetComponent<DotContainer>();
		if (text != null)
		{
			Console.WriteLine(o.name + ": \"" + text.text + "\" " + text.color + place);
		}
		else if (sprite != null)
		{
			Console.WriteLine(o.name + ": " + sprite.sprite.name + " " + sprite.color + place);
		}
		if (container != null)
		{
			Console.WriteLine(o.name + ": " + container.dotsCount + " dots");
		}
	}
	Host.Gui().ForEach(t => Console.WriteLine("gui " + t.Replace("\n", " | ")));
	Console.WriteLine();
	return !shown.Contains("quit");
}

/// <summary>Plays one input line: wait S, press X Y, release, drag X0 Y0 X1 Y1, key NAME, pause (screen pixels, origin bottom-left).</summary>
public static class InputLines
{
	const float Frame = 1 / 60f;

	public static void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float At(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
		switch (words.FirstOrDefault())
		{
			case "wait":
				for (int frames = (int)Math.Round(At(1) / Frame); frames > 0; frames--)
				{
					Host.Step(Frame);
				}
				break;
			case "press":
				Host.Press(At(1), At(2));
				Host.Step(Frame);
				break;
			case "release":
				Host.Release();
				Host.Step(Frame);
				break;
			case "drag":
				// One finger: began, moved in steps of at most 40 pixels, ended, a frame each.
				float x0 = At(1), y0 = At(2), dx = At(3) - x0, dy = At(4) - y0;
				int steps = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(dx * dx + dy * dy) / 40));
				Host.Touch(x0, y0, TouchPhase.Began);
				Host.Step(Frame);
				for (int step = 1; step <= steps; step++)
				{
					Host.Touch(x0 + dx * step / steps, y0 + dy * step / steps, TouchPhase.Moved);
					Host.Step(Frame);
				}
				Host.Touch(x0 + dx, y0 + dy, TouchPhase.Ended);
				Host.Step(Frame);
				break;
			case "key":
				Host.Key(Enum.Parse<KeyCode>(words[1]));
				Host.Step(Frame);
				break;
			case "pause":
				Host.Pause();
				break;
		}
	}
}
