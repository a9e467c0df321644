using System;
using Example;

// The start: builds the scene, then runs each command read from standard input, one a line.
var scene = new Scene();
for (var line = Console.ReadLine(); line != null; line = Console.ReadLine())
{
	if (line.Trim().Length == 0)
	{
		continue;
	}

	Console.WriteLine("> " + line);
	try
	{
		scene.Execute(line.Trim());
	}
	catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is System.Collections.Generic.KeyNotFoundException)
	{
		Console.WriteLine("cannot run that command: " + e.Message);
	}
}
