using Xunit;

/// <summary>
/// What the player reaches with the interact button in Chapter0 (its player and flow from
/// tests/scenes/chapter0-player.txt), through InteractManager's choice of the object the camera centres.
/// </summary>
public class InteractTests
{
	/// <summary>The locked door rattles (its locked sound) and stays shut; the chapter's flow unlocks
	/// it (the unlock sound of a locked door); the next press opens it (knob, then its slow opening), which DoorPush
	/// counts in Telemetry's Others_CountOfOpenDoors (a count-type user variable of start/boot.txt). Closed
	/// again locked, then unlocked (as SetDoorState does), its state (what its save data keeps) is Locked, then Closed.</summary>
	[Fact]
	public void ALockedDoorRattlesAndOpensOnceUnlocked()
	{
		if (Isolated.Elsewhere())
			return;
		string seen = StartTests.RunHere("2600", "door-input.txt", "chapter0-player.txt", "door.txt");

		int rattled = seen.IndexOf("[2301] sound trigger: 1521819894");
		int unlocked = seen.IndexOf("sound trigger: 345409329");
		int knob = seen.IndexOf("[2501] sound trigger: 1196981469");
		int opens = seen.IndexOf("[2501] sound trigger: 3671334172");
		Assert.True(rattled >= 0 && unlocked > rattled && knob > unlocked && opens > knob, seen);
		Assert.DoesNotContain("sound trigger: 1196981469", seen.Substring(0, unlocked));
		Assert.Equal(1, app.SingletonBehavior<app.Telemetry>.Instance.countableVariables.findVariable("Others_CountOfOpenDoors").S32);
		var door = System.Array.Find(StandIn.World.Objects, o => o.Name == "Door1").getComponent<app.DoorPush>();
		door.requestClosed(true);
		Assert.Equal(app.DoorPush.State.Locked, door.doorState);
		door.requestClosed(false);
		Assert.Equal(app.DoorPush.State.Closed, door.doorState);
		Assert.Empty(StandIn.Loop.Faults);
	}

	/// <summary>In Chapter 1 the player holds tape A, a key card and a herb; the tape player lists tapes A
	/// and B (not held) and its select menu takes the held one: the game starts tape A's state machine, idle until then (no jump on
	/// the chapter's load), which jumps into tape A's chapter FF000; tape B's (FF010) stays idle. Leaving the tape
	/// (pause menu, No then Yes) returns to Chapter 1 with the three items: the pause menu opens, the inventory shows
	/// three icons, and the tape player takes the tape again.</summary>
	[Fact]
	public void TheTapePlayerJumpsIntoTheHeldTapesChapter()
	{
		string seen = StartTests.RunWithoutSaves("3100", "tape-input.txt", "tapeplayer.txt");

		FlowTests.InOrder(seen, "folder: activate Chapter/Chapter1", "[2301] gui open: VideoTapeSelectMenu", "gui close: VideoTapeSelectMenu",
			"folder: deactivate Chapter/Chapter1", "folder: activate Chapter/FF000", "gui Panel: FF1", "gui Text: Menu_Pause_GoOutConfirm",
			"[2856] folder: activate Chapter/Chapter1", "gui open: PauseMenu",
			"gui Panel: SIZE1 (main/mode/c_icon/ItemIcon2/item_slot_rotation on InventoryMenu)", "[3001] gui open: VideoTapeSelectMenu", "[3019] folder: activate Chapter/FF000");
		Assert.DoesNotContain("NoItem", seen);
		Assert.DoesNotContain("FF010", seen);
	}

	/// <summary>The chapter's flow sets a three-dial padlock (PadlockSet); the player turns the first dial and
	/// gives up (Cancel: the lock fails and the flow sets it again), then moves to the third dial and turns it down:
	/// 1 0 9 opens the lock, the flow goes on (its message), and the cursor and guide close.</summary>
	[Fact]
	public void APadlockOpensOnItsCombinationAfterAGiveUp()
	{
		string seen = StartTests.RunWithoutSaves("2700", "padlock-input.txt", "chapter0-player.txt", "padlock.txt");

		string open = FlowTests.InOrder(seen, "gui open: InteractOperationCursor", "[2203] gui close: InteractOperationCursor",
			"gui open: InteractOperationCursor", "[2401] sound trigger: SND_DF_SM_SE_CURSOR", "[2451] sound trigger: SND_DF_SM_SE_CURSOR",
			"gui close: InteractOperationCursor");
		Assert.Contains("gui Text: Tutorial_Resist", open);
		Assert.DoesNotContain("Tutorial_Resist", seen.Substring(0, seen.Length - open.Length));
	}

	/// <summary>The interact button examines the statuette before the player: the examine screen opens with
	/// its guide, and Cancel closes it; the inventory's examine of a herb loads its model, whose detail search opens it again.</summary>
	[Fact]
	public void TheInteractButtonExaminesAnObject()
	{
		string seen = StartTests.RunWithoutSaves("2600", "examine-input.txt", "chapter0-player.txt", "examine.txt");

		FlowTests.InOrder(seen, "[2301] gui Text: Not Found GuideID. [guide10]", "[2301] gui open: DetailSearch", "[2402] gui close: DetailSearch",
			"folder: activate Chapter/Chapter0/ItemResources/Herb", "gui open: DetailSearch");
	}
	/// <summary>The chapter's flow sets a keypad number lock (NumberLockSet), a clock (ClockPuzzleSet) and a
	/// shadow puzzle (ShadowPuzzleSet). A wrong entry (7) fails the lock and the flow sets it again; 8 9 and ENTER open
	/// it. Twelve o'clock fails the clock; seven quarter turns back to 10:15 solve it. The unturned shadow object is
	/// refused (its guide closes and opens again); the right stick turns it 30 degrees and it is solved. Each flow
	/// goes on (its message) only once solved.</summary>
	[Theory]
	[InlineData("numberlock", "[2351] sound trigger: SND_DF_SM_SE_PANELKEY_INCORRECT", "gui open: InteractOperationCursor", "[2771] sound trigger: SND_DF_SM_SE_PANELKEY_CORRECT")]
	[InlineData("clock", "[2202] gui close: GuideIcon", "[2325] gui open: GuideIcon", "[2701] sound trigger: SND_DF_SM2141_SE_CLOCK_GIMMICK_SUCCESS")]
	[InlineData("shadow", "[2252] gui close: GuideIcon", "[2312] gui open: GuideIcon", "[2451] sound trigger: SND_DF_SM_SE_SHADOW_PUZZLE_MARK_ON")]
	public void APuzzleIsSolvedAfterAMistake(string puzzle, string wrong, string again, string solved)
	{
		string seen = StartTests.RunWithoutSaves("3000", puzzle + "-input.txt", "chapter0-player.txt", puzzle + ".txt");

		FlowTests.InOrder(seen, wrong, again, solved, "gui Text: Tutorial_Resist");
		Assert.DoesNotContain("Tutorial_Resist", seen.Substring(0, seen.IndexOf(solved)));
	}

	/// <summary>The interact button turns the rotating picture a quarter right each time (its key help closes
	/// and opens again after the turn); the flow's check (RotateArtCheck) sees the wrong angle after the first turn and
	/// goes on (its message) only once the third turn has brought the picture to the right one.</summary>
	[Fact]
	public void TheRotatingPictureIsSolvedAtItsRightAngle()
	{
		string seen = StartTests.RunWithoutSaves("2700", "rotateart-input.txt", "chapter0-player.txt", "rotateart.txt");

		string third = FlowTests.InOrder(seen, "[2301] gui close: KeyHelpPlayable", "gui open: KeyHelpPlayable", "[2401] gui close: KeyHelpPlayable",
			"gui open: KeyHelpPlayable", "[2501] gui close: KeyHelpPlayable");
		Assert.DoesNotContain("Tutorial_Resist", seen.Substring(0, seen.Length - third.Length));
		Assert.Contains("gui Text: Tutorial_Resist", third);
	}

	/// <summary>tests/scenes/stopinteract.txt: an enemy in the statuette's stop area forbids its examine:
	/// its key help shows restricted, the "cannot do that now" message shows for its 2 s and the examine screen stays shut; once the enemy has left
	/// the area, the interact button opens it.</summary>
	[Fact]
	public void AnEnemyNearStopsTheExamineForItsMessagesTime()
	{
		if (Isolated.Elsewhere())
			return;
		string seen = StartTests.RunHere("2430", "stopinteract-input.txt", "stopinteract.txt");

		FlowTests.InOrder(seen, "[2301] gui Panel: FADE_IN (main0 on MessageLabel)", "[2301] gui Text: InteractText_Com_007", "[2422] gui Panel: FADE_OUT (main0 on MessageLabel)");
		Assert.DoesNotContain("DetailSearch", seen);
		Assert.EndsWith("gui Panel: RESTRICT", seen.Substring(0, seen.LastIndexOf(" (c_keyhelp/keyhelp on KeyHelpPlayable)")));
		System.Array.Find(StandIn.World.Objects, o => o.Name == "Em0000").Transform.Position = new via.vec3(8, 0, -2);
		StandIn.Input.Use(new[] { $"{StandIn.Clock.Frame} Decide", $"{StandIn.Clock.Frame + 6}" });
		StandIn.Loop.Run(10);
		Assert.True(app.InteractManager.IsNowInteract);
		Assert.Empty(StandIn.Loop.Faults);
	}
}
