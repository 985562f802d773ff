// Starts the game: boots the scenes with PlayerPrefs kept in the working folder, then plays typed commands.
using System;

public static class Program
{
	public static void Main()
	{
		Start.Boot("playerprefs.txt");
		Console.Write(Start.Screen());
		string line;
		while (!Start.Done && !string.IsNullOrWhiteSpace(line = Console.ReadLine()))
		{
			Console.WriteLine("> " + line.Trim());
			Console.Write(Start.Run(line));
		}
	}
}
