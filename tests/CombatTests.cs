using System;
using app;
using StandIn;
using via;
using Xunit;

/// <summary>Job 15 (issue 21) and Em6100's request sets (issue 22): hits between the player and enemies through their
/// colliders and request sets.</summary>
public class CombatTests
{
	static GameObject Find(string name) { return Array.Find(World.Objects, o => o.Name == name); }

	/// <summary>Job 15 (tests/scenes/combat-input.txt, combat.txt): in Chapter0 the player takes up the handgun, aims at
	/// the Em3000 ahead (health 80) and fires one round a press (R2 held 3 frames): the bullet's attack request set meets
	/// the enemy's damage collider, its health drops by the round's damage (40) and its damage reaction plays (its motion); the
	/// second round kills it (its dead action and motion). R2 on the empty magazine reloads; the round then fired hits the dead
	/// one harmlessly: its health stays 0 and its dead action is not started again (its dead motion stays at its end).</summary>
	[Fact]
	public void TheHandgunsBulletHurtsAnEnemy()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.RunHere("2340", "combat-input.txt", "pl-weapon.txt", "combat.txt");
		var em = Find("Em3000");
		var damage = em.getComponent<DamageController>();
		var gun = Find("Pl0000").getComponent<EquipManager>().equipWeaponRight as WeaponGun;
		var layer = em.getComponent<via.motion.Motion>().getLayer(0);
		int hits = 0;
		em.getComponent<app.Collision.HitController>().SumupDamageHandler += (h, info, max) => hits++;
		Assert.True(damage.health == 40 && gun.loadNum == 1 && Foe.Action(em) == "Damage" && layer.MotionID == 2, damage.health + " " + gun.loadNum);
		Loop.Run(30);
		Assert.True(damage.health == 0 && hits == 1 && Foe.Action(em) == "Dead", damage.health + " " + hits);
		Loop.Run(150);
		Assert.True(hits == 2 && gun.loadNum == 0 && gun.bulletStackNum == 0 && damage.health == 0, hits + " " + gun.loadNum);
		Assert.True(Foe.Action(em) == "Dead" && layer.MotionID == 1 && layer.Frame == 60, Foe.Action(em) + " " + layer.Frame);
		Assert.Equal("Handgun", gun.GameObject.Name);
		Assert.Empty(Loop.Faults);
	}

	/// <summary>Issue 22 (tests/scenes/em6100.txt): Em6100 takes no hit from Jack's hand inside it while its damage
	/// request set is not registered; once its event's motion runs, its EnableDamageFromJack span registers the set
	/// each frame (Em6100InGarage), the hand's attack meets it and its health drops by the attack's damage, once.</summary>
	[Fact]
	public void Em6100TakesJacksHitOnlyInItsEventsSpan()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.Boot();
		var em = SceneData.Load(StartTests.Scene("em6100.txt"))[3];
		var damage = em.getComponent<DamageController>();
		damage.setHealth(100, 100);
		var layer = em.getComponent<via.motion.Motion>().getLayer(0);
		Loop.Run(60);
		Assert.Equal(100, damage.health);
		Loop.Run(60);
		Assert.Equal(7u, layer.MotionID);
		Assert.Equal(70, damage.health);
		Assert.Empty(Loop.Faults);
	}

	/// <summary>Job 15 (tests/scenes/grapple.txt): Em0000, the player 1 m ahead, chooses its throw (its grapple goal and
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
}
