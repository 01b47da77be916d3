// The example: the host's part. Registers the scenes, loads the menu (scene 0) and plays the commands
// typed on standard input, one a line, until it ends.
using System;
using UnityEngine;

Scenes.Register ();
Application.LoadLevel (0);
Engine.Frame (0.05f);
Engine.Frame (0.05f);
string line;
while ((line = Console.ReadLine ()) != null) {
	if (Console.IsInputRedirected)
		Console.WriteLine ("> " + line);
	Scenes.Play (line);
}
