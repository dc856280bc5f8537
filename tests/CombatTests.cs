using System;
using System.IO;
using System.Runtime.CompilerServices;
using app;
using StandIn;
using via;
using Xunit;

/// <summary>Job 15 (issue 21) and Em6100's request sets (issue 22): hits between the player and enemies through their
/// colliders and request sets.</summary>
public class CombatTests
{
	static string Scene(string name, [CallerFilePath] string here = "")
	{
		return Path.Combine(Path.GetDirectoryName(here), "scenes", name);
	}

	static GameObject Find(string name) { return Array.Find(World.Objects, o => o.Name == name); }

	/// <summary>Job 15 (tests/scenes/combat-input.txt, combat.txt): in Chapter0 the player takes up the handgun, aims at
	/// the Em3000 ahead and fires: the bullet's attack request set meets the enemy's damage collider, its health drops
	/// by the bullet's damage and its damage reaction plays.</summary>
	[Fact]
	public void TheHandgunsBulletHurtsAnEnemy()
	{
		if (Isolated.Elsewhere())
			return;
		start.Program.Main(new[] { "2300", Scene("combat-input.txt"), Scene("pl-weapon.txt"), Scene("combat.txt") });
		var em = Find("Em3000");
		var damage = em.getComponent<DamageController>();
		damage.setHealth(100, 100);
		Loop.Run(40);
		Assert.Equal(40, damage.health);
		Assert.Equal("Damage", Foe.Action(em));
		Assert.Empty(Loop.Faults);
	}
}
