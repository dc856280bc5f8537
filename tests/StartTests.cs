using System;
using System.IO;
using StandIn;
using Xunit;

/// <summary>
/// The start as the program runs it: it sets up the boot scene of start/boot.txt on the engine
/// stand-in and runs frames; the boot logo's first slide shows, the chapters wait, and the managers
/// it puts in the scene answer SingletonBehavior&lt;T&gt;.Instance.
/// </summary>
public class StartTests
{
	[Fact]
	public void StartShowsTheBootLogo()
	{
		int faults = Loop.Faults.Count;
		var trace = new StringWriter();
		var stdout = Console.Out;
		Console.SetOut(trace);
		try
		{
			start.Program.Main(new[] { "30" });
		}
		finally
		{
			Console.SetOut(stdout);
		}

		Assert.Equal(faults, Loop.Faults.Count);
		Assert.Contains("gui slide in: 1/2 on LogoSlideJP", trace.ToString());
		Assert.NotNull(app.SingletonBehavior<app.ObjectiveManager>.Instance);
		Assert.False(via.SceneManager.MainScene.findFolder("Chapter/Chapter0").Active);
		Assert.True(via.SceneManager.MainScene.findFolder("BootFlow").Active);
	}
}
