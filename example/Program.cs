using System;
using UnityEngine;

// The example: the game as the engine would run it, driven by commands typed one a line.
Game.Start();
for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Game.Do(line);
