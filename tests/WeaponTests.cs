using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

/// <summary>
/// The player's weapons (job 14 of ../shared/JOBS.md) as a user runs them: the start with a new game's pad input
/// and tests/scenes/pl-weapon.txt (the player with its upper-body layer, a knife and a handgun in its inventory).
/// </summary>
public class WeaponTests
{
	static string Scene(string name, [CallerFilePath] string here = "")
	{
		return Path.Combine(Path.GetDirectoryName(here), "scenes", name);
	}

	/// <summary>Job 14 (tests/scenes/weapon-input.txt): in Chapter0 the quick slot command (Up) opens the quick slot and
	/// takes up its item: the bare hands' layer hands it to the weapon change, which equips the handgun and takes it out.</summary>
	[Fact]
	public void TheQuickSlotEquipsItsWeapon()
	{
		if (Isolated.Elsewhere())
			return;
		var trace = new StringWriter();
		var stdout = System.Console.Out;
		System.Console.SetOut(trace);
		try
		{
			start.Program.Main(new[] { "2300", Scene("weapon-input.txt"), Scene("pl-weapon.txt") });
		}
		finally
		{
			System.Console.SetOut(stdout);
		}
		string seen = trace.ToString();
		var player = System.Array.Find(StandIn.World.Objects, o => o.Name == "Pl0000");
		var equip = player.getComponent<app.EquipManager>();
		var fsm = player.getComponent<via.motion.MotionFsm>();
		string state = fsm.getCurrentState(1u);

		Assert.True(seen.Contains("gui open: QuickEquipMenu"), seen);
		Assert.True(equip.equipWeaponIdRight == app.WeaponID.Handgun && state == "Gun.ReadyStart", equip.equipWeaponIdRight + " " + state + " " + player.getComponent<app.PlayerStatus>().upperActionID + "\n" + seen);
	}
}
