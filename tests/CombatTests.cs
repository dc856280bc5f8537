using System;
using app;
using StandIn;
using via;
using Xunit;

/// <summary>Damage, grapples and Em6100's request sets: hits between the player and enemies through their
/// colliders and request sets.</summary>
public class CombatTests
{
	static GameObject Find(string name) { return Array.Find(World.Objects, o => o.Name == name); }

	/// <summary>tests/scenes/em6100.txt: Em6100 takes no hit from Jack's hand inside it while its damage
	/// request set is not registered, nor when its event's motion begins; in that motion's EnableDamageFromJack span
	/// (its frames 10 to 20) the set is registered each frame (Em6100InGarage), the hand's attack meets it and its
	/// health drops by the attack's damage, once, and no more after the span, nor after the motion's end.</summary>
	[Fact]
	public void Em6100TakesJacksHitOnlyInItsEventsSpan()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.Boot();
		var em = SceneData.Load(StartTests.Scene("em6100.txt"))[0];
		var damage = em.getComponent<DamageController>();
		damage.setHealth(100, 100);
		var layer = em.getComponent<via.motion.Motion>().getLayer(0);
		Loop.Run(60);
		Assert.Equal(100, damage.health);
		Loop.Run(8);
		Assert.Equal(7u, layer.MotionID);
		Assert.Equal(100, damage.health);
		Loop.Run(20);
		Assert.Equal(70, damage.health);
		Loop.Run(120);
		Assert.Equal(70, damage.health);
		Assert.Empty(Loop.Faults);
	}

	/// <summary>tests/scenes/grapple.txt: Em0000, the player 1 m ahead, chooses its throw (its grapple goal and
	/// action): the player is caught (its grapple, its status, its layer jacked by the throw's state machine) while the
	/// throw's motions play; at their end (GrappleEnd) the grapple ends on both, the player's layer is given back and
	/// Em0000 goes on to its next goal.</summary>
	[Fact]
	public void AnEnemysGrappleHoldsThePlayerUntilItsEnd()
	{
		if (Isolated.Elsewhere())
			return;
		app.Startup.Main(new string[0]);
		SceneData.Load(StartTests.Scene("enemyworld.txt"));
		var em = SceneData.Load(StartTests.Scene("grapple.txt"))[0];
		var pl = Find("Pl0000");
		var think = em.getComponent<Em0000Think>();
		var caught = pl.getComponent<PlayerGrappleEm0000>();
		var layer = pl.getComponent<via.motion.Motion>().getLayer(0);
		Loop.Run(3);
		Assert.Equal("Discovery/GrappleThrow/ActionTarget", Foe.Goals(think));
		Assert.Equal("Grapple", Foe.Action(em));
		Assert.True(caught.isGrapple && pl.getComponent<PlayerStatus>().IsGrapple && layer.Jacked);
		Loop.Run(57);
		Assert.True(caught.isGrapple);
		Loop.Run(5);
		Assert.False(caught.isGrapple || pl.getComponent<PlayerStatus>().IsGrapple || layer.Jacked || em.getComponent<Em0000Grapple>().isGrapple);
		Assert.DoesNotContain("GrappleThrow", Foe.Goals(think));
		Assert.Empty(Loop.Faults);
	}

	/// <summary>tests/scenes/em4000-bite.txt: Em4000, the player near it, bites (its middle bite, Thrust),
	/// and the bite that catches the player becomes its Bite grapple: both held by its jack fsms (the player's layer jacked)
	/// in GuardLoop; the player's R2 in its resist window sets isCounter in the jack fsms' own stores, both take their
	/// release and the grapple ends on both, long before its 3 s time-out (which, left alone, ends it the same way).</summary>
	[Fact]
	public void AnEm4000sBiteEndsByThePlayersEscape()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.Boot();
		SceneData.Load(StartTests.Scene("em4000-bite.txt"));
		var em = Find("Em4000");
		var think = em.getComponent<Em4000Think>();
		var caught = Foe.Player.getComponent<PlayerGrappleEm4000>();
		var layer = Foe.Player.getComponent<via.motion.Motion>().getLayer(0);
		Foe.Run(100);
		Assert.Equal("Discovery/Grapple/ActionTargetWithStick Grapple", $"{Foe.Goals(think)} {Foe.Action(em)}");
		Assert.True(caught.isGrapple && layer.Jacked);
		Foe.Run(30);
		Assert.True(caught.isGrapple);
		Input.Use(new[] { $"{Clock.Frame} AnalogR=1", $"{Clock.Frame + 3}" });
		Foe.Run(40);
		Assert.False(caught.isGrapple || layer.Jacked || em.getComponent<Em4000Grapple>().isGrapple);
		Assert.DoesNotContain("Grapple", Foe.Goals(think));
		Assert.Empty(Loop.Faults);
	}

	/// <summary>tests/scenes/em4000-bite.txt: the player, dying and 2.5 m ahead, beyond Em4000's mount range, is
	/// caught by its lunging bite (BiteTry) in its Mount grapple; the mount's bite kills the player, who does not escape:
	/// the jack fsms take isMountKill to MountKill, at whose end the game is over and its screen opens.</summary>
	[Fact]
	public void AnEm4000sMountBiteEndsInGameOverWhenThePlayerDies()
	{
		if (Isolated.Elsewhere())
			return;
		var trace = new System.IO.StringWriter();
		Console.SetOut(trace);
		StartTests.Boot();
		SceneData.Load(StartTests.Scene("em4000-bite.txt"));
		var em = Find("Em4000");
		var damage = Foe.Player.getComponent<PlayerDamageController>();
		var layer = Foe.Player.getComponent<via.motion.Motion>().getLayer(0);
		Foe.Player.Transform.Position = new vec3(0, 0, 7.5f);
		damage.setHealth(200);
		Foe.Run(105);
		Assert.True(Foe.Action(em) == "Grapple" && layer.JackFrom?.Name == "MountPL" && !damage.isDead, Foe.Action(em));
		Foe.Run(10);
		Assert.True(damage.isDead && Foe.Player.getComponent<PlayerGrappleEm4000>().isGrapple);
		Assert.DoesNotContain("GameOverScreen", trace.ToString());
		Foe.Run(100);
		Assert.Contains("gui open: GameOverScreen", trace.ToString());
		Assert.Empty(Loop.Faults);
	}

	/// <summary>tests/scenes/grenade.txt, grenade-input.txt: the grenade launcher taken up from the quick
	/// slot fires a flame shell from ShellManager's pool; it flies 3 m to the Em3000, its line attack hits it (the Em3000
	/// dies) and it bursts there, leaving its burning patch on the floor; reloaded and aimed down, the next shell bursts on
	/// the floor short of the enemy and stays; a mode change fires an acid shell, the next a flame one.</summary>
	[Fact]
	public void AFlameShellBurstsOnAnEnemyAndOnTheFloor()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.RunHere("2326", "grenade-input.txt", "pl-weapon.txt", "combat.txt", "grenade.txt");
		var damage = Find("Em3000").getComponent<DamageController>();
		var gun = Find("Pl0000").getComponent<EquipManager>().equipWeaponRight as WeaponGun;
		var shells = Array.FindAll(World.Objects, o => o.getComponent<Grenade>() is Grenade g && g.isActive);
		Assert.True(gun.weaponID == WeaponID.GrenadeLauncher && gun.loadNum == 0 && shells.Length == 1, gun.weaponID + " " + shells.Length);
		var shell = shells[0].Transform;
		Assert.True(shell.Position.z > 1 && shell.Position.z < 2.5f && shells[0].DrawSelf && damage.health == 80, shell.Position.z + " " + damage.health);
		Loop.Run(4);
		Assert.True(damage.health == 0 && shell.Position.z > 2.5f && !shells[0].DrawSelf, shell.Position.z + " " + damage.health);
		Loop.Run(2);
		Assert.True(shell.Position.y < 0.1f && shell.GameObject.getComponent<Grenade>().isActive, shell.Position.y.ToString());
		Loop.Run(170);
		var floor = Array.Find(World.Objects, o => o.getComponent<Grenade>() is Grenade g && g.isActive && o.Transform.Position.z < 2);
		Assert.True(floor != null && gun.loadNum == 0 && gun.bulletStackNum == 1, gun.loadNum + " " + gun.bulletStackNum);
		vec3 at = floor.Transform.Position;
		Assert.True(at.z > 0.5f && Math.Abs(at.y - 0.04f) < 0.01f, at.y + " " + at.z);
		Loop.Run(20);
		Assert.True(floor.Transform.Position.z == at.z && floor.Transform.Position.y == at.y);
		ShellManager.BulletType? Flying() => Array.Find(World.Objects, o => o.DrawSelf && o.getComponent<Grenade>() is Grenade g && g.isActive)?.getComponent<Grenade>().bulletType;
		Loop.Run(62);
		Assert.Equal(ShellManager.BulletType.AcidBulletS, Flying());
		Loop.Run(90);
		Assert.Equal(ShellManager.BulletType.FlameBulletS, Flying());
		Assert.Empty(Loop.Faults);
	}
}
