using System;
using System.Linq;
using app;
using StandIn;
using via;
using Xunit;

/// <summary>
/// The enemy framework and the families Em0000 … Em4000 (Em4100 and Em4200 are in
/// tests/EnemyFamiliesBTests.cs): each family's scene under
/// tests/scenes, placed with the enemy world (tests/scenes/enemyworld.txt: the managers and the player),
/// runs through the stand-in's loop; the think picks its goal, the action controller follows, the enemy
/// sees the player near and not far, takes a hit, dies of a lethal one and ignores a hit when dead.
/// </summary>
public class EnemyTests
{
	/// <summary>Places the world and the scenes, runs the check, then removes them.</summary>
	static void InWorld(Action<Scene> check, params string[] scenes)
	{
		int faults = Loop.Faults.Count;
		var made = scenes.Prepend("enemyworld.txt").SelectMany(s => SceneData.Load(StartTests.Scene(s))).Prepend(Ground()).ToArray();
		try
		{
			Loop.Frame();
			check(SceneManager.MainScene);
			Assert.Equal(Array.Empty<string>(), Loop.Faults.Skip(faults).ToArray());
		}
		finally
		{
			Array.Reverse(made);
			foreach (var go in made)
				GameObject.destroy(go);
			Loop.Frame();
		}
	}

	/// <summary>A floor, its top just under height 0 (a collider the scene format cannot give: its box is built here).</summary>
	static GameObject Ground()
	{
		var ground = GameObject.create("Ground");
		ground.Transform.Position = new vec3(0, -0.51f, 0);
		var colliders = ground.createComponent<via.physics.Colliders>();
		colliders.setCollidersCount(1);
		colliders.getColliders(0).Shape = new via.physics.BoxShape { Box = new OBB(new vec3(50, 0.5f, 50), mat4.Identity) };
		return ground;
	}

	/// <summary>Runs frames, the action of that type current in each.</summary>
	static void Holds(CommandActionController action, Type type, int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Loop.Frame();
			Assert.IsType(type, action.currentAction);
		}
	}

	/// <summary>The player hits the enemy for an amount: its health is then that left, its action that one.</summary>
	static void Hit(GameObject em, GameObject pl, float amount, float left, Type reaction)
	{
		var damage = em.getComponent<DamageController>();
		damage.addManualDamage(DamageController.newFakeDamageInfo(amount, pl, em));
		Loop.Run(2);
		Assert.Equal(left, damage.health);
		Assert.IsType(reaction, em.getComponent<CommandActionController>().currentAction);
	}

	static void Place(Scene scene, string name, float x, float z)
	{
		scene.findGameObject(name).Transform.Position = new vec3(x, 0, z);
	}

	/// <summary>The generator spawns its pooled Em0010 through EnemyGenerate (its think runs), refuses a second
	/// spawn while it is out, suspends and resumes it, and kills it: it goes back inactive, its spawn info is completed and the flow goes on.
	/// A pooled Em8530 (whose death finishes) that its flow spawns dies out of the camera's view: at its death's end its
	/// body goes back to the pool, completing its info, and the flow's next spawn brings it back at full health; it dies again.</summary>
	[Fact]
	public void GeneratorSpawnsAndKillsAPooledEnemy()
	{
		InWorld(scene =>
		{
			var em = scene.findGameObject("Em0010");
			var info = scene.findGameObject("SpawnInfo").getComponent<EnemySpawnInfo>();
			var fsm = scene.findGameObject("Generate").getComponent<via.fsm.Fsm>();
			Assert.False(em.UpdateSelf);
			Loop.Run(10);
			Assert.Equal("SpawnAgain", fsm.getCurrentState());
			Assert.True(em.UpdateSelf);
			Assert.Same(em, info.EnemyInstance);
			Assert.IsType<app.Em0010.Action.Idle>(em.getComponent<CommandActionController>().currentAction);
			Loop.Run(80);
			Assert.Equal("Done", fsm.getCurrentState());
			Assert.False(em.UpdateSelf);
			Assert.True(info.IsCompleted);
			Assert.Null(info.EnemyInstance);
			em = scene.findGameObject("Em8530");
			info = scene.findGameObject("SpawnInfo8530").getComponent<EnemySpawnInfo>();
			fsm = scene.findGameObject("Generate8530").getComponent<via.fsm.Fsm>();
			for (int life = 0; life < 2; life++)
			{
				Assert.Equal(life == 0 ? "Out" : "Again", fsm.getCurrentState());
				Assert.Same(em, info.EnemyInstance);
				Assert.Equal(1000, em.getComponent<DamageController>().health);
				Hit(em, scene.findGameObject("Pl0000"), 1000, 0, typeof(app.Em8530.Action.Dead));
				Loop.Run(40);
				Assert.False(em.UpdateSelf);
				Assert.True(info.IsCompleted);
				Assert.Null(info.EnemyInstance);
				Loop.Run(60);
			}
		}, "enemy-player.txt", "generator.txt", "generator-em8530.txt");
	}

	/// <summary>A generator's Em0010 carries the spawn info of an area generator's Em0000; both spawn, and
	/// killing the Em0010 kills its Em0000 too: it goes back inactive and its spawn info is completed.</summary>
	[Fact]
	public void GeneratorKillsTheChildrenOfAKilledEnemy()
	{
		InWorld(scene =>
		{
			var child = scene.findGameObject("Em0000");
			var info = scene.findGameObject("ChildInfo").getComponent<EnemySpawnInfo>();
			var fsm = scene.findGameObject("Generate").getComponent<via.fsm.Fsm>();
			Loop.Run(10);
			Assert.Equal("SpawnChild", fsm.getCurrentState());
			Assert.True(scene.findGameObject("Em0010").UpdateSelf);
			Assert.True(child.UpdateSelf);
			Assert.Same(child, info.EnemyInstance);
			Loop.Run(80);
			Assert.Equal("Done", fsm.getCurrentState());
			Assert.False(scene.findGameObject("Em0010").UpdateSelf);
			Assert.False(child.UpdateSelf);
			Assert.True(info.IsCompleted);
		}, "enemy-player.txt", "generator-child.txt");
	}

	/// <summary>Em0000 with the player as its target follows it from afar and attacks it near; a hit plays
	/// its damage motion, a lethal one kills it, a hit on the dead one takes nothing.</summary>
	[Fact]
	public void Em0000()
	{
		InWorld(scene =>
		{
			var em = scene.findGameObject("Em0000");
			var pl = scene.findGameObject("Pl0000");
			var think = em.getComponent<Em0000Think>();
			var action = em.getComponent<CommandActionController>();
			Place(scene, "Pl0000", 0, 10);
			Loop.Run(60);
			Assert.Equal("Discovery/Follow/MoveToTarget", Foe.Goals(think));
			Assert.IsType<app.Em0000.Action.Walk>(action.currentAction);
			Place(scene, "Pl0000", 0, 2);
			Loop.Run(30);
			Assert.Equal("Discovery/Attack/ActionTargetWithStick", Foe.Goals(think));
			Assert.IsType<app.Em0000.Action.Attack>(action.currentAction);
			em.getComponent<DamageController>().setHealth(100, 100);
			Hit(em, pl, 40, 60, typeof(app.Em0000.Action.Damage));
			Assert.Equal("Damage_Mid", em.getComponent<via.motion.MotionFsm>().getCurrentState(0));
			Hit(em, pl, 100, 0, typeof(app.Em0000.Action.Damage));
			Assert.True(em.getComponent<Em0000Status>().IsDead);
			Hit(em, pl, 10, 0, typeof(app.Em0000.Action.Damage));
		}, "em0000.txt");
	}

	/// <summary>Em0030 has actions only: its controller idles, and walks and attacks when asked (both through
	/// the command-triggered request that once called itself without end); its throw, a grapple of the player, is not
	/// cut by an attack asked while it runs (the refusal its Grapple action makes), only taken after its end; a grapple asked
	/// during the attack is refused by its status's cancel rule (the status it lacked threw).</summary>
	[Fact]
	public void Em0030()
	{
		InWorld(scene =>
		{
			var action = scene.findGameObject("Em0030").getComponent<CommandActionController>();
			Loop.Run(2);
			Assert.IsType<app.Em0030.Action.Idle>(action.currentAction);
			action.requestCommandAction(new ActionCode((int)app.Em0030.Action.ActionNo.Walk));
			Loop.Run(1);
			Assert.IsType<app.Em0030.Action.Walk>(action.currentAction);
			action.requestCommandAction(new ActionCode((int)app.Em0030.Action.ActionNo.Grapple, 0), scene.findGameObject("Pl0000"));
			Loop.Run(1);
			Assert.IsType<app.Em0030.Action.Grapple>(action.currentAction);
			action.requestCommandAction(new ActionCode((int)app.Em0030.Action.ActionNo.Attack));
			Loop.Run(1);
			Assert.IsType<app.Em0030.Action.Grapple>(action.currentAction);
			Loop.Run(60);
			action.requestCommandAction(new ActionCode((int)app.Em0030.Action.ActionNo.Attack));
			Loop.Run(1);
			Assert.IsType<app.Em0030.Action.Attack>(action.currentAction);
			action.requestCommandAction(new ActionCode((int)app.Em0030.Action.ActionNo.Grapple, 0), scene.findGameObject("Pl0000"));
			Loop.Run(1);
			Assert.IsType<app.Em0030.Action.Attack>(action.currentAction);
		}, "enemy-em0030.txt");
	}

	/// <summary>Em0010 idles while the player is far, finds it near and attacks it close; a hit plays its
	/// damage, a lethal one kills it, and a hit on the dead one takes nothing.</summary>
	[Fact]
	public void Em0010()
	{
		InWorld(scene =>
		{
			var em = scene.findGameObject("Em0010");
			var pl = scene.findGameObject("Pl0000");
			var think = em.getComponent<Em0010Think>();
			var action = em.getComponent<CommandActionController>();
			var damage = em.getComponent<EnemyDamageController>();
			Place(scene, "Pl0000", 0, 20);
			Loop.Run(120);
			Assert.Null(think.Target);
			Assert.IsType<app.Em0010.Action.Idle>(action.currentAction);
			Place(scene, "Pl0000", 0, 4);
			Loop.Run(120);
			Assert.Equal("Discovery/Follow/MoveToTarget", Foe.Goals(think));
			Assert.IsType<app.Em0010.Action.Move>(action.currentAction);
			Place(scene, "Pl0000", 0, 1);
			Loop.Run(30);
			Assert.Equal("Discovery/Attack/ActionTargetWithStick", Foe.Goals(think));
			Assert.IsType<app.Em0010.Action.Attack>(action.currentAction);
			em.getComponent<DamageController>().setHealth(100, 100);
			Hit(em, pl, 40, 60, typeof(app.Em0010.Action.Damage));
			Hit(em, pl, 100, 0, typeof(app.Em0010.Action.Dead));
			Assert.True(em.getComponent<Em0010Status>().IsDead);
			Hit(em, pl, 10, 0, typeof(app.Em0010.Action.Dead));
		}, "enemy-player.txt", "enemy-em0010.txt");
	}

	/// <summary>Em4000 set to mimicry by its state machine holds its mimicry (not the controller's default
	/// idle), then, set back to default to rise from it, holds its rise to its end and idles, its idle goal holding; a hit plays its damage,
	/// a lethal one kills it, a hit on the dead one takes nothing.</summary>
	[Fact]
	public void Em4000()
	{
		InWorld(scene =>
		{
			var em = scene.findGameObject("Em4000");
			var pl = scene.findGameObject("Pl0000");
			var think = em.getComponent<Em4000Think>();
			var action = em.getComponent<CommandActionController>();
			Place(scene, "Pl0000", 0, 4);
			Loop.Run(1);
			Assert.Equal("Mimicry/Action", Foe.Goals(think));
			Holds(action, typeof(app.Em4000.Action.Mimicry), 60);
			Loop.Run(1);
			Assert.Equal("Appear/Action", Foe.Goals(think));
			Holds(action, typeof(app.Em4000.Action.Appear), 59);
			Loop.Run(2);
			Assert.Null(think.Target);
			for (int i = 0; i < 10; i++)
			{
				Loop.Frame();
				Assert.Equal("UnDiscovery/Idle/Action", Foe.Goals(think));
				Assert.IsType<app.Em4000.Action.Idle>(action.currentAction);
			}
			em.getComponent<DamageController>().setHealth(100, 100);
			Hit(em, pl, 40, 60, typeof(app.Em4000.Action.Damage));
			Hit(em, pl, 100, 0, typeof(app.Em4000.Action.Dead));
			Assert.True(em.getComponent<Em4000Status>().IsDead);
			Hit(em, pl, 10, 0, typeof(app.Em4000.Action.Dead));
		}, "enemy-player.txt", "em4000.txt");
	}

	/// <summary>Em3100 set to patrol by its state machine idles while the player is far and turns on finding it
	/// near; a hit lowers its health, and a lethal one leaves it 1, neither with a reaction (its code forbids death and
	/// reactions while it patrols).</summary>
	[Fact]
	public void Em3100()
	{
		InWorld(scene =>
		{
			var em = scene.findGameObject("Em3100");
			var pl = scene.findGameObject("Pl0000");
			var think = em.getComponent<Em3100Think>();
			var action = em.getComponent<CommandActionController>();
			Place(scene, "Pl0000", 0, 20);
			Loop.Run(120);
			Assert.Equal(app.Em3100.ThinkState.Patrol, think.currentThinkType);
			Assert.Null(think.Target);
			Assert.IsType<app.Em3100.Action.Idle>(action.currentAction);
			Place(scene, "Pl0000", 0, 4);
			Loop.Run(120);
			Assert.Same(pl, think.Target);
			Assert.Equal("Discovery/BattlePatrol/BattlePatrolStep/DiscoveryTurn/ActionWithStick", Foe.Goals(think));
			Assert.IsType<app.Em3100.Action.DiscoveryTurn>(action.currentAction);
			var damage = em.getComponent<DamageController>();
			damage.setHealth(100, 100);
			damage.addManualDamage(DamageController.newFakeDamageInfo(40, pl, em));
			Loop.Run(2);
			Assert.Equal(60, damage.health);
			damage.addManualDamage(DamageController.newFakeDamageInfo(100, pl, em));
			Loop.Run(2);
			Assert.Equal(1, damage.health);
			Assert.False(em.getComponent<Em3100Status>().IsDead);
			Assert.IsType<app.Em3100.Action.DiscoveryTurn>(action.currentAction);
		}, "enemy-player.txt", "em3100.txt");
	}
	/// <summary>Em3100's bug-hole mode (set by its state machine after patrol): it orders its bugs (its instruct ends:
	/// none is out) and rests; a hit stuns it (its damage reaction there), a lethal one kills it: its think turns to
	/// BugHoleDead, its death in the hole plays and the bugs gather on it; a hit on the dead one takes nothing.</summary>
	[Fact]
	public void Em3100BugHole()
	{
		InWorld(scene =>
		{
			var em = scene.findGameObject("Em3100");
			var pl = scene.findGameObject("Pl0000");
			var think = em.getComponent<Em3100Think>();
			var action = em.getComponent<CommandActionController>();
			Place(scene, "Pl0000", 0, 4);
			Loop.Run(2);
			Assert.Equal("BattleInsectBath/AttackChoice/Action", Foe.Goals(think));
			Assert.IsType<app.Em3100.Action.BugHoleInstruct>(action.currentAction);
			Loop.Run(10);
			Assert.Equal("BattleInsectBath", Foe.Goals(think));
			Assert.IsType<app.Em3100.Action.Idle>(action.currentAction);
			em.getComponent<DamageController>().setHealth(100, 100);
			Hit(em, pl, 40, 60, typeof(app.Em3100.Action.Stun));
			Assert.Null(scene.findGameObject("effect_Em3100"));
			Hit(em, pl, 100, 0, typeof(app.Em3100.Action.Dead));
			Assert.Equal(app.Em3100.ThinkState.BugHoleDead, think.currentThinkType);
			Assert.Equal("BugHoleDeadAction/Action", Foe.Goals(think));
			Assert.NotNull(scene.findGameObject("effect_Em3100"));
			Hit(em, pl, 10, 0, typeof(app.Em3100.Action.Dead));
		}, "enemy-player.txt", "em3100.txt", "em3100-bughole.txt");
	}
	/// <summary>Em3500 has no think: its state machine aims and fires (motions tagged Float, and its shell effect
	/// as it fires) three times, a shot a second, and it turns to the player while the tag is on, then rests (no tag) and
	/// turns no more. Each shell (its effect's sphere on its shell's request sets, while the one before still flies) flies
	/// the way it faces and hits the player once as it reaches them: twice where it stays, then on the other side it moved to.
	/// One without a motion manager does nothing, nor does a shell with no effect manager above it. It has no health of its own.</summary>
	[Fact]
	public void Em3500()
	{
		InWorld(scene =>
		{
			var em = scene.findGameObject("Em3500");
			var shell = scene.findGameObject("Em3500Shell").getComponent<via.physics.RequestSetCollider>();
			var player = scene.findGameObject("Pl0000").getComponent<DamageController>();
			player.setHealth(100, 100);
			Place(scene, "Pl0000", 6, 0);
			Loop.Run(10);
			Assert.Equal(quaternion.makeRotationArc(vec3.AxisZ, new vec3(1, 0, 0)), em.Transform.Rotation);
			Loop.Run(40);
			Assert.InRange(((via.physics.CapsuleShape)shell.getCollidable(0, 0).Shape).PosA.x, 2.5f, 3.5f);
			Assert.Equal(100, player.health);
			Loop.Run(30);
			Assert.Equal(70, player.health);
			Loop.Run(30);
			Assert.InRange(((via.physics.CapsuleShape)shell.getCollidable(0, 0).Shape).PosA.x, 2f, 3.5f);
			Assert.Equal(70, player.health);
			Loop.Run(30);
			Assert.Equal(40, player.health);
			Place(scene, "Pl0000", -6, 0);
			Loop.Run(30);
			Assert.InRange(((via.physics.CapsuleShape)shell.getCollidable(0, 0).Shape).PosA.x, -3.5f, -2f);
			Assert.Equal(40, player.health);
			Loop.Run(30);
			Assert.Equal("Rest", em.getComponent<via.motion.MotionFsm>().getCurrentState(0));
			Assert.Equal(10, player.health);
			Place(scene, "Pl0000", 10, 0);
			Loop.Run(10);
			Assert.Equal(quaternion.makeRotationArc(vec3.AxisZ, new vec3(-1, 0, 0)), em.Transform.Rotation);
		}, "em3500.txt");
	}
	/// <summary>Em2100 (the companion, with Em2000's status its goals read), ordered by its state machine to
	/// follow the player (the order reaches it through its EnemyOrder), walks after it from afar and stops by it near.</summary>
	[Fact]
	public void Em2100()
	{
		InWorld(scene =>
		{
			var em = scene.findGameObject("Em2100");
			var think = em.getComponent<app.Em2100.Em2100Think>();
			var action = em.getComponent<CommandActionController>();
			Place(scene, "Pl0000", 0, 10);
			Loop.Run(60);
			Assert.Equal("FollowThink/Follow/Walk", Foe.Goals(think));
			Assert.IsType<app.Em2100.Action.Walk>(action.currentAction);
			Place(scene, "Pl0000", 0, 1);
			Loop.Run(60);
			Assert.Equal("FollowThink", Foe.Goals(think));
			Assert.IsType<app.Em2100.Action.Idle>(action.currentAction);
		}, "enemy-player.txt", "em2100.txt");
	}
	/// <summary>A mansion AI zone sets its enemy: its controller, enabled by the state machine, finds the Em0000
	/// and makes it leave (inactive) once it has been unseen for its despawn time.</summary>
	[Fact]
	public void MansionAIZone()
	{
		InWorld(scene =>
		{
			var em = scene.findGameObject("Em0000");
			var controller = (app.AI.MansionAISetController)app.SingletonBehavior<app.AI.MansionAI>.Instance.getController(EnemyID.Em0000);
			Loop.Run(2);
			Assert.Same(em, controller.enemyObj);
			Assert.True(em.UpdateSelf);
			Loop.Run(60);
			Assert.False(em.UpdateSelf);
		}, "enemy-player.txt", "mansionai.txt");
	}
}
