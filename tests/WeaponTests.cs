using System.Linq;
using Xunit;

/// <summary>
/// The player's weapons as a user runs them: the start with a new game's pad input
/// and tests/scenes/pl-weapon.txt (the player with its upper-body layer, a knife and a handgun in its inventory).
/// </summary>
public class WeaponTests
{
	/// <summary>tests/scenes/weapon-input.txt, combat.txt: in Chapter0 the quick slot command (Up) opens the
	/// quick slot and takes up its item: the bare hands' layer hands it to the weapon change, which equips the handgun and
	/// takes it out. Reload with a full magazine does nothing; L2 aims at the Em3000 ahead (health 80), R2 fires one round a
	/// press: the bullet's attack request set meets the enemy's damage collider, its health drops by the round's damage (40)
	/// and its damage reaction plays (its motion); the second round kills it (its dead action and motion). Reload
	/// (its pad button) on the empty magazine reloads it with the one round in the inventory; the round then fired hits the
	/// dead one harmlessly: its health
	/// stays 0 and its dead action is not started again (its dead motion stays at its end). L2's release lowers the gun to
	/// half-aim (Gun.SemiAimIdle). The weapon panel (WeaponInfoGUI) shows the loaded rounds and their drop. The
	/// handgun's effect data's muzzle flash spawns on the gun, at its joint, once a round.</summary>
	[Fact]
	public void TheQuickSlotEquipsTheHandgunThatAimsFiresAndReloads()
	{
		if (Isolated.Elsewhere())
			return;
		// RunHere gives the console back to this writer, which then takes the trace of the frames run here
		var later = new System.IO.StringWriter();
		System.Console.SetOut(later);
		string seen = StartTests.RunHere("2340", "weapon-input.txt", "pl-weapon.txt", "combat.txt");
		var player = System.Array.Find(StandIn.World.Objects, o => o.Name == "Pl0000");
		var em = System.Array.Find(StandIn.World.Objects, o => o.Name == "Em3000");
		var equip = player.getComponent<app.EquipManager>();
		var gun = equip.equipWeaponRight as app.WeaponGun;
		var damage = em.getComponent<app.DamageController>();
		var layer = em.getComponent<via.motion.Motion>().getLayer(0);
		int hits = 0;
		em.getComponent<app.Collision.HitController>().SumupDamageHandler += (h, info, max) => hits++;

		Assert.True(seen.Contains("gui open: QuickEquipMenu"), seen);
		Assert.True(equip.equipWeaponIdRight == app.WeaponID.Handgun && gun.loadNum == 1, equip.equipWeaponIdRight + " " + gun?.loadNum);
		Assert.True(damage.health == 40 && Foe.Action(em) == "Damage" && layer.MotionID == 2, damage.health + " " + Foe.Action(em));
		StandIn.Loop.Run(30);
		Assert.True(damage.health == 0 && hits == 1 && Foe.Action(em) == "Dead", damage.health + " " + hits);
		StandIn.Loop.Run(70);
		Assert.True(gun.loadNum == 1 && gun.bulletStackNum == 0, gun.loadNum + " " + gun.bulletStackNum);
		StandIn.Loop.Run(80);
		string state = player.getComponent<via.motion.MotionFsm>().getCurrentState(1u);
		Assert.True(state == "Gun.SemiAimIdle", state);
		Assert.True(hits == 2 && gun.loadNum == 0 && gun.bulletStackNum == 0 && damage.health == 0, hits + " " + gun.loadNum);
		Assert.True(Foe.Action(em) == "Dead" && layer.MotionID == 1 && layer.Frame == 60, Foe.Action(em) + " " + layer.Frame);
		seen += later;
		Assert.True(seen.Contains("gui Text: 2 (c_gun/m_load on WeaponInfoGUI)") && seen.Contains("gui Text: 0 (c_gun/m_load on WeaponInfoGUI)"), seen);
		var flashes = System.Array.FindAll(seen.Split('\n'), l => l.Contains("] effect: "));
		Assert.Equal(3, flashes.Length);
		Assert.All(flashes, l => Assert.EndsWith("effect: effect_Handgun on Handgun/_00 at 0,0,0.1", l));
		Assert.True(int.Parse(flashes[0].Substring(1, flashes[0].IndexOf(']') - 1)) > 2320, flashes[0]);
		Assert.Empty(StandIn.Loop.Faults);
	}

	/// <summary>tests/scenes/melee-input.txt: the quick slot command Left takes up the knife, whose layer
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

	/// <summary>tests/scenes/burner.txt, burner-input.txt: the burner taken up from the quick slot (Down) and
	/// aimed at the Em3000 ahead burns it while R2 is held: its flame (ShellManager's default bullets, their
	/// BurnerAttackToWeapon set) uses one fuel of the magazine each 0.1 s, and each fuel's flame takes 10 of the
	/// enemy's health (half a second: 5 fuel, 80 to 30); let go, it stops. The weapon panel shows the burner's
	/// setting (boot.txt's WeaponInfoGUI), its fuel loaded (20, then down to 15) and carried (20).</summary>
	[Fact]
	public void TheBurnersFlameBurnsAnEnemyAndUsesFuel()
	{
		if (Isolated.Elsewhere())
			return;
		var later = new System.IO.StringWriter();
		System.Console.SetOut(later);
		string seen = StartTests.RunHere("2320", "burner-input.txt", "pl-weapon.txt", "combat.txt", "burner.txt");
		var gun = System.Array.Find(StandIn.World.Objects, o => o.Name == "Pl0000").getComponent<app.EquipManager>().equipWeaponRight as app.WeaponGun;
		var damage = System.Array.Find(StandIn.World.Objects, o => o.Name == "Em3000").getComponent<app.DamageController>();
		Assert.True(gun.weaponID == app.WeaponID.Burner && gun.loadNum == 20 && damage.health == 80, gun.weaponID + " " + gun.loadNum + " " + damage.health);
		StandIn.Loop.Run(30);
		Assert.True(gun.loadNum == 15 && damage.health < 80, gun.loadNum + " " + damage.health);
		StandIn.Loop.Run(30);
		Assert.True(gun.loadNum == 15 && damage.health == 30, gun.loadNum + " " + damage.health);
		Assert.Empty(StandIn.Loop.Faults);
		FlowTests.InOrder(seen + later, "gui Panel: BURNER (c_type on WeaponInfoGUI)", "gui Text: 20 (c_burner/m_load on WeaponInfoGUI)",
			"gui Text: 20 (c_burner/m_stack on WeaponInfoGUI)", "gui Text: 19 (c_burner/m_load on WeaponInfoGUI)",
			"gui Text: 15 (c_burner/m_load on WeaponInfoGUI)");
	}

	/// <summary>tests/scenes/chainsaw.txt, chainsaw-input.txt: the chainsaw taken up from the quick slot (Down)
	/// opens the weapon panel on its setting (the player's equip change), which shows its engine's condition: 100, 80
	/// after a swing (R2), then its recovery, 2 a second.</summary>
	[Fact]
	public void TheChainsawsPanelFollowsItsEngine()
	{
		if (Isolated.Elsewhere())
			return;
		var later = new System.IO.StringWriter();
		System.Console.SetOut(later);
		string seen = StartTests.RunHere("2320", "chainsaw-input.txt", "pl-weapon.txt", "combat.txt", "chainsaw.txt");
		var saw = System.Array.Find(StandIn.World.Objects, o => o.Name == "Pl0000").getComponent<app.EquipManager>().equipWeaponRight as app.WeaponChainSaw;
		Assert.True(saw != null && saw.engineCondition > 80f && saw.engineCondition < 82f, saw + " " + saw?.engineCondition);
		Assert.Empty(StandIn.Loop.Faults);
		FlowTests.InOrder(seen + later, "gui Panel: CHAINSAW (c_type on WeaponInfoGUI)", "gui Text: 100 (c_chainsaw/m_stack on WeaponInfoGUI)",
			"gui Text: 80 (c_chainsaw/m_stack on WeaponInfoGUI)", "gui Text: 81 (c_chainsaw/m_stack on WeaponInfoGUI)");
	}

	/// <summary>tests/scenes/glasses.txt: the glasses the chapter adds, taken up from the inventory (its use
	/// request), kick nothing while only held in a shower area (the area's notice); looked through (their UseGlasses state,
	/// as the player's motion data requests it) the scope shows their camera effect (the flat view's) and kicks its
	/// EnterShowerArea timeline; the look ended (UseGlassesEnd) hides the effect, draws their mesh again, stops
	/// EnterShowerArea and kicks LeaveShowerArea.</summary>
	[Fact]
	public void TheGlassesInAShowerAreaKickItsTimelinesWhileLookedThrough()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.Boot();
		StandIn.SceneData.Load(StartTests.Scene("glasses.txt"));
		StandIn.Loop.Run(5);
		var player = via.SceneManager.MainScene.findGameObject("Pl0000");
		var mesh = via.SceneManager.MainScene.findGameObject("Glasses").getComponent<via.render.Mesh>();
		var order = player.getComponent<app.PlayerOrder>();
		var motion = player.getComponent<app.PlayerMotionController>();
		string State(via.timeline.PlayState s) => s == via.timeline.PlayState.Play ? "Play" : s == via.timeline.PlayState.Stop ? "Stop" : s.ToString();
		string Seen() => System.Array.FindAll(StandIn.World.Objects, o => o.Name == "GlassesCamera" && o.DrawSelf).Length + " "
			+ string.Join(" ", System.Array.FindAll(StandIn.World.Objects, o => o.getComponent<via.timeline.Timeline>() != null)
				.Select(o => o.Name + "=" + State(o.getComponent<via.timeline.Timeline>().PlayState)).Distinct());
		order.requestUseItem(via.SceneManager.MainScene.findGameObject("Glasses").getComponent<app.Item>());
		order.notifyEnterShowerArea();
		StandIn.Loop.Run(40);
		Assert.Equal("Item.ReadyStart", player.getComponent<via.motion.MotionFsm>().getCurrentState(1u));
		Assert.Equal("0 EnterShowerArea=Stop LeaveShowerArea=Stop EnterShowerArea_Washed=Stop", Seen());
		motion.requestMotion("UseGlasses", 1u, 0f, 10f);
		StandIn.Loop.Run(5);
		Assert.Equal("1 EnterShowerArea=Play LeaveShowerArea=Stop EnterShowerArea_Washed=Stop", Seen());
		motion.requestMotion("UseGlassesEnd", 1u, 0f, 10f);
		StandIn.Loop.Run(5);
		Assert.True(mesh.DrawDefault);
		Assert.Equal("0 EnterShowerArea=Stop LeaveShowerArea=Play EnterShowerArea_Washed=Stop", Seen());
		Assert.Empty(StandIn.Loop.Faults);
	}

	/// <summary>tests/scenes/reticle.txt: the liquid bomb taken up from the inventory (its use request) opens the
	/// reticle, which has no setting for it (no weapon panel); the item layer tells the reticle each frame whether the
	/// bomb can be used, and the reticle takes that without a fault.</summary>
	[Fact]
	public void AHeldLiquidBombTellsTheReticleWhetherItCanBeUsed()
	{
		if (Isolated.Elsewhere())
			return;
		var later = new System.IO.StringWriter();
		System.Console.SetOut(later);
		StartTests.Boot();
		StandIn.SceneData.Load(StartTests.Scene("reticle.txt"));
		StandIn.Loop.Run(5);
		var player = via.SceneManager.MainScene.findGameObject("Pl0000");
		// the bomb item, not the ShellManager's thrown bombs of the same name
		var bomb = System.Array.Find(StandIn.World.Objects, o => o.Name == "LiquidBomb" && o.getComponent<app.Item>() != null);
		player.getComponent<app.PlayerOrder>().requestUseItem(bomb.getComponent<app.Item>());
		StandIn.Loop.Run(40);
		Assert.Equal(app.WeaponID.LiquidBomb, player.getComponent<app.EquipManager>().equipWeaponIdRight);
		Assert.Contains("gui open: ReticleGUI", later.ToString());
		Assert.Empty(StandIn.Loop.Faults);
	}
}
