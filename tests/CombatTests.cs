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

	/// <summary>Issue 22 (tests/scenes/em6100.txt): Em6100 takes no hit from Jack's hand inside it while its damage
	/// request set is not registered, nor when its event's motion begins; in that motion's EnableDamageFromJack span
	/// (its frames 10 to 20) the set is registered each frame (Em6100InGarage), the hand's attack meets it and its
	/// health drops by the attack's damage, once, and no more after the span, nor after the motion's end.</summary>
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
		Loop.Run(8);
		Assert.Equal(7u, layer.MotionID);
		Assert.Equal(100, damage.health);
		Loop.Run(20);
		Assert.Equal(70, damage.health);
		Loop.Run(120);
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
