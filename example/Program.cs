using System;
using UnityEngine;

// The start: the data folder is the first argument, else GAME_DATA, else the current folder.
Game.Start(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_DATA") ?? ".");
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
	Game.Run(line);
