using app;
using Xunit;

/// <summary>Physics (breakables, gas cylinders, water) and Em3600's death on the ground, each run
/// through the game's code with a scene file under tests/scenes after the boot scene.</summary>
public class PhysicsTests
{
	static via.GameObject Find(string name) { return System.Array.Find(StandIn.World.Objects, o => o.Name == name); }

	/// <summary>The player's handgun shot (tests/scenes/gas-input.txt) crosses the bottle ahead: the round's
	/// ray request (HavokSystem) meets its rigid body, which breaks: its mesh is hidden, and 5 s on it is destroyed. Turned with the right stick, the
	/// next round hits the gas cylinder (its request set on the cylinder's damage collider) and makes it spout: its state
	/// machine goes to Smoke and the jet slides it on along the hit for its 1 s at full gain (1 m/s) and its 0.5 s
	/// fading, on its floor. A state machine's RigidBodyActivate of the floor, which has no rigid body, is told of.</summary>
	[Fact]
	public void AShotBreaksTheBottleAndMakesTheGasCylinderSpout()
	{
		if (Isolated.Elsewhere())
			return;
		string seen = StartTests.RunHere("2500", "gas-input.txt", "pl-weapon.txt", "breakable.txt", "gascylinder.txt");
		var bottle = Find("Bottle");
		Assert.True(bottle.getComponent<app.Havok.RigidBodyDynamics>().IsBreak, seen);
		Assert.False(bottle.getComponent<via.render.Mesh>().Enabled);

		var gas = Find("GasCylinder");
		Assert.Equal("Smoke", gas.getComponent<via.fsm.Fsm>().getCurrentState());
		var at = gas.Transform.Position;
		double moved = System.Math.Sqrt((at.x - 2) * (at.x - 2) + (at.z - 4) * (at.z - 4));
		Assert.True(System.Math.Abs(at.y) < 0.01f && moved > 1.2f && moved < 1.3f, at.ToString());
		Assert.Contains("RigidBodyDynamicsのコンポーネントが無い！！ CylinderFlow", seen);
		StandIn.Loop.Run(150);
		Assert.Null(Find("Bottle"));
		Assert.Empty(StandIn.Loop.Faults);
	}

	/// <summary>The player walks into the pool (tests/scenes/walk-input.txt) and wades (its enter sound) and,
	/// turned round, walks out of it (its leave sound).</summary>
	[Fact]
	public void ThePlayerWadesThroughThePool()
	{
		if (Isolated.Elsewhere())
			return;
		string seen = StartTests.RunHere("2400", "walk-input.txt", "pl0000.txt", "water.txt");
		int wades = seen.IndexOf($"] sound trigger: {via.str.makeHash("SND_DF_PL_SE_MVMT_OFF")}\n");
		Assert.True(wades > seen.IndexOf("camera position: 0,2,1") && seen.IndexOf($"] sound trigger: {via.str.makeHash("SND_DF_PL_SE_MVMT_ON")}\n") > seen.IndexOf("camera heading: -160"), seen);
	}
}
