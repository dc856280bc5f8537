using app;
using Xunit;

/// <summary>Job 47 (issue 20 item 7): Telemetry counts play events in its count-type user variables (start/boot.txt).</summary>
public class TelemetryTests
{
	/// <summary>The player opens the door of tests/scenes/door.txt once it is unlocked (as InteractTests): DoorPush
	/// counts the opening in Telemetry's Others_CountOfOpenDoors.</summary>
	[Fact]
	public void OpeningADoorRaisesItsCount()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.RunHere("2600", "door-input.txt", "chapter0-player.txt", "door.txt");

		Assert.Equal(1, SingletonBehavior<Telemetry>.Instance.countableVariables.findVariable("Others_CountOfOpenDoors").S32);
		Assert.Empty(StandIn.Loop.Faults);
	}

	/// <summary>The player walks (tests/scenes/walk-input.txt, as PlayerTests: about 2.5 m forward, then 1.5 m back):
	/// Telemetry's update adds each frame's move of the player it found to PlayerDisplacement.</summary>
	[Fact]
	public void WalkingAddsToThePlayersDisplacement()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.RunHere("2400", "walk-input.txt", "pl0000.txt");

		Assert.InRange(SingletonBehavior<Telemetry>.Instance.countableVariables.findVariable("PlayerDisplacement").F32, 3.5f, 4.5f);
	}
}
