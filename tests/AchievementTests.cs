using System.IO;
using Xunit;

/// <summary>Job 28: achievements from Chapter0's flow (tests/scenes/achievement.txt) reach the platform's trophy service.</summary>
public class AchievementTests
{
	/// <summary>Progress0 unlocks its trophy (1); a game clear on Normal unlocks the clear's trophies whose
	/// conditions hold (35; 36, the item box opened no more than allowed; 9 and 10; 7 and 8) and not those
	/// whose conditions fail (37, too many cures; 11, the Hard clear).</summary>
	[Fact]
	public void ProgressAndGameClearUnlockTheirTrophies()
	{
		string seen = StartTests.Run(Directory.CreateTempSubdirectory("saves").FullName, "2100", "newgame.txt", "scenes/chapter0-player.txt", "scenes/achievement.txt");

		int progress = seen.IndexOf("achievement: unlock 1 for user 0");
		int clear = seen.IndexOf("achievement: unlock 35 for user 0");
		Assert.True(progress >= 0 && clear > progress, seen);
		foreach (int trophy in new[] { 36, 9, 10, 7, 8 })
			Assert.Contains($"achievement: unlock {trophy} for user 0", seen);
		Assert.DoesNotContain("achievement: unlock 37 ", seen);
		Assert.DoesNotContain("achievement: unlock 11 ", seen);
	}
}
