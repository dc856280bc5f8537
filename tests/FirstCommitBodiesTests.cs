using StandIn;
using via;
using Xunit;

/// <summary>
/// First-commit bodies that had been emptied, run as the game runs them on the engine stand-in.
/// </summary>
public class FirstCommitBodiesTests
{
	/// <summary>The game-clear achievement (GOLD_000, trophy 35), as FsmUnlockAchievement asks it, reaches the
	/// platform's achievement service.</summary>
	[Fact]
	public void ClearAchievementReachesThePlatform()
	{
		if (Isolated.Elsewhere())
			return;
		var owner = GameObject.create("Achievement");
		var achievement = owner.createComponent<app.Achievement>();
		int faults = Loop.Faults.Count;
		Loop.Frame();

		achievement.tryUnlock(app.Achievement.ID.GOLD_000);

		Assert.Contains(35, Trophy.Unlocked);
		Assert.Equal(faults, Loop.Faults.Count);
	}
}
