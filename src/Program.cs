using System;
using UnityEngine;

class Program
{
	static void Main()
	{
		Player.Boot();
		Player.RunConsole(Console.In, Console.Out);
	}
}
