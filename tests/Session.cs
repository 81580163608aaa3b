// Runs the host in this process: a new start in a scene, with prefs, then the player's commands; what the
// host printed comes back.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Session
{
	public static string Run(string scene, string prefs, params string[] commands)
	{
		string file = Path.GetTempFileName();
		File.WriteAllText(file, prefs ?? "");
		return Capture(() => Host.Game.Start(scene, file, 1)) + Then(commands);
	}

	// More commands for the game that Run started.
	public static string Then(params string[] commands)
	{
		return Capture(() => Array.ForEach(commands, Host.Game.Run));
	}

	static string Capture(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { run(); }
		finally { Console.SetOut(console); }
		Assert.DoesNotContain("[exception]", output.ToString());
		return output.ToString();
	}

	public static GameObject Find(string path) { return Host.Game.Find(path, false); }
}
