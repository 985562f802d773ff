// What every test shares: a fresh world and fresh PlayerPrefs, driven by the start's own commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected readonly string PrefsPath = Path.Combine(Path.GetTempPath(), "runner-test-" + Guid.NewGuid() + ".txt");

	protected Play()
	{
		GameManager.SeedValue = 0;
		ExternalInterfaceHandler.Instance = new ExternalInterfaceHandler();
		Start.Boot(PrefsPath);
	}

	public void Dispose()
	{
		Time.timeScale = 1;
		File.Delete(PrefsPath);
	}

	/// <summary>Runs the commands one after another and returns the last printout.</summary>
	protected static string Do(params string[] commands)
	{
		string shown = "";
		foreach (string command in commands)
			shown = Start.Run(command);
		Assert.Empty(Host.Errors);
		return shown;
	}

	/// <summary>Waits in steps of 10 frames until done (at most max frames).</summary>
	protected static void Until(Func<bool> done, int max = 2400)
	{
		for (int f = 0; !done() && f < max; f += 10)
			Do("wait 10");
		Assert.True(done());
	}

	protected static GameManager Game { get { return GameManager.instance; } }

	/// <summary>From the loading scene to the runner's home screen, in practice mode.</summary>
	protected static string ToHome() { return Do("wait 150", "tap Practice"); }

	/// <summary>From the home screen through the countdown, to its last number (GO comes a few frames later).</summary>
	protected static string ToRun() { ToHome(); return Do("tap PlayButton", "wait 260"); }
}
