using System.Collections.Generic;
using System.Reflection;
using app;
using StandIn;
using via;
using Xunit;

/// <summary>The scripted NPCs Em9200 and Em6200, ordered by their fsm think actions, and the set
/// piece Em6260, placed as the other families are (Foe, tests/BugEnemyTests.cs), each with its scene under
/// tests/scenes.</summary>
public class EnemyFamiliesCTests
{
	const BindingFlags Inner = BindingFlags.Instance | BindingFlags.NonPublic;

	static GameObject Find(string name)
	{
		return SceneManager.MainScene.findGameObject(name);
	}

	/// <summary>An object's layer 0: its motion's bank, frame and whether a jack fsm holds it ("920:4:True").</summary>
	static string Layer(string name)
	{
		var layer = Find(name).getComponent<via.motion.Motion>().getLayer(0);
		return $"{layer.MotionBankID}:{layer.Frame}:{layer.Jacked}";
	}

	/// <summary>The think's active goals from its root (an order's interrupt goal first), by class name.</summary>
	static string Goals(GameObject em)
	{
		var names = new List<string>();
		var updater = typeof(app.AI.ThinkBase).GetField("RootGoalUpdater", Inner).GetValue(em.getComponent<app.AI.ThinkBase>()) as app.AI.GoalUpdater;
		for (var goal = updater.activeGoal; goal != null; goal = (typeof(app.AI.Goal).GetField("SubGoalUpdater", Inner).GetValue(goal) as app.AI.GoalUpdater)?.activeGoal)
			names.Add(goal.GetType().Name);
		return string.Join("/", names);
	}

	/// <summary>Em9200's fsm think action orders its event action; its think's order goal, its approach target
	/// near (none set: the state machine's object, where the NPC stands), plays the action's motion on it at once, whose
	/// BackDoorOpen tag jacks the back door into its open state at the NPC's frame and whose root motion walks it ahead
	/// (1 m/s, after the blend onto its start spot); the motion's end (its NpcToBackDoor tag) ends the event and the fsm
	/// action, the door staying open until the player is in the kitchen. An order naming no event action of its own is
	/// refused while that one runs, which goes on.</summary>
	[Fact]
	public void Em9200()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em9200.txt");
		var flow = Find("Em9200Flow").getComponent<via.fsm.Fsm>();
		Foe.Run(6);
		Assert.Equal("OrderAction/GameEventActionExecute", Goals(em));
		Assert.Equal("920:2:True", Layer("Em9200"));
		Assert.Equal("921:1:True", Layer("BackDoor"));
		var unknown = new app.AI.AIThinkActionOrderSet();
		unknown.ActionParam.EventActionName = "NoSuchAction";
		Assert.Null(em.getComponent<Em9200Order>().requestThinkAction(unknown));
		Foe.Run(120);
		Assert.Equal("Done RootGoal", $"{flow.getCurrentState()} {Goals(em)}");
		Assert.Equal("920:120:False", Layer("Em9200"));
		Assert.Equal(0f, em.Transform.Position.x);
		Assert.InRange(em.Transform.Position.z, 1.5f, 2f);
		Assert.Equal("921:60:True", Layer("BackDoor"));
		via.userdata.GlobalUserData.VariablesHub.findVariable("Pl_IntoKitchen").Bool = true;
		Foe.Run(2);
		Assert.Equal("921:60:False", Layer("BackDoor"));
		Foe.NoFaults();
	}

	/// <summary>Em6200: its fsm think action orders its looping event action without waiting; while its
	/// approach target is 3 m off, the order's goal holds it in its approach (its think's MoveToTarget is the common one,
	/// whose move is empty, and no action of Em6200 walks it), the event not played; once the target is at it, at the
	/// loop's End tag the order's goal ends as a continuing action, the motion looping on past its 90 frames, held by its
	/// jack, until the fsm's ActionEnd clears it; a second end, nothing running, changes nothing.</summary>
	[Fact]
	public void Em6200()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em6200.txt");
		var flow = Find("Em6200Flow").getComponent<via.fsm.Fsm>();
		Foe.Run(30);
		Assert.Equal("OrderAction/MoveToTarget", Goals(em));
		Assert.Equal("0:0:False", Layer("Em6200"));
		Find("Em6200Spot").Transform.Position = em.Transform.Position;
		Foe.Run(199);
		Assert.Equal("RootGoal", Goals(em));
		Assert.Equal("620:17:True", Layer("Em6200"));
		flow.setCurrentState("Stop");
		Foe.Run(3);
		Assert.Equal("620:20:False", Layer("Em6200"));
		em.getComponent<Em6200Order>().clearEventAction();
		Foe.Run(1);
		Assert.Equal("RootGoal 620:21:False", $"{Goals(em)} {Layer("Em6200")}");
		Foe.NoFaults();
	}

	/// <summary>Em6260: the dead man's event plays its getting up; during its Em6260DeadManUp tag its push
	/// collision and floating are off until 120 frames before the motion's end, then it bobs as high as its scene's vec2
	/// UpDownGainRange (0.2 m); the End tag the event's jack state
	/// gives ends the event at the motion's end and the fsm goes on.</summary>
	[Fact]
	public void Em6260()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em6260.txt");
		var flow = Find("Em6260Flow").getComponent<via.fsm.Fsm>();
		var press = em.getComponent<via.physics.RequestSetCollider>();
		Foe.Run(10);
		Assert.Equal("Event 626:6:True", $"{flow.getCurrentState()} {Layer("Em6260")}");
		Assert.Equal(1u << (int)app.Collision.CollisionSystem.Layer.Press, press.DisableLayerBits);
		Assert.False(em.getComponent<Flotage>().Enabled);
		Foe.Run(180);
		Assert.Equal(0u, press.DisableLayerBits);
		Assert.True(em.getComponent<Flotage>().Enabled);
		float top = 0f;
		for (int i = 0; i < 116; i++, top = System.Math.Max(top, em.Transform.Position.y))
			Foe.Run(1);
		Assert.InRange(top, 0.15f, 0.2f);
		Assert.Equal("Done 626:300:False", $"{flow.getCurrentState()} {Layer("Em6260")}");
		Foe.NoFaults();
	}
}
