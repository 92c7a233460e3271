// The example host: loads the menu scene, runs its first frame (Start), then reads typed lines
// (see Host.Run) and prints what changed on screen after each, one "path: old -> new" a line.
using System;
using System.Collections.Generic;
using UnityEngine;

bool quit = false;
Application.quitting += () => quit = true;
MM_manager menu = MenuScene.Load ();
Host.Settle ();
Dictionary<string, string> shown = Host.Snapshot ();
foreach (KeyValuePair<string, string> p in shown) {
	Console.WriteLine (p.Key + ": " + p.Value);
}
string line;
while (!quit && (line = Console.ReadLine ()) != null) {
	if (line.Trim ().Length == 0) {
		continue;
	}
	string message = Host.Run (menu, line);
	if (message != null) {
		Console.WriteLine (message);
	}
	Dictionary<string, string> now = Host.Snapshot ();
	foreach (KeyValuePair<string, string> p in now) {
		string old;
		if (!shown.TryGetValue (p.Key, out old) || old != p.Value) {
			Console.WriteLine (p.Key + ": " + old + " -> " + p.Value);
		}
	}
	shown = now;
}
