using System;
using System.IO;
using StandIn;
using Xunit;

/// <summary>
/// The start as the program runs it, with the pad script start/newgame.txt: from the boot logo,
/// through the first-boot menus (creating the system save data on the way), into the first chapter
/// of a new game, with nothing on that path throwing.
/// </summary>
public class StartTests
{
	[Fact]
	public void StartBootsIntoTheFirstChapter()
	{
		int faults = Loop.Faults.Count;
		var trace = new StringWriter();
		var stdout = Console.Out;
		Console.SetOut(trace);
		try
		{
			start.Program.Main(new[] { "2100", Path.Combine(AppContext.BaseDirectory, "newgame.txt") });
		}
		finally
		{
			Console.SetOut(stdout);
		}

		Assert.Equal(faults, Loop.Faults.Count);
		string seen = trace.ToString();
		Assert.Contains("gui slide in: 1/2 on LogoSlideJP", seen);
		Assert.Contains("save: slot -1", seen);
		Assert.Contains("folder: activate Chapter/Chapter0", seen);
		Assert.False(via.SceneManager.MainScene.findFolder("BootFlow").Active);
	}
}
