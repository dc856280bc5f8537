using Xunit;

/// <summary>
/// The player's switch, hand light, camera, moves and hits as a user runs them: the start with a new game's pad
/// input and a scene file under tests/scenes placing the chapter's content.
/// </summary>
public class PlayerTests
{
	/// <summary>In Chapter4, PlayerChange closes the controlled character's folder and opens the other's,
	/// then swaps back; asking for the character already in control changes nothing.</summary>
	[Fact]
	public void PlayerChangeSwapsTheCharactersFoldersAndBack()
	{
		string seen = StartTests.RunWithoutSaves("2200", "newgame.txt", "playerchange.txt");

		const string folder = "folder: {0} Chapter/Chapter4/Player_c04/Player_c04_{1}";
		int first = seen.IndexOf(string.Format(folder, "activate", "Pl0000"));
		int away = seen.IndexOf(string.Format(folder, "deactivate", "Pl0000"));
		int other = seen.IndexOf(string.Format(folder, "activate", "Pl2000"));
		int back = seen.IndexOf(string.Format(folder, "deactivate", "Pl2000"));
		Assert.True(first >= 0 && away > first && other > away && back > other, seen);
		Assert.Equal(away, seen.LastIndexOf(string.Format(folder, "deactivate", "Pl0000")));
		Assert.True(seen.IndexOf(string.Format(folder, "activate", "Pl0000"), back) > back, seen);
	}

	/// <summary>In Chapter0 the player stands in a hand-light zone, so the light powers on (its switch sound);
	/// HandLightPower forces it off, then hands it back to the zone, which turns it on again. A crate in the zone
	/// is no player, and the zone leaves it be.</summary>
	[Fact]
	public void HandLightFollowsItsZoneAndItsAction()
	{
		if (Isolated.Elsewhere())
			return;
		string seen = StartTests.RunHere("2200", "newgame.txt", "pl0000.txt", "handlight.txt");

		int on = seen.IndexOf("sound trigger: 1101413046");
		int off = seen.IndexOf("sound trigger: 3462984745");
		int again = seen.IndexOf("sound trigger: 1101413046", off + 1);
		Assert.True(seen.IndexOf("folder: activate Chapter/Chapter0") < on && on < off && off < again, seen);
		Assert.True(System.Array.Find(StandIn.World.Objects, o => o.Name == "HandLight").getComponent<via.render.SpotLight>().Enabled);
	}

	/// <summary>The frame of the first trace line that holds the text, or -1.</summary>
	static int FrameOf(string seen, string text)
	{
		int at = seen.IndexOf(text);
		return at < 0 ? -1 : int.Parse(seen.Substring(seen.LastIndexOf('[', at) + 1, seen.IndexOf(']', seen.LastIndexOf('[', at)) - seen.LastIndexOf('[', at) - 1));
	}

	/// <summary>tests/scenes/player-camera.txt: the options' pad vibration set Off gives no rumble, set On its
	/// rumble; in Chapter0 the right stick's camera commands turn the player's camera, a tilt inside their
	/// threshold turns nothing.</summary>
	[Fact]
	public void SticksTurnTheCameraAndVibrationFollowsTheOption()
	{
		string seen = StartTests.RunWithoutSaves("2620", "player-camera.txt", "pl0000.txt");

		const string value = "gui Text: {0} (c_option/ScrollList/item0/list_text/m_value on OptionMenu)";
		int off = FrameOf(seen, string.Format(value, "Option_Com_Off"));
		int rumble = FrameOf(seen, "pad motor: ASYMMETRIC_LEFT_1 0.4");
		Assert.True(off > 0 && rumble > off + 40 && FrameOf(seen, "pad motor: ASYMMETRIC_LEFT_1 0\n") > rumble, seen);
		Assert.True(FrameOf(seen, "camera heading: -10") >= 2560, seen);
		Assert.Contains("camera heading: -90", seen);
	}

	/// <summary>tests/scenes/walk-input.txt: in Chapter0 the player idles, the left stick walks it forward
	/// (the camera it carries moves), the right stick turns it round and the left stick then walks it back; a tilt
	/// inside the Walk command's threshold moves nothing. Telemetry's update adds each frame's move of the player
	/// (about 2.5 m forward, then 1.5 m back) to PlayerDisplacement.</summary>
	[Fact]
	public void TheLeftStickWalksThePlayerAndTheRightStickTurnsIt()
	{
		if (Isolated.Elsewhere())
			return;
		string seen = StartTests.RunHere("2400", "walk-input.txt", "pl0000.txt");

		int ahead = FrameOf(seen, "camera position: 0,2,1");
		Assert.True(ahead > 2150 && FrameOf(seen, "camera position: 0,2,2") > ahead, seen);
		int turned = FrameOf(seen, "camera heading: -160");
		Assert.True(turned > 2250 && seen.IndexOf("camera position: 0,2,1", seen.IndexOf("camera heading: -160")) > 0, seen);
		Assert.InRange(app.SingletonBehavior<app.Telemetry>.Instance.countableVariables.findVariable("PlayerDisplacement").F32, 3.5f, 4.5f);
		Assert.Empty(StandIn.Loop.Faults);
	}

	/// <summary>tests/scenes/crouch-input.txt: in Chapter0 the crouch command (the right stick pushed) crouches the
	/// player, its camera going down to the crouch posture's height; pressed again, it stands the player up.</summary>
	[Fact]
	public void TheCrouchCommandCrouchesThePlayerAndStandsItUp()
	{
		string seen = StartTests.RunWithoutSaves("2300", "crouch-input.txt", "pl0000.txt");

		int down = FrameOf(seen, "camera position: 0,1,0");
		Assert.True(down > 2100 && down < 2200, seen);
		Assert.True(FrameOf(seen.Substring(seen.IndexOf("camera position: 0,1,0")), "camera position: 0,2,0") > 2200, seen);
	}

	/// <summary>tests/scenes/quickslot-input.txt: in Chapter0 the quick slot command (Up) opens the quick slot
	/// menu in its own mode; pressed while the inventory is open it opens none.</summary>
	[Fact]
	public void TheQuickSlotOpensOnItsCommand()
	{
		string seen = StartTests.RunWithoutSaves("2400", "quickslot-input.txt", "chapter0-player.txt");

		Assert.True(FrameOf(seen, "gui open: InventoryMenu") > 2100, seen);
		Assert.True(FrameOf(seen, "gui Panel: QUICK (main on QuickEquipMenu)") > 2300, seen);
	}

	/// <summary>tests/scenes/larm.txt: the player, its left arm cut (in hemostasis), readies: ReadyStart ends
	/// in the ready idle; after the special-idle interval (1 s there) standing in it, the special idle plays
	/// (LArmDamage.ReadyIdleSp, its action the upper body's) and, played to its end, leads back to the ready idle.</summary>
	[Fact]
	public void ACutLeftArmsReadyIdlePlaysItsSpecialIdleAndComesBack()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.Boot();
		StandIn.SceneData.Load(StartTests.Scene("larm.txt"));
		StandIn.Loop.Run(5);
		var player = via.SceneManager.MainScene.findGameObject("Pl0000");
		var fsm = player.getComponent<via.motion.MotionFsm>();
		var status = player.getComponent<app.PlayerStatus>();
		player.getComponent<app.PlayerOrder>().notifyLArmCut();
		player.getComponent<app.PlayerMotionController>().requestMotion("LArmDamage.ReadyStart", 1u, 0f, 10f);
		var states = new System.Collections.Generic.List<string>();
		bool spAction = false;
		for (int frame = 0; frame < 240; frame++)
		{
			StandIn.Loop.Run(1);
			string state = fsm.getCurrentState(1u);
			if (states.Count == 0 || states[states.Count - 1] != state)
				states.Add(state);
			spAction |= state == "LArmDamage.ReadyIdleSp" && status.upperActionID == app.PlayerDefine.UpperActionID.LArmDamageReadyIdleSp;
		}
		Assert.StartsWith("LArmDamage.ReadyStart LArmDamage.ReadyIdle LArmDamage.ReadyIdleSp LArmDamage.ReadyIdle", string.Join(" ", states));
		Assert.True(spAction);
		Assert.Empty(StandIn.Loop.Faults);
	}

	/// <summary>tests/scenes/hit-input.txt, pl-hit.txt: in Chapter0 the player walks past an enemy's body,
	/// whose collider has no attack and does nothing, into its hand's attack collider: the contact's hit leaves the
	/// player dying (a first hit does not kill); the player walks back through the hand and dies: its death
	/// motion's sequence starts the game over.</summary>
	[Fact]
	public void AnEnemysHitsLeaveThePlayerDyingThenDead()
	{
		if (Isolated.Elsewhere())
			return;
		string seen = StartTests.RunHere("2420", "hit-input.txt", "pl0000.txt", "pl-hit.txt");
		var player = System.Array.Find(StandIn.World.Objects, o => o.Name == "Pl0000");
		var damage = player.getComponent<app.PlayerDamageController>();

		const string voice = "sound trigger: 1853450880 on Pl0000";
		int hit = FrameOf(seen, voice);
		int again = FrameOf(seen.Substring(seen.LastIndexOf('[', seen.LastIndexOf(voice))), voice);
		Assert.True(hit > 2150 && hit < 2250 && again > 2300 && FrameOf(seen, "gui open: GameOverScreen") > again, seen);
		Assert.True(damage.isDead, seen);
	}
}
