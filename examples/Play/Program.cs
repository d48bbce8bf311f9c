// The example: starts the game in scene 0 and plays it from the commands typed on standard input.
using System;
using UnityEngine;

Host.Boot();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null) Host.Execute(line);
