using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// Healing, ladders and elevators as the player meets them in Chapter0: the start with a new game's pad
/// input and scene files under tests/scenes placing the player (pl0000.txt) and the chapter's content.
/// </summary>
public class TraversalTests
{
	/// <summary>tests/scenes/heal-input.txt, heal.txt, with pl-weapon.txt's player: the herb used from the inventory
	/// at full health heals nothing and is kept; used once the chapter has hurt the player to 30, it heals 200 (the wrist
	/// device's gauge). The other two herbs combine into boot.txt's RemedyM, which the inventory's Use takes to the
	/// hand and R2 uses: it heals by its RecoveryValue (300).</summary>
	[Fact]
	public void HerbsHealAndCombineIntoARemedyThatHealsFromTheHand()
	{
		string seen = StartTests.RunWithoutSaves("2650", "heal-input.txt", "pl-weapon.txt", "heal.txt");

		string stage = "gui Panel frame: {0} (c_all/c_hp/c_stage on GenomeCodex)";
		FlowTests.InOrder(seen, string.Format(stage, 1000), "gui close: InventoryMenu", string.Format(stage, 30),
			"gui open: InventoryMenu", string.Format(stage, 230), "gui open: InventoryMenu",
			"gui Panel: FADE_OUT (main/mode/c_combine on InventoryMenu)", "gui close: InventoryMenu", string.Format(stage, 530));
		int full = seen.IndexOf('\n', seen.IndexOf(string.Format(stage, 1000)));
		Assert.DoesNotContain("c_all/c_hp/c_stage", seen.Substring(full, seen.IndexOf("gui close: InventoryMenu") - full));
	}

	/// <summary>tests/scenes/ladder-input.txt, ladder.txt: in Chapter0 the confirm button at a ladder starts its event,
	/// which takes the player to it; the left stick held forward climbs it rung by rung to its top (four rungs, 1.5 m up:
	/// the camera a metre higher), where the player gets off, the event ends and the stick walks the player on.</summary>
	[Fact]
	public void TheStickClimbsTheLadderToItsTop()
	{
		string seen = StartTests.RunWithoutSaves("2350", "ladder-input.txt", "pl0000.txt", "ladder.txt");

		int top = seen.IndexOf("camera position: 0,3,2");
		Assert.True(top > 0 && seen.IndexOf("camera position: 0,3,3", top) > top, seen);
	}

	/// <summary>tests/scenes/ladder-down-input.txt: the stick pulled back at the ladder's bottom rung steps no lower:
	/// the player gets off there, the event ends and the stick walks it back.</summary>
	[Fact]
	public void TheStickBackAtTheBottomRungGetsThePlayerOff()
	{
		string seen = StartTests.RunWithoutSaves("2300", "ladder-down-input.txt", "pl0000.txt", "ladder.txt");

		int off = seen.IndexOf("camera position: 0,2,1", seen.IndexOf("camera position: 0,1,1"));
		Assert.True(off > 0 && seen.IndexOf("camera position: 0,2,0", off) > off, seen);
	}

	/// <summary>tests/scenes/elevator.txt: the flow opens the elevator's door (Open, then OpenEnd), locks the
	/// car, whose door then refuses to close and stays open, unlocks it, closes the door and sends the car down: it
	/// moves to B1F over a second, and the car's floor is B1F.</summary>
	[Fact]
	public void TheElevatorCarMovesDownOnceUnlockedAndClosed()
	{
		if (Isolated.Elsewhere())
			return;
		var heights = new List<float>();
		var seen = RunLift("elevator.txt", 240, heights);
		var lift = via.SceneManager.MainScene.findGameObject("Lift");

		Assert.Empty(StandIn.Loop.Faults);
		Assert.Equal("Open CloseEnd|Open Open|Lock OpenEnd|Refused OpenEnd|Unlock OpenEnd|Close OpenEnd|Close Close|Down CloseEnd|Done CloseEnd", string.Join("|", seen));
		Assert.Equal(app.Elevator.Floor.Floor_B1F, lift.getComponent<app.Elevator>().CurrentFloor);
		Assert.Equal(-4f, heights[^1]);
		Assert.Equal(60, heights.Count(h => h < 0 && h > -4));
	}

	/// <summary>tests/scenes/elevator-security.txt: a single-door car, locked and under a security lock with its
	/// door open, is reset when the flow releases the security lock: its door closes, it is unlocked and opens again.</summary>
	[Fact]
	public void ReleasingTheSecurityLockOfASingleDoorCarMakesItUsableAgain()
	{
		if (Isolated.Elsewhere())
			return;
		var seen = RunLift("elevator-security.txt", 120, new List<float>());
		var lift = via.SceneManager.MainScene.findGameObject("Lift").getComponent<app.Elevator>();

		Assert.Empty(StandIn.Loop.Faults);
		Assert.Equal("Open CloseEnd|Open Open|Lock OpenEnd|Release OpenEnd|Reopen CloseEnd|Reopen Open|Done OpenEnd", string.Join("|", seen));
		Assert.False(lift.IsLock || lift.IsSecurityLock);
	}

	static List<string> RunLift(string scene, int frames, List<float> heights)
	{
		StartTests.Boot();
		StandIn.SceneData.Load(StartTests.Scene(scene));
		var flow = via.SceneManager.MainScene.findGameObject("LiftFlow").getComponent<via.fsm.Fsm>();
		var door = via.SceneManager.MainScene.findGameObject("LiftDoor").getComponent<via.fsm.Fsm>();
		var lift = via.SceneManager.MainScene.findGameObject("Lift");
		var seen = new List<string>();
		for (int i = 0; i < frames; i++)
		{
			StandIn.Loop.Frame();
			heights.Add(lift.Transform.Position.y);
			string now = flow.getCurrentState() + " " + door.getCurrentState();
			if (seen.Count == 0 || seen[^1] != now)
				seen.Add(now);
		}
		return seen;
	}
}
