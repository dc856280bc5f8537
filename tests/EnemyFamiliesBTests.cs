using System;
using System.IO;
using app;
using StandIn;
using via;
using Xunit;

/// <summary>Em4100, Em4200, Em8100, Em8900 to Em8950, Em9500, Em9900 and the near/far of Em4000: the families placed as the bug families are (Foe,
/// tests/BugEnemyTests.cs), each with its scene under tests/scenes.</summary>
public class EnemyFamiliesBTests
{
	static GameObject Child(string name)
	{
		return SceneManager.MainScene.findGameObject(name);
	}

	/// <summary>Em8900, set to battle by its own fsm action, with no move tentacle stands and attacks
	/// (AttackFlow, its Idle_Offense; its face's idle and bite it asks are Em8950's test); a hit lowers
	/// its health and plays nothing (its damage and dead actions are empty: its face's death ends its battle, see
	/// Em8950), a lethal one kills it, a hit on the dead one takes nothing.</summary>
	[Fact]
	public void Em8900()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em8900.txt");
		var think = em.getComponent<Em8900Think>();
		Foe.Run(60, 30);
		Assert.Equal("BattleFlow/AttackFlow/Action", Foe.Goals(think));
		Assert.Equal("Idle_Offense", Foe.Action(em));
		Foe.HitKillHitDead(em, () => em.getComponent<Em8900Status>().IsDead, "Idle_Offense", "Idle_Offense");
	}

	/// <summary>Em8910, the wall's attack tentacle, hides until the wall's attack flow orders it (5 s in),
	/// then readies (its start motion ends) and loops; a hit plays its ready damage, a lethal one kills it and ends
	/// its readiness, a hit on the dead one takes nothing.</summary>
	[Fact]
	public void Em8910()
	{
		if (Isolated.Elsewhere())
			return;
		Foe.Place("em8900.txt");
		var em = Child("Em8910_05");
		var think = em.getComponent<Em8910Think>();
		Foe.Run(60, 30);
		Assert.Equal("AttackTentacleFlow/Hide", Foe.Goals(think));
		Foe.Run(250);
		Assert.Equal("AttackTentacleFlow/AttackFlow/AttackReadyStart/Action", Foe.Goals(think));
		Assert.Equal("AttackReadyStart", Foe.Action(em));
		Foe.Run(40);
		Assert.Equal("AttackTentacleFlow/AttackFlow/AttackLoopFlow/AttackReadyLoop", Foe.Goals(think));
		Foe.HitKillHitDead(em, () => em.getComponent<Em8910Status>().IsDead, "AttackReadyDamage", "AttackReadyEnd");
	}

	/// <summary>Em8950: the wall's face, its actions asked by the wall, idles ready while the player is
	/// far and bites near, the bite ending with its motion (its tag's end, from the scene's motion); a hit its large
	/// resist withstands (its scene's resist data) lowers its health and keeps its idle, one that breaks the resist plays
	/// its damage; a lethal one kills it and the wall ends its battle, a hit on the dead one takes nothing.</summary>
	[Fact]
	public void Em8950()
	{
		if (Isolated.Elsewhere())
			return;
		var wall = Foe.Place("em8900.txt");
		var em = Child("Em8950");
		Foe.Run(60, 30);
		Assert.Equal("Idle_Offense", Foe.Action(em));
		Foe.Run(30, 3);
		Assert.Equal("BiteAttack", Foe.Action(em));
		Foe.Run(60, 30);
		Assert.Equal("Idle_Offense", Foe.Action(em));
		var damage = em.getComponent<DamageController>();
		damage.setHealth(100, 100);
		Assert.Equal(80, Hit(em, 20, info => info.StunMax = 20));
		Assert.Equal("Idle_Offense", Foe.Action(em));
		Assert.Equal(60, Hit(em, 20, info => info.StunMax = 20));
		Assert.Equal("Damage", Foe.Action(em));
		Assert.Equal(0, Foe.Hit(em, 100));
		Assert.True(em.getComponent<Em8950Status>().IsDead);
		Assert.Equal(0, Foe.Hit(em, 10));
		Assert.Equal("BattleFlow/BattleEnd/Dead/Action", Foe.Goals(wall.getComponent<Em8900Think>()));
		Foe.NoFaults();
	}

	/// <summary>Em8950 without its optional override controller (em8900.txt less that line): a hit its large resist
	/// withstands lowers its health and keeps its idle, and nothing throws.</summary>
	[Fact]
	public void Em8950WithoutOverrideController()
	{
		if (Isolated.Elsewhere())
			return;
		string scene = Path.GetTempFileName();
		File.WriteAllText(scene, File.ReadAllText(StartTests.Scene("em8900.txt")).Replace("  app.Em8950.Em8950OverrideActionController\n", ""));
		Foe.Place(scene);
		var em = Child("Em8950");
		Assert.Null(em.getComponent<app.Em8950.Em8950OverrideActionController>());
		Foe.Run(60, 30);
		em.getComponent<DamageController>().setHealth(100, 100);
		Assert.Equal(80, Hit(em, 20, info => info.StunMax = 20));
		Assert.Equal("Idle_Offense", Foe.Action(em));
		Foe.NoFaults();
	}

	/// <summary>The player hits the enemy for an amount, the hit's info set further (its part, its stun); two frames
	/// pass. Answers the enemy's health.</summary>
	static float Hit(GameObject em, float amount, Action<app.Collision.HitController.DamageInfo> set)
	{
		var info = DamageController.newFakeDamageInfo(amount, Foe.Player, em);
		set(info);
		em.getComponent<DamageController>().addManualDamage(info);
		Foe.Run(2);
		return em.getComponent<DamageController>().health;
	}

	/// <summary>A bullet, readied for one shot from a gun (both scene objects), hits an enemy for an amount; two
	/// frames pass. Answers the enemy's health.</summary>
	static float Shoot(string bullet, string gun, GameObject em, float amount)
	{
		var shot = Child(bullet).getComponent<BulletBase>();
		shot.setup(Child(gun).getComponent<WeaponGun>(), ShellManager.BulletType.Handgun_G17, 0);
		var damage = em.getComponent<DamageController>();
		damage.addManualDamage(DamageController.newFakeDamageInfo(amount, shot.GameObject, em));
		Foe.Run(2);
		return damage.health;
	}

	/// <summary>Em8940: the last boss, led by its scene's state machines (no goals), always has the player
	/// for its target; a plain handgun's hit takes nothing, the special handgun's lowers its health, and a lethal
	/// one leaves it alive (its code forbids its death); the special handgun's hit on its face counts in the global
	/// face-hit count, a plain one's does not.</summary>
	[Fact]
	public void Em8940()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em8940.txt");
		var think = em.getComponent<Em8940Think>();
		Foe.Run(30, 30);
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("", Foe.Goals(think));
		em.getComponent<DamageController>().setHealth(100, 100);
		Assert.Equal(100, Shoot("HandgunBullet", "Handgun", em, 40));
		Assert.Equal(60, Shoot("AlbertBullet", "Albert", em, 40));
		Assert.True(Shoot("AlbertBullet", "Albert", em, 100) > 0);
		Assert.False(em.getComponent<Em8940Status>().IsDead);
		var face = Child("Em8950");
		face.getComponent<DamageController>().setHealth(100, 100);
		Shoot("HandgunBullet", "Handgun", face, 10);
		Assert.Equal(0, GameManager.getFsmGlobalIntValue("uFaceDamageCount"));
		Assert.Equal(90, Shoot("AlbertBullet", "Albert", face, 10));
		Assert.Equal(1, GameManager.getFsmGlobalIntValue("uFaceDamageCount"));
		Foe.NoFaults();
	}

	/// <summary>Em9900 (and the obsolete Em9500), woken by group through their managers' fsm actions, wait
	/// unseen while in the camera's view, appear once out of it and are seen when back in it, and the managers' state
	/// machines go on by those counts; a corpse of another group stays asleep.</summary>
	[Fact]
	public void Em9500AndEm9900()
	{
		if (Isolated.Elsewhere())
			return;
		Foe.Place("em9900.txt");
		var flow = Child("CorpseFlow").getComponent<via.fsm.Fsm>();
		var old = Child("OldCorpseFlow").getComponent<via.fsm.Fsm>();
		var corpses = Util.findChildrenRecursively(Child("CorpseManager"), "Corpse");
		var oldCorpse = Child("OldCorpse");
		Foe.Run(30);
		Assert.Equal("Appear", flow.getCurrentState());
		Assert.Equal("Appear", old.getCurrentState());
		Assert.False(corpses[0].DrawSelf);
		foreach (var corpse in corpses)
			corpse.Transform.Position = new vec3(0, 0, 10);
		oldCorpse.Transform.Position = new vec3(0, 0, 10);
		Foe.Run(10);
		Assert.Equal("Sense", flow.getCurrentState());
		Assert.Equal("Sense", old.getCurrentState());
		Assert.True(corpses[0].DrawSelf && corpses[1].DrawSelf && oldCorpse.DrawSelf);
		Assert.False(corpses[2].DrawSelf);
		corpses[0].Transform.Position = new vec3(0, 0, -10);
		oldCorpse.Transform.Position = new vec3(0, 0, -10);
		Foe.Run(10);
		Assert.Equal("Seen", flow.getCurrentState());
		Assert.Equal("Seen", old.getCurrentState());
		Foe.NoFaults();
	}

	/// <summary>Em4100 and Em4200, set by their own fsm actions, see only while their motion's sequence
	/// track lets them: with the player far they stay undiscovered with no target, with it near they take it for their
	/// target (Em4100 goes to its discovery; Em4200 keeps the wait its think state holds it to, not the controller's
	/// default idle); a hit plays their damage, a lethal one kills them, a hit on the dead one takes nothing. Em4100's
	/// face-down cancel move, asked for, plays.</summary>
	[Fact]
	public void Em4100AndEm4200Senses()
	{
		if (Isolated.Elsewhere())
			return;
		var em4100 = Foe.Place("em4100-sense.txt");
		var em4200 = Child("Em4200");
		var think4100 = em4100.getComponent<Em4100Think>();
		var think4200 = em4200.getComponent<Em4200Think>();
		Foe.Run(60, 30);
		Assert.Null(think4100.Target);
		Assert.Null(think4200.Target);
		Assert.Equal("UnDiscovery/Idle/Action", Foe.Goals(think4100));
		Foe.Player.Transform.Position = new vec3(-20, 0, 3);
		Foe.Run(120);
		Assert.Same(Foe.Player, think4100.Target);
		Assert.StartsWith("Discovery/", Foe.Goals(think4100));
		Assert.Null(think4200.Target);
		Foe.Player.Transform.Position = new vec3(20, 0, 3);
		Foe.Run(120);
		Assert.Same(Foe.Player, think4200.Target);
		Assert.Equal("Wait/Action Wait", $"{Foe.Goals(think4200)} {Foe.Action(em4200)}");
		Foe.HitKillHitDead(em4100, () => em4100.getComponent<Em4100Status>().IsDead);
		Foe.HitKillHitDead(em4200, () => em4200.getComponent<Em4200Status>().IsDead);
		var bac4100 = em4100.getComponent<BasicAnimationController>();
		bac4100.request(Em4100ActionTag.DamageCancelMoveFaceDown);
		Foe.Run(1);
		Assert.Equal(Em4100ActionTag.DamageCancelMoveFaceDown, bac4100.currentActionTagHash);
	}

	/// <summary>Em4200 whose legs can be cut (tests/scenes/em4200-lost.txt): a hit that empties its left leg cuts it
	/// (its LostParts action); a hit on the right leg that does not cut it spills onto the cut left leg, which stays cut
	/// (at zero), and nothing throws.</summary>
	[Fact]
	public void Em4200CutLegStaysCut()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em4200-lost.txt");
		Foe.Run(60, 30);
		em.getComponent<DamageController>().setHealth(100, 100);
		Hit(em, 1, info => { info.Parts = app.Collision.PartsType.LegThigh; info.Side = app.Collision.SideType.Left; info.StunMax = 10; });
		Assert.Equal("LostParts", Foe.Action(em));
		Assert.Equal(0, LostRate(em, EnemyResistParameter.EnemyResistParts.LeftUpperLeg));
		Hit(em, 1, info => { info.Parts = app.Collision.PartsType.LegThigh; info.Side = app.Collision.SideType.Right; info.StunMax = 5; });
		Assert.Equal(0.5f, LostRate(em, EnemyResistParameter.EnemyResistParts.RightUpperLeg));
		Assert.Equal(0, LostRate(em, EnemyResistParameter.EnemyResistParts.LeftUpperLeg));
		Foe.NoFaults();
	}

	/// <summary>What is left of an enemy's part before it is cut off (its resist controller's Lost rate).</summary>
	static float LostRate(GameObject em, EnemyResistParameter.EnemyResistParts part)
	{
		var resist = (EnemyResistController)typeof(EnemyActionController).GetField("enemyResistController", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(em.getComponent<EnemyActionController>());
		return resist.getRate(part, EnemyResistParameter.EnemyResistType.Lost);
	}

	/// <summary>Near and not far: Em4000, set to its default think state by its own fsm action, sees only while
	/// its motion's sequence track lets it: with the player far it stays undiscovered with no target, with it near it
	/// takes it for its target and goes to its discovery, its action following; with it nearer it bites (its middle bite
	/// goal and action), and a hit, a lethal hit and a hit on the dead one throw nothing.</summary>
	[Fact]
	public void Em4000Senses()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em4000-sense.txt", "em4000-world.txt");
		var think = em.getComponent<Em4000Think>();
		Foe.Run(60, 30);
		Assert.Null(think.Target);
		Assert.Equal("UnDiscovery/Idle/Action", Foe.Goals(think));
		Foe.Run(120, 3);
		Assert.Same(Foe.Player, think.Target);
		Assert.StartsWith("Discovery/", Foe.Goals(think));
		Foe.Run(10, 1.2f);
		Assert.Equal("Discovery/MiddleBiteTry/ActionTargetWithStick BiteTry", $"{Foe.Goals(think)} {Foe.Action(em)}");
		Foe.HitKillHitDead(em, () => em.getComponent<Em4000Status>().IsDead);
	}

	/// <summary>Em8100, idle, then set to battle by its own fsm action, always has the player for its target: its
	/// battle follows the player far and attacks it near (its short attack: its goal and its action, whose motion group the
	/// scene gives); a hit lowers its health, one that breaks a weak point (its scene's weak point data) plays its damage
	/// reaction; with its weak points before the tremors broken, its tremors goal starts the nearest push point's
	/// interaction, whose event plays its tremors on it (the event's action asked during its attack threw) and ends them;
	/// a lethal hit leaves it alive (its code never enables death by health), a weak point broken after the tremors kills
	/// it; a hit on the dead one (its health left above 0) plays nothing and wakes no goal.</summary>
	[Fact]
	public void Em8100()
	{
		if (Isolated.Elsewhere())
			return;
		var em = Foe.Place("em8100.txt", "em4000-world.txt");
		var think = em.getComponent<Em8100Think>();
		var status = em.getComponent<Em8100Status>();
		Foe.Run(90, 30);
		Assert.Same(Foe.Player, think.Target);
		Assert.Equal("Discovery/Battle/BattleBase/FollowBase/Follow/MoveToTarget", Foe.Goals(think));
		Foe.Run(60, 3);
		Assert.Equal("Discovery/Battle/BattleBase/AttackShort/Action", Foe.Goals(think));
		Assert.Equal("Attack", Foe.Action(em));
		var damage = em.getComponent<DamageController>();
		damage.setHealth(100, 100);
		Assert.Equal(80, Hit(em, 20, info => info.Parts = app.Collision.PartsType.User01));
		Assert.Equal("Attack", Foe.Action(em));
		Assert.Equal(60, Hit(em, 20, info => info.Parts = app.Collision.PartsType.User01));
		Assert.Equal("Damage", Foe.Action(em));
		var action = em.getComponent<app.Em8100.Em8100ActionController>();
		Foe.Run(40);
		Assert.Equal("ExternalEventAction False", $"{Foe.Action(em)} {action.IsTremorsEnd}");
		Foe.Run(60);
		Assert.Equal("Idle True", $"{Foe.Action(em)} {action.IsTremorsEnd}");
		Assert.Equal(1, Foe.Hit(em, 100));
		Assert.False(status.IsDead);
		damage.setHealth(100, 100);
		Assert.Equal(60, Hit(em, 40, info => info.Parts = app.Collision.PartsType.User02));
		Assert.True(status.IsDead);
		Assert.Equal("Dead", Foe.Action(em));
		Foe.Hit(em, 10);
		Assert.Equal("Dead", Foe.Action(em));
		Assert.Equal("", Foe.Goals(think));
		Foe.NoFaults();
	}
}
