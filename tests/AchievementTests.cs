using Xunit;

/// <summary>Achievements from Chapter0's flow (tests/scenes/achievement.txt) reach the platform's trophy service.</summary>
public class AchievementTests
{
	/// <summary>Progress0 unlocks its trophy (1); the item box, opened four times, counts each opening; a game clear
	/// on Normal unlocks the clear's trophies whose conditions hold (35; 9 and 10; 7 and 8) and not those whose
	/// conditions fail (36, the item box opened more than its three; 37, too many cures; 11, the Hard clear). The
	/// four found-footage tapes, left in turn (FF010 between them records no clip), unlock their collection's
	/// trophy (30) as the last is left.</summary>
	[Fact]
	public void ProgressAndGameClearUnlockTheirTrophies()
	{
		string seen = StartTests.RunWithoutSaves("2400", "achievement-input.txt", "chapter0-player.txt", "achievement.txt");

		int progress = seen.IndexOf("achievement: unlock 1 for user 0");
		int clear = seen.IndexOf("achievement: unlock 35 for user 0");
		Assert.True(progress >= 0 && clear > progress, seen);
		foreach (int trophy in new[] { 9, 10, 7, 8 })
			Assert.Contains($"achievement: unlock {trophy} for user 0", seen);
		Assert.DoesNotContain("achievement: unlock 36 ", seen);
		Assert.DoesNotContain("achievement: unlock 37 ", seen);
		Assert.DoesNotContain("achievement: unlock 11 ", seen);
		int last = seen.IndexOf("folder: deactivate Chapter/FF050");
		Assert.True(seen.IndexOf("achievement: unlock 30 ") > seen.IndexOf("folder: activate Chapter/FF050") && seen.LastIndexOf("achievement: unlock 30 ") < last, seen);
	}
}
