// The console host: does Unity's part for the game in src/. It loads the scene, then plays the commands
// typed one a line (see Scene.Command) until "quit" or the end of input, printing the screen after each.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scene.Load();
		Console.WriteLine(Scene.Screen());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			try
			{
				Scene.Command(line);
			}
			catch (FormatException)
			{
				Console.WriteLine("unknown command: " + line);
			}
			Console.WriteLine(Scene.Screen());
		}
		PlayerPrefs.Save();
	}
}
