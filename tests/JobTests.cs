using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>The jobs of ../shared/JOBS.md, each on the village scene as the start loads it, driven
/// by a player's lines.</summary>
public class JobTests
{
	static readonly string prefsFile = Path.GetTempFileName ();
	readonly StringWriter output = new StringWriter ();

	public JobTests ()
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS", prefsFile);
		PlayerPrefs.DeleteAll ();
		Input.Reset ();
		Time.timeScale = 1;
		Application.hasQuit = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Console.SetOut (output);
		Example.Start ();
	}

	static void Do (params string[] lines)
	{
		foreach (string line in lines)
			Example.Do (line);
	}

	/// <summary>Quits the program and starts it again.</summary>
	static void Restart ()
	{
		Application.Quit ();
		Example.Start ();
	}

	static GUIManager Gui { get { return GUIManager.Instance; } }

	[Fact]
	public void OpeningShowsTheMenuTheFirstBonusAndLockedGoats ()
	{
		Assert.True (Gui.mainMenuObj.activeSelf);
		Assert.True (Gui.bounaspopup.activeSelf);
		Assert.All (Gui.GoatUnlockButtons.Skip (1), button => Assert.True (button.activeSelf));
		PlayerPrefs.SetInt ("GoatUnlock3", 1);
		Restart ();
		Assert.True (Gui.mainMenuObj.activeSelf);
		Assert.False (Gui.bounaspopup.activeSelf);
		Assert.False (Gui.GoatUnlockButtons [3].activeSelf);
		Assert.True (Gui.GoatUnlockButtons [2].activeSelf);
	}
}
