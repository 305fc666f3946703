using System;
using UnityEngine;

// Starts the player on the table's first scene (the boot scene), or on the scene named by the first argument.
class Program
{
	static void Main(string[] args)
	{
		Player.Boot(null, args.Length > 0 ? args[0] : null);
		Player.RunConsole(Console.In, Console.Out);
	}
}
