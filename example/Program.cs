/*
 * Runs the game as a text console. It registers the scene builders, loads SplashScreen and prints
 * a snapshot of the active objects. Then, for each typed line, it sets Input, runs frames through
 * Engine.Run and prints the snapshot again.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host: starts in SplashScreen, runs typed lines and prints the screen as text after each
public static class Program
{
	public static void Main()
	{
		// Keeps the 0.## formats in Show printing a dot as the decimal separator whatever the
		// machine's culture.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Engine.Load("SplashScreen");
		Console.Write(Show());
		for (string line; (line = Console.ReadLine()) != null;)
			Console.Write(Do(line));
	}

	// "N" runs N frames with no input, "N inputs" holds the inputs for N frames, "click NAME" clicks a button and runs a frame
	public static string Do(string line)
	{
		// Splits only at the first space, so input names with spaces survive: "10 Left
		// trigger=1,LeftStickX=1" gives frames 10 and the input list "Left
		// trigger=1,LeftStickX=1".
		string[] words = line.Trim().Split(' ', 2);
		int frames = 1;
		// Inputs never carry over between lines, so a hold lasts only for this line's frames.
		Input.axes.Clear();
		Input.buttons.Clear();
		if (words[0] == "click" && words.Length > 1)
		{
			// Find only sees active objects, so a hidden button is reported as missing, as is an
			// object without a Button.
			var button = GameObject.Find(words[1])?.GetComponent<Button>();
			if (button == null)
				return "no active button " + words[1] + "\n";
			// The click path leaves frames at 1, so exactly one frame runs after the handler.
			button.onClick();
		}
		else if (!int.TryParse(words[0], out frames) || frames < 0)
			return "cannot read: " + line + "\n";
		else
		{
			// An entry without '=' is a held button, and one with '=' is an axis value.
			foreach (string input in words.Length > 1 ? words[1].Split(',') : new string[0])
			{
				string[] axis = input.Trim().Split('=');
				if (axis.Length == 1)
					Input.buttons.Add(axis[0]);
				else if (float.TryParse(axis[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
					Input.axes[axis[0]] = value;
				else
					return "cannot read: " + line + "\n";
			}
		}
		Engine.Run(frames);
		return Show();
	}

	static string Show()
	{
		// Scene time is the frame count times 0.02 s, so 50 frames print as 1.00s.
		var screen = new StringBuilder($"{SceneManager.GetActiveScene().name} {Time.timeSinceLevelLoad:0.00}s\n");
		foreach (var g in Engine.Active())
		{
			Vector3 p = g.transform.position;
			screen.Append($"  {g.name} ({p.x:0.##}, {p.y:0.##}) x{g.transform.localScale.x:0.##}");
			if (g.GetComponent<Text>() is Text text)
				screen.Append($" \"{text.text}\"");
			if (g.GetComponent<Image>() is Image image)
				screen.Append($" {image.sprite?.name} a={image.color.a:0.##}");
			if (g.GetComponent<GUITexture>() is GUITexture fade)
				screen.Append($" fade a={fade.color.a:0.##}");
			if (g.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
				screen.Append($" flipX={sprite.flipX}");
			if (g.GetComponent<AudioSource>()?.isPlaying == true)
				screen.Append(" playing");
			screen.AppendLine();
		}
		return screen.ToString();
	}
}
