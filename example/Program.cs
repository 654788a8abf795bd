// The host's part (what Unity's player does) for the engine stand-in: loads the splash scene of the
// build list, then takes the player's commands from standard input, one a line, until the input
// ends or the game quits.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Reset();
		Scenes.Setup();
		Host.LoadScene(0);
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			int hash = line.IndexOf('#');
			if (hash >= 0)
			{
				line = line.Substring(0, hash);
			}
			line = line.Trim();
			if (line.Length > 0)
			{
				Commands.Execute(line);
			}
		}
	}
}
