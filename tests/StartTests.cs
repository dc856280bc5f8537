using StandIn;
using Xunit;

/// <summary>
/// The start as the program runs it: it sets up the boot scene on the engine stand-in and runs
/// frames; the managers it puts in the scene answer SingletonBehavior&lt;T&gt;.Instance.
/// </summary>
public class StartTests
{
	[Fact]
	public void StartRunsTheBootSceneWithoutAFault()
	{
		int faults = Loop.Faults.Count;

		start.Program.Main(new[] { "30" });

		Assert.Equal(faults, Loop.Faults.Count);
		Assert.NotNull(app.SingletonBehavior<app.ObjectiveManager>.Instance);
		Assert.Same(app.SingletonBehavior<app.LightConditionManager>.Instance, via.SceneManager.MainScene.findGameObject("LightConditionManager").getComponent<app.LightConditionManager>());
		Assert.False(via.SceneManager.MainScene.findFolder("Chapter/Chapter0").Active);
		Assert.True(via.SceneManager.MainScene.findFolder("BootFlow").Active);
	}
}
