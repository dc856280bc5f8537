using System;
using System.Collections.Generic;
using app;
using StandIn;
using via;
using Xunit;

/// <summary>Em2000, Em3000, Em8000, Em3090, Em3300, Em3600, Em3700 and Em5520: families placed as the bug families are (Foe, tests/BugEnemyTests.cs).</summary>
public class EnemyFamiliesATests
{
	/// <summary>Em3700 is driven by its sequences: its think has no goals and takes the player for its target
	/// wherever it stands; a hit lowers its health and starts no action (its damage reaction is the sequence's), a lethal
	/// one kills it, a hit on the dead one takes nothing.</summary>
	[Fact]
	public void Em3700()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em3700.txt");
		var think = em.getComponent<Em3700Think>();
		Foe.Run(30, 30);
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("", Foe.Goals(think));
		em.getComponent<DamageController>().setHealth(100, 100);
		Assert.Equal(60, Foe.Hit(em, 40));
		Assert.Null(Foe.Action(em));
		Assert.Equal(0, Foe.Hit(em, 100));
		Assert.True(em.getComponent<Em3700Status>().IsDead);
		Assert.Equal(0, Foe.Hit(em, 10));
		Foe.NoFaults();
	}

	/// <summary>Em3300, the last boss's face, idles near and far (its one goal and action); it has no damage
	/// controller, so a hit has nothing to lower.</summary>
	[Fact]
	public void Em3300()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em3300.txt");
		var think = em.getComponent<app.Em3300.Em3300Think>();
		Foe.Run(30, 30);
		Assert.Equal("Idle/Action", Foe.Goals(think));
		Assert.Equal("Idle", Foe.Action(em));
		Foe.Run(30, 1.5f);
		Assert.Equal("Idle/Action", Foe.Goals(think));
		Assert.Equal("Idle", Foe.Action(em));
		Foe.NoFaults();
	}

	/// <summary>The Birthday mode's Em3090, fed 30 by the mode's fsm action, eats, reacts as to a good meal and
	/// waits again; then its master's gauge shows 30 of 100.</summary>
	[Fact]
	public void Em3090()
	{
		if (Isolated.Elsewhere())
			return;
		Foe.Place("em3090.txt");
		var fsm = SceneManager.MainScene.findGameObject("Em3090").getComponent<via.fsm.Fsm>();
		var states = new List<string>();
		for (int i = 0; i < 120; i++)
		{
			Foe.Run(1);
			if (!states.Contains(fsm.getCurrentState(0)))
				states.Add(fsm.getCurrentState(0));
		}
		Assert.Equal(new[] { "WaitLoop", "Gourmet_Eat", "ActionEnd", "Gourmet_Good" }, states.ToArray());
		Assert.Equal("WaitLoop", fsm.getCurrentState(0));
		Assert.True(BirthdayGameMaster.SatietyLevelService.isActionEnd());
		Assert.Equal(30, BirthdayGameMaster.SatietyLevelService.CurrentSatietyLevelRate, 3);
		Foe.NoFaults();
	}

	/// <summary>Em5520, spawned by a generator (which switches its swarm's updaters on) and its think state set
	/// by its own fsm action, builds its swarm from the follow prefabs (moving its damage and attack colliders with it)
	/// and stays undiscovered while the player is far; near, its move desire takes the player for its target and it
	/// flies to it (its Move action's motion state, whose tag runs its flight) and strikes it: the player takes its
	/// attack's damage and it attacks; a hit plays its damage action, a lethal one kills it, a hit on the dead one takes
	/// nothing.</summary>
	[Fact]
	public void Em5520()
	{
		if (Isolated.Elsewhere())
			return;
		Foe.Place("em5520.txt", "foes-struck.txt");
		var em = SceneManager.MainScene.findGameObject("Em5520");
		var think = em.getComponent<Em5520Think>();
		Foe.Run(60, 30);
		Assert.Equal(7, SceneManager.MainScene.findComponents<Em5520FollowBug>().Length);
		Assert.Null(think.Target);
		Assert.False(think.isBattle);
		Assert.Equal("Idle", Foe.Action(em));
		Foe.Run(60, 3);
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("Discovery/GotoTarget/VolumeSpaceMoveToTarget Move", $"{Foe.Goals(think)} {Foe.Action(em)}");
		Foe.Run(120);
		Assert.Equal(990, Foe.Player.getComponent<DamageController>().health);
		Assert.Equal("Discovery/Attack/Action Attack", $"{Foe.Goals(think)} {Foe.Action(em)}");
		Foe.HitKillHitDead(em, () => em.getComponent<Em5520Status>().IsDead);
		Assert.StartsWith("Dead", Foe.Goals(think));
	}

	/// <summary>Em3000, set to its idle mode by its own fsm action, idles through its
	/// action controller (whose death check threw every frame) far and near (its idle mode does not look for the player);
	/// one set to its third chapter's second battle does not find the player far, and near takes it for its target and
	/// follows it walking. A hit lowers the idle one's health and, from a player with no weapon in hand, chooses no
	/// reaction (its code picks one by the weapon), a lethal one starts its death and, its death motion playing (its
	/// group's tag), it is dead; a hit on the dead one takes nothing. A hit on the battle one from behind by one holding a
	/// handgun plays its damage. With a wall 2 m before it, its throw goal chooses the grapple over the wall.</summary>
	[Fact]
	public void Em3000()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em3000.txt");
		var think = em.getComponent<Em3000Think>();
		var battle = SceneManager.MainScene.findGameObject("Em3000B");
		var battleThink = battle.getComponent<Em3000Think>();
		Foe.Run(60, 30);
		Assert.Equal("UnDiscovery/Idle/Action", Foe.Goals(think));
		Assert.Equal("Idle", Foe.Action(em));
		Assert.Null(battleThink.Target);
		Assert.DoesNotContain("Discovery/", Foe.Goals(battleThink));
		Foe.Run(30, 3);
		Assert.Equal("UnDiscovery/Idle/Action", Foe.Goals(think));
		Assert.Same(Foe.Player, battleThink.Target);
		Assert.Equal("Discovery/Chapter3Battle2/Chapter3Battle2Base/Follow/MoveToTarget", Foe.Goals(battleThink));
		Assert.Equal("Walk", Foe.Action(battle));
		em.getComponent<DamageController>().setHealth(100, 100);
		Assert.Equal(60, Foe.Hit(em, 40));
		Assert.Equal("Idle", Foe.Action(em));
		Assert.Equal(0, Foe.Hit(em, 100));
		Assert.Equal("Dead", Foe.Action(em));
		Assert.Equal(0, Foe.Hit(em, 10));
		Assert.Equal("Dead", Foe.Action(em));
		Assert.True(em.getComponent<Em3000Status>().IsDead);
		var shot = DamageController.newFakeDamageInfo(10, SceneManager.MainScene.findGameObject("Gunner"), battle);
		battle.getComponent<DamageController>().addManualDamage(shot);
		Foe.Run(2);
		Assert.Equal("Damage", Foe.Action(battle));
		SceneData.Load(StartTests.Scene("em3000-wall.txt"));
		var toss = new app.Em3000.Goal.Throw();
		toss.setup(battleThink, null, null, null);
		toss.activate();
		toss.process();
		var grab = typeof(app.AI.Goal).GetField("SubGoalUpdater", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(toss) as app.AI.GoalUpdater;
		Assert.Equal((int)app.Em3000.Goal.Grapple.GrappleType.ThrowOver, ((app.Em3000.Goal.Grapple)grab.activeGoal)._GrappleType);
		Foe.NoFaults();
	}

	/// <summary>Em8000 runs as Em3000 in its Em8000 state, set by its own fsm action (its axe mode, the player its
	/// fixed target): far, its axe battle follows the player and walks (its walk motion group); near, its short attack
	/// takes over and it attacks; a hit lowers its health and plays its additive flinch, a lethal one leaves it at 0 and
	/// alive (its death asks no action in its axe mode), a hit on it then takes nothing.</summary>
	[Fact]
	public void Em8000()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em8000.txt");
		var think = em.getComponent<Em3000Think>();
		Foe.Run(60, 30);
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("Discovery/Em8000Base/Em8000Axe/Em8000AxeBattle/Em8000Follow/Em8000MoveToTarget", Foe.Goals(think));
		Assert.Equal("Walk", Foe.Action(em));
		Foe.Run(30, 2);
		Assert.StartsWith("Discovery/Em8000Base/Em8000Axe/Em8000AxeBattle/ActionShort", Foe.Goals(think));
		Assert.Equal("Attack", Foe.Action(em));
		em.getComponent<DamageController>().setHealth(100, 100);
		Assert.Equal(60, Foe.Hit(em, 40));
		Assert.IsType<AdditiveDamageAction>(em.getComponent<app.Em3000.Em3000OverrideActionController>().AddBlendAction);
		Assert.Equal(0, Foe.Hit(em, 100));
		Assert.False(em.getComponent<Em3000Status>().IsDead);
		Assert.Equal(0, Foe.Hit(em, 10));
		Foe.NoFaults();
	}

	/// <summary>Em2000, set to its fourth chapter's battle by its own fsm action (its health the battle's, 100),
	/// takes the player for its target and its fight flow closes on it, running (its run motion group); within its knife
	/// attack range it attacks; a hit plays its battle's damage, and a lethal one leaves it 1 (this battle forbids its
	/// death): its pinch's finish flow takes over. Its fourth battle's slash asked for the left counter plays that
	/// counter, and its fourth battle's damage moves the way its command's stick points.</summary>
	[Fact]
	public void Em2000()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em2000.txt");
		var think = em.getComponent<Em2000Think>();
		Foe.Run(60, 30);
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("Chapter4Battle/Battle2MainFlow/Battle2FightFlow/Battle2CloserSlowToFastFlow/Battle2CloserFast/MoveToTarget", Foe.Goals(think));
		Assert.Equal("Chapter1Battle2CloserFast", Foe.Action(em));
		Foe.Run(30, 1.5f);
		Assert.Equal("Chapter4Battle/Battle2MainFlow/Battle2FightFlow/Battle2AttackToGrapple/Battle2Attack/ActionTargetWithStick", Foe.Goals(think));
		Assert.Equal("Chapter1Battle2Attack", Foe.Action(em));
		Assert.Equal(60, Foe.Hit(em, 40));
		Assert.Equal("Chapter1Battle2Damage", Foe.Action(em));
		Assert.Equal(1, Foe.Hit(em, 100));
		Assert.False(em.getComponent<Em2000Status>().IsDead);
		Foe.Run(10);
		Assert.StartsWith("Chapter4Battle/Battle2MainFlow/Battle2FinishFlow", Foe.Goals(think));
		var slash = (app.Em2000.Action.Chapter1Battle4SlashAttack)em.getComponent<app.Em2000.Em2000ActionController>().findCommandAction((int)app.Em2000.Action.ActionNo.Chapter1Battle4SlashAttack);
		Assert.True(slash.request(new ActionCode((int)app.Em2000.Action.ActionNo.Chapter1Battle4SlashAttack, (int)app.Em2000.Action.Chapter1Battle4SlashAttack.Type.CounterL)));
		Foe.Run(1);
		Assert.Equal(app.Em2000.Action.Chapter1Battle4SlashAttack.Tag.CounterL, em.getComponent<BasicAnimationController>().currentActionTagHash);
		var hurt = em.getComponent<app.Em2000.Em2000ActionController>().findCommandAction((int)app.Em2000.Action.ActionNo.Chapter1Battle4Damage);
		em.getComponent<app.Command.CommandRequester>().addRequestWithStickLocal(app.Command.Em2000CommandID.Chapter1Battle4Damage, 1, 90);
		Foe.Run(1);
		hurt.request(new ActionCode((int)app.Em2000.Action.ActionNo.Chapter1Battle4Damage));
		Assert.Equal(1, em.getComponent<BasicAnimationController>().moveLocalDirection.x, 3);
		Foe.NoFaults();
	}

	/// <summary>Em3600, set to its default battle by its own fsm action, stays undiscovered while the player
	/// (tagged as the game tags it, with its damage collider) is far or near behind a wall; near in the open (its sight
	/// passing the player's damage collider and its own body), it takes the player for its target and its battle walks to it on two
	/// legs (its move's motion); a hit lowers its health and flags its damage, and one whose stun breaks its escape resist
	/// (its scene's resist data) plays its damage, which ends with its motion (its group's one motion, 30 frames); below
	/// half health it sneaks: it goes on four legs to its hide hole, hides, sneaks at its sneak hole, and its
	/// sneak time over plays SneakEnd there and appears at the appear hole nearest the player (not the one beside its
	/// sneak hole), back to its battle; a lethal hit then plays its death (it stands on the ground plane: its character
	/// controller's ground answer), a hit on the dead one takes nothing, and its death over it leaves (inactive).</summary>
	[Fact]
	public void Em3600()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em3600.txt");
		var think = em.getComponent<Em3600Think>();
		Foe.Player.Tag = "Player";
		Foe.Run(60, 30);
		Assert.Null(think.Target);
		Assert.Equal("Idle", Foe.Action(em));
		Foe.Run(30, 3);
		Assert.Null(think.Target);
		SceneManager.MainScene.findGameObject("Wall").Transform.Position = new vec3(0, 0, -10);
		Foe.Run(30);
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("Discovery/BattleNormal/DefaultMoveToTarget/MoveToTarget/TwoLegMove/Action", Foe.Goals(think));
		Assert.StartsWith("TwoLeg", Foe.Action(em));
		em.getComponent<DamageController>().setHealth(100, 100);
		Assert.Equal(60, Foe.Hit(em, 40));
		var st = em.getComponent<Em3600Status>();
		Assert.True(st.IsDamage);
		Assert.StartsWith("TwoLeg", Foe.Action(em));
		var hit = DamageController.newFakeDamageInfo(20, Foe.Player, em);
		hit.StunMax = 40;
		em.getComponent<DamageController>().addManualDamage(hit);
		Foe.Run(2);
		Assert.Equal("Discovery/Damage/NormalDamage/Action", Foe.Goals(think));
		Assert.Equal("Damage", Foe.Action(em));
		var actions = new List<string> { Foe.Action(em) };
		vec3 sneakEnd = vec3.Zero, appear = vec3.Zero;
		for (int i = 0; i < 400 && !Foe.Goals(think).StartsWith("Discovery/BattleNormal/"); i++)
		{
			Foe.Run(1);
			string now = Foe.Action(em);
			if (now != "Idle" && now != actions[^1])
				actions.Add(now);
			if (now == "SneakEnd")
				sneakEnd = em.Transform.Position;
			if (now == "Appear")
				appear = em.Transform.Position;
		}
		Assert.Equal("Damage PoseChange FourLegMove Hide Sneak SneakEnd Appear PoseChange", string.Join(" ", actions));
		Assert.Equal(SceneManager.MainScene.findGameObject("HoleSneak").Transform.Position, sneakEnd);
		Assert.Equal(SceneManager.MainScene.findGameObject("HoleNear").Transform.Position, appear);
		Foe.Run(30);
		Assert.StartsWith("TwoLeg", Foe.Action(em));
		Assert.Equal(0, Foe.Hit(em, 100));
		Assert.True(st.IsDead);
		Assert.Equal("Discovery/Dead/Action", Foe.Goals(think));
		Assert.Equal("Dead", Foe.Action(em));
		Assert.Equal(0, Foe.Hit(em, 10));
		Assert.Equal("Dead", Foe.Action(em));
		Foe.Run(330);
		Assert.False(em.UpdateSelf);
		Foe.NoFaults();
	}
}
