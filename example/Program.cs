// Hosts the game as Unity would: loads "AllLevels", then reads a player's clicks and keys from
// standard input, one a line, and prints each UI text that changed.
//   OBJECT METHOD [ARG]   a click: GameObject.Find(OBJECT).SendMessage(METHOD, ARG), then a frame
//   wait SECONDS          runs the frames
//   key KEY SECONDS       holds a key that long
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register ();
Host.LoadScene ("AllLevels");
Host.Frame ();
Dictionary<Text, string> shown = new Dictionary<Text, string> ();
PrintTexts ();

string line;
while (!Host.quit && (line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) {
		continue;
	}
	Console.WriteLine ("> " + line);
	if (words[0] == "wait" && words.Length == 2) {
		Host.Run (float.Parse (words[1], CultureInfo.InvariantCulture));
	} else if (words[0] == "key" && words.Length == 3) {
		Host.Hold (words[1]);
		Host.Run (float.Parse (words[2], CultureInfo.InvariantCulture));
		Host.Release (words[1]);
	} else if (GameObject.Find (words[0]) is GameObject target) {
		object argument = words.Length < 3 ? null : int.TryParse (words[2], out int number) ? number : words[2];
		target.SendMessage (words.Length > 1 ? words[1] : "", argument);
		Host.Frame ();
	} else {
		Console.WriteLine ("No object named " + words[0]);
	}
	PrintTexts ();
}

void PrintTexts () {
	foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text> ()) {
		if (!shown.TryGetValue (text, out string before) || before != text.text) {
			Console.WriteLine (text.name + ": " + text.text);
			shown[text] = text.text;
		}
	}
}
