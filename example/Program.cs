// The host's part: builds the viewer's scene, then runs one frame per line of standard input.
// A line names the keys held in that frame (KeyCode names, e.g. "LeftControl LeftShift S").
// After each frame it prints the GUI labels drawn and each Text whose text changed.
using System;
using System.Collections.Generic;
using System.Linq;
using Network;
using UnityEngine;
using UnityEngine.UI;

int port = args.Length > 0 ? int.Parse(args[0]) : new NetworkClient().port;
ViewerScene.Build(port);
Dictionary<Text, string> shown = new Dictionary<Text, string>();
string line;
while ((line = Console.ReadLine()) != null)
{
	Host.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>).ToArray());
	foreach (string label in Host.labels)
		Console.WriteLine("GUI: " + label);
	foreach (Text text in Host.scene.Select(g => g.GetComponent<Text>()).Where(t => t != null))
	{
		string old;
		if (shown.TryGetValue(text, out old) ? old != text.text : text.text != string.Empty)
			Console.WriteLine(text.name + ": " + text.text);
		shown[text] = text.text;
	}
}
