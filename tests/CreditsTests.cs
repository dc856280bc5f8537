using Xunit;

/// <summary>The staff roll as Chapter0's flow plays it (PlayStaffRoll, tests/scenes/staffroll.txt).</summary>
public class CreditsTests
{
	/// <summary>The first roll shows its rows, each after the gap its type gives, and ends after its last row; the
	/// second is asked to skip: No goes on, Yes closes it before its rows are over.</summary>
	[Fact]
	public void TheStaffRollPlaysItsRowsToTheEndAndCanBeSkipped()
	{
		string seen = StartTests.RunWithoutSaves("2600", "staffroll-input.txt", "chapter0-player.txt", "staffroll.txt");

		const string first = "gui Text: 00000000-0000-0000-0000-000000000001";
		int open = seen.IndexOf("gui open: StaffRollGUI");
		int last = seen.IndexOf("gui Text: 00000000-0000-0000-0000-000000000004");
		int again = seen.IndexOf(first, seen.IndexOf(first) + 1);
		Assert.True(open >= 0 && last > open && again > last, seen);
		Assert.Contains("[2156] gui Text: 00000000-0000-0000-0000-000000000002", seen);
		int no = seen.IndexOf("[2452] gui close: CutinMenu");
		int yes = seen.IndexOf("[2532] gui close: CutinMenu");
		int closed = seen.IndexOf("gui close: StaffRollGUI");
		Assert.True(no > again && yes > no && closed > yes, seen);
	}
}
