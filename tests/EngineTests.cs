using System;
using StandIn;
using via;
using Xunit;

/// <summary>
/// The engine stand-in's answers as the game's own code reads them: a state machine's MotionPlay waiting
/// for its motion's end, the contact of the attack collider of a
/// player placed with an Em0010 that kills it, and a door's hinge that turns as it opens.
/// </summary>
public class EngineTests
{
	static GameObject Load(string scene)
	{
		return SceneData.Load(StartTests.Scene(scene))[0];
	}

	[Fact]
	public void MotionPlayWaitsForTheMotionsEnd()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.Boot();
		var swinger = Load("motionplay.txt");
		var fsm = (via.fsm.Fsm)Array.Find(swinger.Components, c => c.GetType() == typeof(via.fsm.Fsm));
		var layer = app.MotionExtension.getLayerApp(swinger.getComponent<via.motion.Motion>(), 0);

		for (int i = 0; i < 20; i++)
			Loop.Frame();
		string playing = fsm.getCurrentState(0);
		float frame = layer.Frame;
		for (int i = 0; i < 20; i++)
			Loop.Frame();

		Assert.Equal("Play", playing);
		Assert.InRange(frame, 15f, 20f);
		Assert.Equal(20u, layer.MotionID);
		Assert.Equal(30f, layer.Frame);
		Assert.Equal("Done", fsm.getCurrentState(0));
	}

	[Fact]
	public void Em0010TakesAPlayersHitAndDiesOfALethalOne()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.Boot();
		var placed = SceneData.Load(StartTests.Scene("em0010.txt"));
		var player = Array.Find(placed, g => g.Name == "Player");
		var em = Array.Find(placed, g => g.Name == "Em0010");
		var damage = em.getComponent<app.Em0010DamageController>();
		player.Transform.Position = new vec3(0, 0, 100);

		for (int i = 0; i < 30; i++)
			Loop.Frame();
		float unhurt = damage.health;
		player.Transform.Position = new vec3(0, 0, -0.2f);
		for (int i = 0; i < 30; i++)
			Loop.Frame();

		Assert.True(unhurt > 0);
		Assert.Equal(0f, damage.health);
		Assert.True(em.getComponent<app.Em0010ActionController>().hasDie);
		Assert.Empty(Loop.Faults);
	}

	[Fact]
	public void ADoorsHingeTurnsWhenItOpens()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.Boot();
		var door = Load("hingedoor.txt");
		var hinge = door.Transform.getJointByName("_00");

		for (int i = 0; i < 20; i++)
			Loop.Frame();
		float shut = door.getComponent<app.DoorPush>().currentAngle;
		for (int i = 0; i < 240; i++)
			Loop.Frame();

		Assert.Equal(0f, shut, 3);
		Assert.Equal(90f, door.getComponent<app.DoorPush>().currentAngle, 1);
		Assert.Equal(90f, Math.Abs(hinge.LocalEulerAngle.y) * 180f / MathF.PI, 1);
	}
}
