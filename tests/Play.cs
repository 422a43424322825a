using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the start's scenes from a fresh main menu, as a player types commands.
/// </summary>
public abstract class Play
{
	StringWriter output = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.quitting = false;
		Application.levelToLoad = 0;
		Game.Frames(1);
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands)
			Game.Run(command);
	}

	// What the scripts and stand-ins wrote since the last call.
	protected string Said()
	{
		string said = output.ToString().Trim();
		output.GetStringBuilder().Clear();
		return said;
	}

	protected bool Shown(string canvas)
	{
		return Game.Shown(Game.Find(canvas));
	}

	// The canvas comes after about 2 s.
	protected void ShownAfterTwoSeconds(string canvas)
	{
		Run("wait 1.9");
		Assert.False(Shown(canvas));
		Run("wait 0.2");
		Assert.True(Shown(canvas));
	}

	// The active objects whose names start so, in scene order.
	protected string Active(string prefix)
	{
		return string.Join(" ", Engine.scene.Where(go => go.activeSelf && go.name.StartsWith(prefix)).Select(go => go.name));
	}

	protected RigidbodyConstraints Car
	{
		get { return Game.park.Playercar[gameplay.count].GetComponent<Rigidbody>().constraints; }
	}
}
