using System;
using app;
using StandIn;
using via;
using Xunit;

/// <summary>The final battle's families, placed as the bug families are (Foe, tests/BugEnemyTests.cs).</summary>
public class FinalBattleTests
{
	/// <summary>Em8500, the boss's controller, set to its first battle by its own fsm action, runs that battle's
	/// flow with the player for its target: it moves while the player is far, bites it near and moves again once its bite
	/// is over; a hit lowers its health and only resets its parts (it plays no damage action), a lethal one kills it, a
	/// hit on the dead one takes nothing.</summary>
	[Fact]
	public void Em8500()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em8500.txt");
		var think = em.getComponent<Em8500Think>();
		Foe.Run(10, 30);
		Assert.Equal("LastBossBattle1Flow/Action Battle1Move", $"{Foe.Goals(think)} {Foe.Action(em)}");
		Assert.Same(Foe.Player, think.Target);
		Foe.Run(10, 1);
		Assert.Equal("Battle1BiteAttack", Foe.Action(em));
		Foe.Run(40, 30);
		Assert.Equal("Battle1Move", Foe.Action(em));
		var damage = em.getComponent<DamageController>();
		damage.setHealth(100, 100);
		Assert.Equal(60, Foe.Hit(em, 40));
		Assert.Equal(0, Foe.Hit(em, 100));
		Assert.True(em.getComponent<Em8500Status>().IsDead);
		Assert.Equal(0, Foe.Hit(em, 10));
		Assert.Equal("Battle1Move", Foe.Action(em));
		Foe.NoFaults();
	}

	/// <summary>Em8510, placed away from the origin and set single by its own fsm action, enters its last battle
	/// with its appearance while the player is far (its battle starts with no target); its appearance over, it takes the
	/// player for its target and idles while it is far, and within 2 m of it its think's attack goal takes over and its
	/// attack action plays; a hit plays its damage, and a lethal one leaves it alive (its code forbids its death).</summary>
	[Fact]
	public void Em8510()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em8510.txt");
		var think = em.getComponent<Em8510Think>();
		Foe.Run(10, 30);
		Assert.Equal("LastBattle/Appear/Action Appear", $"{Foe.Goals(think)} {Foe.Action(em)}");
		Assert.Null(think.Target);
		Foe.Run(50);
		Foe.Run(60, 5);
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("LastBattle/Idle/Action Idle", $"{Foe.Goals(think)} {Foe.Action(em)}");
		Foe.Run(10, 1.5f);
		Assert.Equal("LastBattle/Attack/Action Attack", $"{Foe.Goals(think)} {Foe.Action(em)}");
		em.getComponent<DamageController>().setHealth(100, 100);
		Assert.Equal(60, Foe.Hit(em, 40));
		Assert.Equal("Damage", Foe.Action(em));
		Assert.True(Foe.Hit(em, 100) > 0);
		Assert.False(em.getComponent<Em8510Status>().IsDead);
		Foe.NoFaults();
	}

	/// <summary>Em8520, set to its bite flow by its own fsm action, takes the player for its target and idles
	/// while it is far, bites it near; a hit plays its damage, and a lethal one leaves it alive (its code forbids its
	/// death).</summary>
	[Fact]
	public void Em8520()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em8520.txt");
		var think = em.getComponent<Em8520Think>();
		Foe.Run(30, 30);
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("BiteAttackFlow/Idle/Action Idle", $"{Foe.Goals(think)} {Foe.Action(em)}");
		Foe.Run(30, 1);
		Assert.Equal("BiteAttackFlow/BiteAttack/Action BiteAttack", $"{Foe.Goals(think)} {Foe.Action(em)}");
		em.getComponent<DamageController>().setHealth(100, 100);
		Assert.Equal(60, Foe.Hit(em, 40));
		Assert.Equal("Damage", Foe.Action(em));
		Assert.True(Foe.Hit(em, 100) > 0);
		Assert.False(em.getComponent<Em8520Status>().IsDead);
		Foe.NoFaults();
	}

	/// <summary>Em8530, the tentacle wall, set to bite by its own fsm action, takes its tentacles from its
	/// children (an Em8510 wall tentacle, an Em8520 attack tentacle), runs its tentacle attack flow with the player for its
	/// target: it appears (its motion), then idles homing (set to bite), its attack tentacle idling, while the player is far, and near (and in
	/// the camera's view) its bite readies the attack tentacle; a hit plays its damage, a lethal one kills it, a hit on the
	/// dead one takes nothing, and at its death motion's end its death ends (no dead body prefab: an empty one).</summary>
	[Fact]
	public void Em8530()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em8530.txt");
		var think = em.getComponent<Em8530Think>();
		Foe.Run(30, 30);
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("TentacleAttackFlow/Appear/Action Appear", $"{Foe.Goals(think)} {Foe.Action(em)}");
		Assert.Single(think.bustlingTentacleList);
		Foe.Run(60);
		Assert.Equal("TentacleAttackFlow/IdleHoming/Action Idle", $"{Foe.Goals(think)} {Foe.Action(em)}");
		Assert.Equal("Idle", Foe.Action(think.attackTentacle.ownerObject));
		Foe.Run(30, 3);
		Assert.Equal("TentacleAttackFlow/BiteAttack/AttackTentacleAction", Foe.Goals(think));
		Assert.Equal("BiteAttackReady", Foe.Action(think.attackTentacle.ownerObject));
		Foe.HitKillHitDead(em, () => em.getComponent<Em8530Status>().IsDead);
		Foe.Run(40);
		Assert.True(em.getComponent<Em8530ActionController>().isFinishedDead);
		Foe.NoFaults();
	}

	/// <summary>The idle parts Em8540 (its think state set by its own fsm action) and Em8550 (its battle goal,
	/// now added) idle with the player for their target; a hit lowers their health, a lethal one kills them (Em8540 plays
	/// its death, Em8550 has only its idle), a hit on the dead one takes nothing.</summary>
	[Fact]
	public void Em8540AndEm8550()
	{
		if (Isolated.Elsewhere())
			return;
		var em8540 = Foe.Place("em8540.txt");
		var em8550 = SceneData.Load(StartTests.Scene("em8550.txt"))[0];
		Foe.Run(30, 3);
		Assert.Equal("Battle3/Idle/Action", Foe.Goals(em8540.getComponent<Em8540Think>()));
		Assert.Equal("Battle/Idle/Action", Foe.Goals(em8550.getComponent<Em8550Think>()));
		Assert.Same(Foe.Player, em8550.getComponent<Em8550Think>().Target);
		Assert.Equal("Idle", Foe.Action(em8550));
		Foe.HitKillHitDead(em8540, () => em8540.getComponent<Em8540Status>().IsDead, "Idle");
		Foe.HitKillHitDead(em8550, () => em8550.getComponent<Em8550Status>().IsDead, "Idle", "Idle");
	}
}
