using System;
using System.IO;
using UnityEngine;
using Xunit;

// The start as a user runs it: actions on standard input, prefs kept in the save folder between runs.
public class StartTests : GameTest
{
	static void RunStart(string folder, string input)
	{
		Console.SetIn(new StringReader(input));
		RALVENIXGameConstants.dynamicDataLink = "http://127.0.0.1:" + SettingsServer.FreePort() + "/"; // where the start serves
		Assert.Equal(0, Program.Main(new[] { folder }));
	}

	[Fact]
	public void PrefsWrittenInOneRunAreThereInTheNext()
	{
		string folder = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid());
		RunStart(folder, "click TapToContinue\n");
		Assert.True(Printed("Start Game"));
		Assert.False(Printed("Scene loaded: ChapterSelect"));
		RunStart(folder, "click TapToContinue\n");
		Assert.True(Printed("Scene loaded: ChapterSelect"));
		Directory.Delete(folder, true);
	}

	[Fact]
	public void ExitGameYesEndsTheStart()
	{
		string folder = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid());
		RunStart(folder, "back\nclick ExitGameYes\nclick TapToContinue\n");
		Assert.True(Host.quit);
		Assert.False(PlayerPrefs.HasKey("gamefirstupdate"));
		Directory.Delete(folder, true);
	}
}
