using Xunit;

/// <summary>
/// The player's weapons (job 14 of ../shared/JOBS.md) as a user runs them: the start with a new game's pad input
/// and tests/scenes/pl-weapon.txt (the player with its upper-body layer, a knife and a handgun in its inventory).
/// </summary>
public class WeaponTests
{
	/// <summary>Job 14 (tests/scenes/weapon-input.txt): in Chapter0 the quick slot command (Up) opens the quick slot and
	/// takes up its item: the bare hands' layer hands it to the weapon change, which equips the handgun and takes it out.
	/// Reload with a full magazine does nothing; L2 aims, R2 fires its two rounds, R2 on the empty magazine reloads it
	/// with the one round in the inventory; at the reload's end the gun is held half-aimed, L2 still held raises it and
	/// its release lowers it to half-aim (Gun.SemiAimIdle). The weapon panel (WeaponInfoGUI) shows the loaded rounds and
	/// their drop. Job 36: the handgun's effect data's muzzle flash spawns on the gun, at its joint, once a round.</summary>
	[Fact]
	public void TheQuickSlotEquipsTheHandgunThatAimsFiresAndReloads()
	{
		if (Isolated.Elsewhere())
			return;
		string seen = StartTests.RunHere("2500", "weapon-input.txt", "pl-weapon.txt");
		var player = System.Array.Find(StandIn.World.Objects, o => o.Name == "Pl0000");
		var equip = player.getComponent<app.EquipManager>();
		var fsm = player.getComponent<via.motion.MotionFsm>();
		string state = fsm.getCurrentState(1u);

		Assert.True(seen.Contains("gui open: QuickEquipMenu"), seen);
		var gun = equip.equipWeaponRight as app.WeaponGun;
		string got = equip.equipWeaponIdRight + " " + state + " " + gun?.loadNum + " " + gun?.bulletStackNum;
		Assert.True(equip.equipWeaponIdRight == app.WeaponID.Handgun && gun.loadNum == 1 && gun.bulletStackNum == 0, got + "\n" + seen);
		Assert.True(state == "Gun.SemiAimIdle", got);
		Assert.True(seen.Contains("gui Text: 2 (c_gun/m_load on WeaponInfoGUI)") && seen.Contains("gui Text: 0 (c_gun/m_load on WeaponInfoGUI)"), seen);
		var flashes = System.Array.FindAll(seen.Split('\n'), l => l.Contains("] effect: "));
		Assert.Equal(2, flashes.Length);
		Assert.All(flashes, l => Assert.EndsWith($"effect: effect_{gun.GameObject.Name} on {gun.GameObject.Name}/_00 at 0,0,0.1", l));
		Assert.True(int.Parse(flashes[0].Substring(1, flashes[0].IndexOf(']') - 1)) > 2320, flashes[0]);
	}

	/// <summary>Job 14 (tests/scenes/melee-input.txt): the quick slot command Left takes up the knife, whose layer
	/// readies it (Melee.ReadyStart, then Melee.ReadyIdle); R2 swings it, and the swing runs to its end and back to the
	/// ready idle.</summary>
	[Fact]
	public void TheQuickSlotKnifeSwingsOnR2AndReturnsToReady()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.RunHere("2300", "melee-input.txt", "pl-weapon.txt");
		var player = System.Array.Find(StandIn.World.Objects, o => o.Name == "Pl0000");
		var melee = player.getComponent<app.PlayerMelee>();
		var fsm = player.getComponent<via.motion.MotionFsm>();
		string swing = fsm.getCurrentState(1u);
		Assert.True(player.getComponent<app.EquipManager>().equipWeaponIdRight == app.WeaponID.Knife && melee.isAttack, swing);
		StandIn.Loop.Run(60);
		Assert.True(fsm.getCurrentState(1u) == "Melee.ReadyIdle" && !melee.isAttack, swing + " then " + fsm.getCurrentState(1u));
	}
}
