using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the menu scene of the example on a fresh PlayerPrefs file, as the example does.
/// </summary>
public class MenuTests : IDisposable
{
	readonly string prefs = Path.GetTempFileName ();
	MM_manager menu;

	public MenuTests()
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS", prefs);
	}

	public void Dispose()
	{
		File.Delete (prefs);
	}

	Dictionary<string, string> Start()
	{
		menu = MenuScene.Load ();
		Host.Settle ();
		return Host.Snapshot ();
	}

	[Fact]
	public void MenuStartOnAFreshGameGrantsCurrencyAndOpensLevelOne()
	{
		Dictionary<string, string> screen = Start ();
		Assert.Equal ("100", screen ["MainMenu/Menu/TxtCash text"]);
		Assert.Equal ("100", screen ["MainMenu/Menu/TxtMedal text"]);
		Assert.Equal ("hidden", screen ["MainMenu/Level_Panel/Level1/Lock"]);
		for (int level = 2; level <= 10; level++) {
			Assert.Equal ("shown", screen ["MainMenu/Level_Panel/Level" + level + "/Lock"]);
		}
	}
}
