using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game from the example's scene with a PlayerPrefs file of its own and drives it by commands.</summary>
public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	protected GameTest()
	{
		PlayerPrefs.path = prefs;
		Boot();
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("LANG", null);
		File.Delete(prefs);
	}

	/// <summary>Starts (or starts again) the program and waits for the title.</summary>
	protected static string Boot()
	{
		Program.Start();
		return Do("wait 0.2");
	}

	/// <summary>Runs the commands and returns all the screens they printed.</summary>
	protected static string Do(params string[] commands) => string.Concat(commands.Select(Program.Run));

	/// <summary>The last screen that the commands printed.</summary>
	protected static string Last(params string[] commands)
	{
		string all = Do(commands);
		return all.Substring(all.LastIndexOf("--- ", StringComparison.Ordinal));
	}

	/// <summary>A short tap on level card n, below its lock.</summary>
	protected static string Card(int n) => "tap " + (141 + n * 272.5f).ToString(CultureInfo.InvariantCulture) + " 300";

	/// <summary>What a paying store would report; the stand-in never does.</summary>
	protected static void Pay(string sku) => OpenIABEventManager.purchaseSucceededEvent(new OnePF.Purchase { Sku = sku });

	/// <summary>Opens the level picker of the timed mode and starts level n; its countdown is over when this returns.</summary>
	protected static string Round(int n) => Do("tap GUI_title_Play", Card(n), "wait 5");

	protected static string Saved(string key) => PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : null;
}
