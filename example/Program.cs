// The start: builds the level, then runs one command a line from standard input and prints the state after each.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		Level level = new Level(args);
		Console.WriteLine(level.State());
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(level.Run(line));
	}
}
