using System;
using System.IO;
using System.Linq;
using System.Reflection;
using app;
using StandIn;
using via;
using Xunit;

/// <summary>
/// The enemies' tests: a family's scene (tests/scenes) placed after the boot scene with the world of
/// tests/scenes/foes.txt (the managers and the player), run through the stand-in's loop.
/// </summary>
static class Foe
{
	const BindingFlags Inner = BindingFlags.Instance | BindingFlags.NonPublic;
	static int faults;
	static vec3 placed;

	/// <summary>Loads the boot scene, the world (foes.txt unless named) and a family's scene; answers the scene's first object (the enemy).</summary>
	public static GameObject Place(string scene, string world = "foes.txt")
	{
		StartTests.Boot();
		SceneData.Load(StartTests.Scene(world));
		faults = Loop.Faults.Count;
		var em = SceneData.Load(StartTests.Scene(scene))[0];
		placed = em.Transform.Position;
		return em;
	}

	public static GameObject Player { get { return SceneManager.MainScene.findGameObject("Pl0000"); } }

	/// <summary>Runs frames with the player that far ahead of where the enemy was placed.</summary>
	public static void Run(int frames, float distance = float.NaN)
	{
		if (!float.IsNaN(distance))
			Player.Transform.Position = placed + new vec3(0, 0, distance);
		for (int i = 0; i < frames; i++)
		{
			Loop.Frame();
			if (Environment.GetEnvironmentVariable("FOE_PROBE") != null)
				Console.Error.WriteLine($"{i} {Probe()}");
		}
	}

	public static Func<string> Probe = () => "";

	/// <summary>The think's active goal and the active sub-goals under it, by class name ("Discovery/Battle").</summary>
	public static string Goals(object think)
	{
		var names = new System.Collections.Generic.List<string>();
		var updater = typeof(app.AI.ThinkBase).GetField("GoalUpdater", Inner).GetValue(think) as app.AI.GoalUpdater;
		for (var goal = updater?.activeGoal; goal != null; goal = (typeof(app.AI.Goal).GetField("SubGoalUpdater", Inner).GetValue(goal) as app.AI.GoalUpdater)?.activeGoal)
			names.Add(goal.GetType().Name);
		return string.Join("/", names);
	}

	public static string Action(GameObject em)
	{
		return em.getComponent<CommandActionController>().currentAction?.GetType().Name;
	}

	/// <summary>The player hits the enemy for an amount (a hit of fire if asked) and two frames pass; answers its health.</summary>
	public static float Hit(GameObject em, float amount, bool fire = false)
	{
		var damage = em.getComponent<DamageController>();
		var info = DamageController.newFakeDamageInfo(amount, Player, em);
		info.AttackUserData.Attribute1 = fire ? 1u << ((int)app.Collision.AttackUserData.Attribute.AttrFire % 32) : 0;
		damage.addManualDamage(info);
		Run(2);
		return damage.health;
	}

	/// <summary>From full health 100: a hit of 40 leaves 60 and plays the damage action, a lethal one kills (the
	/// status says so), a hit on the dead one takes nothing and it stays in its dead action; then no behaviour threw.</summary>
	public static void HitKillHitDead(GameObject em, Func<bool> dead, string damage = "Damage", string killed = "Dead")
	{
		em.getComponent<DamageController>().setHealth(100, 100);
		Assert.Equal(60, Hit(em, 40));
		Assert.Equal(damage, Action(em));
		Assert.Equal(0, Hit(em, 100));
		Assert.True(dead());
		Assert.Equal(0, Hit(em, 10));
		Assert.Equal(killed, Action(em));
		NoFaults();
	}

	/// <summary>No behaviour threw since the scene was placed.</summary>
	public static void NoFaults()
	{
		Assert.Equal(Array.Empty<string>(), Loop.Faults.Skip(faults).ToArray());
	}
}

/// <summary>The bug families.</summary>
public class BugEnemyTests
{
	/// <summary>Em5400, set on the ground and not to lose its target by its own fsm action, waits while the
	/// player is far, takes it for its target near and goes to battle: it rises (its GroundToFly motion's tag sets it
	/// flying), flies to the player, hovers and stabs it; a hit plays its damage, a lethal one kills it, a hit on the dead
	/// one takes nothing.</summary>
	[Fact]
	public void Em5400()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em5400.txt");
		var think = em.getComponent<Em5400Think>();
		Foe.Run(60, 30);
		Assert.Equal(app.Em5400.ThinkState.NoLostPlayer, think.currentThinkState);
		Assert.StartsWith("UnDiscovery/GroundWait", Foe.Goals(think));
		Assert.Null(think.Target);
		Foe.Run(1, 3);
		var actions = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 480; i++)
		{
			Foe.Run(1);
			if (!actions.Contains(Foe.Action(em)))
				actions.Add(Foe.Action(em));
		}
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("Idle GroundToFly FlyMove MenaceHovering Attack", string.Join(" ", actions));
		Assert.True(em.getComponent<Em5400Status>().IsFly);
		Foe.HitKillHitDead(em, () => em.getComponent<Em5400Status>().IsDead);
		Assert.Equal("Dead/Action", Foe.Goals(think));
	}

	/// <summary>Em5510, its think state set by its own fsm action, idles while the player is far (its
	/// UnDiscovery's idle action, added now), takes it near and goes to Discovery, whose interval leads to a
	/// generation; a hit plays its damage, a lethal one kills it, a hit on the dead one takes nothing.</summary>
	[Fact]
	public void Em5510()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em5510.txt");
		var think = em.getComponent<Em5510Think>();
		Foe.Run(60, 30);
		Assert.Equal("UnDiscovery/Action", Foe.Goals(think));
		Assert.Equal("Idle", Foe.Action(em));
		Assert.Null(think.Target);
		Foe.Run(70, 3);
		Assert.Same(Foe.Player, think.Target);
		Assert.StartsWith("Discovery", Foe.Goals(think));
		Foe.HitKillHitDead(em, () => em.getComponent<Em5510Status>().IsDead);
		Assert.StartsWith("Dead", Foe.Goals(think));
	}

	/// <summary>An Em5510 whose spawn info has no spawn option of its own (tests/scenes/generator-em5510.txt),
	/// spawned, suspended and resumed by its generator's flow, comes back out and nothing throws.</summary>
	[Fact]
	public void Em5510ResumesWithoutItsOwnOption()
	{
		if (Isolated.Elsewhere())
			return;
		Foe.Place("generator-em5510.txt");
		var em = SceneManager.MainScene.findGameObject("Em5510");
		var info = SceneManager.MainScene.findGameObject("SpawnInfo").getComponent<EnemySpawnInfo>();
		Foe.Run(120, 30);
		Assert.Equal("Done", SceneManager.MainScene.findGameObject("Generate").getComponent<via.fsm.Fsm>().getCurrentState());
		Assert.True(em.UpdateSelf);
		Assert.Same(em, info.EnemyInstance);
		Foe.NoFaults();
	}

	/// <summary>Em5540, its think state set by its own fsm action, holds the player for its target and
	/// waits while it is far, attacks it near behind; a hit not of fire starts no fire, a hit of fire starts its fire (2 s);
	/// a hit plays its damage (a single part's hit threw), a lethal one kills it, a hit on the dead one takes nothing; its
	/// death finishes once its Spread motion (1 s) and its fire are over, and its fire's effect is gone a second after.</summary>
	[Fact]
	public void Em5540()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em5540.txt");
		var think = em.getComponent<Em5540Think>();
		Foe.Run(60, 30);
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("Discovery", Foe.Goals(think));
		Assert.Equal("Idle", Foe.Action(em));
		Foe.Run(30, -1.5f);
		Assert.Equal("Discovery/Attack/Action", Foe.Goals(think));
		Assert.Equal("Attack", Foe.Action(em));
		Foe.Hit(em, 10);
		Assert.Null(SceneManager.MainScene.findGameObject("effect_Em5540"));
		Foe.Hit(em, 10, true);
		Assert.NotNull(SceneManager.MainScene.findGameObject("effect_Em5540"));
		Foe.HitKillHitDead(em, () => em.getComponent<Em5540Status>().IsDead);
		Assert.Equal("Dead/Action", Foe.Goals(think));
		var action = em.getComponent<Em5540ActionController>();
		Foe.Run(100);
		Assert.False(action.isFinishedDead);
		Foe.Run(30);
		Assert.True(action.isFinishedDead);
		Assert.NotNull(SceneManager.MainScene.findGameObject("effect_Em5540"));
		Foe.Run(50);
		Assert.Null(SceneManager.MainScene.findGameObject("effect_Em5540"));
	}

	/// <summary>Em5552 holds the player for its target and waits while it is far, attacks it near ahead; a
	/// hit plays its damage (a single part's hit threw), a lethal one kills it, a hit on the dead one takes nothing.</summary>
	[Fact]
	public void Em5552()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em5552.txt");
		var think = em.getComponent<Em5552Think>();
		Foe.Run(60, 30);
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("Discovery", Foe.Goals(think));
		Assert.Equal("Idle", Foe.Action(em));
		Foe.Run(30, 1.5f);
		Assert.Equal("Discovery/Attack/Action", Foe.Goals(think));
		Assert.Equal("Attack", Foe.Action(em));
		Foe.HitKillHitDead(em, () => em.getComponent<Em5552Status>().IsDead);
		Assert.Equal("Dead/Action", Foe.Goals(think));
	}

	/// <summary>Em5570, its think state set by its own fsm action, builds its orbiting bugs from the follow
	/// prefabs and idles with no target while the player is far (it seeks none: its target comes from its strikes);
	/// near, its attack collider strikes the player, which becomes its target, and it attacks; a hit plays its
	/// damage, a lethal one kills it, a hit on the dead one takes nothing.</summary>
	[Fact]
	public void Em5570()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em5570.txt", "foes-struck.txt");
		var think = em.getComponent<Em5570Think>();
		Foe.Run(60, 30);
		Assert.Equal(9, SceneManager.MainScene.findComponents<Em5570FollowBug>().Length);
		Assert.Null(think.Target);
		Assert.Equal("Idle", Foe.Action(em));
		Foe.Run(5, 0.5f);
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("Attack/Action Attack", $"{Foe.Goals(think)} {Foe.Action(em)}");
		Foe.Run(60, 30);
		Foe.HitKillHitDead(em, () => em.getComponent<Em5570Status>().IsDead);
		Assert.Equal("Dead/ActionWithStick", Foe.Goals(think));
	}

	/// <summary>An enemy's scene run from the start as a user runs it (the enemy world, the plain player of
	/// enemy-player.txt, Em3100, no input): the boot's menus read the player's status and its equipment each frame, and
	/// no behaviour throws; Em3100 finds the player beside it.</summary>
	[Fact]
	public void AnEnemySceneRunsFromTheStart()
	{
		if (Isolated.Elsewhere())
			return;
		string input = Path.GetTempFileName();
		File.WriteAllText(input, "0\n");
		StartTests.RunHere("300", input, "enemyworld.txt", "enemy-player.txt", "em3100.txt");
		Assert.Empty(Loop.Faults);
		Assert.Same(Foe.Player, SceneManager.MainScene.findGameObject("Em3100").getComponent<Em3100Think>().Target);
	}
}
