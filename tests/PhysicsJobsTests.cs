using app;
using Xunit;

/// <summary>Job 38 (physics: breakables, gas cylinders, water) and issue 22 (Em3600's death on the ground), each run
/// through the game's code with a scene file under tests/scenes after the boot scene.</summary>
public class PhysicsJobsTests
{
	/// <summary>Issue 22: Em3600, in battle with the player, stands on the ground plane (its character controller's
	/// ground answer), so a lethal hit kills it: its health goes to 0 and its think takes its Dead goal.</summary>
	[Fact]
	public void Em3600DiesOfALethalHitOnTheGround()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em3600.txt");
		Foe.Player.Tag = "Player";
		Foe.Run(30, 3);
		Assert.True(em.getComponent<MovementController>().IsGround);
		em.getComponent<DamageController>().setHealth(100, 100);
		Assert.Equal(0, Foe.Hit(em, 100));
		Assert.True(em.getComponent<Em3600Status>().IsDead);
		Assert.StartsWith("Discovery/Dead", Foe.Goals(em.getComponent<Em3600Think>()));
		Foe.NoFaults();
	}
}
