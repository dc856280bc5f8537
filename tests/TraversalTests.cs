using System;
using System.IO;
using Xunit;

/// <summary>
/// Jobs 11, 15, 19 and 26 of ../shared/JOBS.md as the player meets them in Chapter0: the start with a new game's pad
/// input and scene files under tests/scenes placing the player (pl0000.txt) and the chapter's content.
/// </summary>
public class TraversalTests
{
	static string Run(string frames, params string[] files)
	{
		string saves = Directory.CreateTempSubdirectory("saves").FullName;
		var args = new string[files.Length + 1];
		args[0] = frames;
		for (int i = 0; i < files.Length; i++)
			args[i + 1] = Path.Combine(AppContext.BaseDirectory, "scenes", files[i]);
		string seen = StartTests.Run(saves, args);
		Directory.Delete(saves, true);
		return seen;
	}

	/// <summary>Job 19 (tests/scenes/heal-input.txt, heal.txt): the herb used from the inventory at full health heals
	/// nothing and is kept; used once the chapter has hurt the player to 30, it heals 200 (the wrist device's gauge).</summary>
	[Fact]
	public void AHerbFromTheInventoryHealsTheHurtPlayer()
	{
		string seen = Run("2350", "heal-input.txt", "pl0000.txt", "heal.txt");

		string stage = "gui Panel frame: {0} (c_all/c_hp/c_stage on GenomeCodex)";
		FlowTests.InOrder(seen, string.Format(stage, 1000), "gui close: InventoryMenu", string.Format(stage, 30),
			"gui open: InventoryMenu", string.Format(stage, 230));
		int full = seen.IndexOf('\n', seen.IndexOf(string.Format(stage, 1000)));
		Assert.DoesNotContain("c_all/c_hp/c_stage", seen.Substring(full, seen.IndexOf("gui close: InventoryMenu") - full));
	}

	/// <summary>Job 26 (tests/scenes/ladder-input.txt, ladder.txt): in Chapter0 the confirm button at a ladder starts its event,
	/// which takes the player to it; the left stick held forward climbs it rung by rung to its top (four rungs, 1.5 m up:
	/// the camera a metre higher), where the player gets off, the event ends and the stick walks the player on.</summary>
	[Fact]
	public void TheStickClimbsTheLadderToItsTop()
	{
		string seen = Run("2350", "ladder-input.txt", "pl0000.txt", "ladder.txt");

		int top = seen.IndexOf("camera position: 0,3,2");
		Assert.True(top > 0 && seen.IndexOf("camera position: 0,3,3", top) > top, seen);
	}

	/// <summary>Job 26 (tests/scenes/ladder-down-input.txt): the stick pulled back at the ladder's bottom rung steps no lower:
	/// the player gets off there, the event ends and the stick walks it back.</summary>
	[Fact]
	public void TheStickBackAtTheBottomRungGetsThePlayerOff()
	{
		string seen = Run("2300", "ladder-down-input.txt", "pl0000.txt", "ladder.txt");

		int off = seen.IndexOf("camera position: 0,2,1", seen.IndexOf("camera position: 0,1,1"));
		Assert.True(off > 0 && seen.IndexOf("camera position: 0,2,0", off) > off, seen);
	}
}
