// Starts the game with its progress saved in the working folder, then reads one command a line.
using UnityEngine;

Host.Start("motorbike.prefs");
string line;
while (!Engine.Quit && (line = System.Console.ReadLine()) != null)
	Host.Do(line);
