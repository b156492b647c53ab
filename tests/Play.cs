using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the host on fresh stored settings and drives it with the host's commands.
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json"));
		Console.SetOut(output);
	}

	public virtual void Dispose() => Console.SetOut(console);

	// Runs the commands and gives what the host printed meanwhile.
	protected string Do(params string[] lines)
	{
		output.GetStringBuilder().Clear();
		foreach (var line in lines) Host.Do(line);
		return output.ToString();
	}

	// Chooses the level on the level screen and waits out its intro.
	protected void Level(string name)
	{
		Host.Start("SelectLevel");
		Do("click SetLevel " + name, "wait 2.1");
	}

	// Presses at one pixel, drags to another and releases.
	protected string Draw(int x1, int y1, int x2, int y2) => Do($"mouse {x1} {y1}", "down", "wait 0.05", $"mouse {x2} {y2}", "wait 0.05", "up", "wait 0.05");

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	protected static int Count(string name) => Engine.objects.Count(g => g.name == name && g.activeInHierarchy);
}
