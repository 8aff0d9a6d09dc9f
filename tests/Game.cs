// A scene started on the console host with the given saved values, played through the host's own commands.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

class Game
{
	readonly StringWriter screen = new StringWriter();
	readonly Host host = new Host();

	public Game(string scene, params (string key, int value)[] saved)
	{
		// PlayerPrefs outlives a Game, so old saves are cleared; this shared state is why tests
		// run one at a time.
		PlayerPrefs.DeleteAll();
		foreach (var (key, value) in saved)
		{
			PlayerPrefs.SetInt(key, value);
		}
		PlayerLoop.Output = screen;
		host.Load(scene);
	}

	// Runs the commands; returns all that was printed since the start.
	public string Type(params string[] commands)
	{
		foreach (string command in commands)
		{
			host.Run(command);
		}
		return screen.ToString();
	}

	public static Transform Named(string name)
	{
		// Matches by name prefix and takes the first; First throws when nothing matches.
		return PlayerLoop.Objects.First(o => o.name.StartsWith(name)).transform;
	}

	public static void At(string name, float x, float y)
	{
		Vector3 p = Named(name).position;
		// Uses the approximate Vector3 ==, so float drift below 1e-5 still passes.
		Assert.True(p == new Vector3(x, y, 0), name + " at " + p.x + ", " + p.y);
	}
}
