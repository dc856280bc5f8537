using System;
using Xunit;

/// <summary>
/// The inventory, recipes, files, objectives and tutorials as a player meets them in Chapter0 (one run of the start, its own process): a first
/// boot into a new game with the pad script tests/scenes/chapter0-play-input.txt and the chapter's content
/// tests/scenes/chapter0-play.txt, whose flow (a state machine) releases the menus, adds items (AddItem, made from
/// boot.txt's item definitions), calls the objectives, shows a tutorial and key help, shows two
/// files, releases a recipe, and later moves the inventory into the item box and opens it. Each flow step also holds a harmless
/// mistake the game's code checks for (an unknown item, a tutorial and a file without a message, an
/// objective without a target).
/// </summary>
public class ChapterTests
{
	static readonly Lazy<string> Trace = new Lazy<string>(() => StartTests.RunWithoutSaves("3700", "chapter0-play-input.txt", "chapter0-play.txt"));

	/// <summary>AddItem adds two items (the unknown one is refused), the inventory
	/// shows their two icons; once the recipe is released, the first item's menu combines it with the second
	/// into one item, and the item box the chapter opens lists that one
	/// after the box's own entry, its first-time tutorial shown.</summary>
	[Fact]
	public void ItemsAreAddedShownCombinedAndMovedToTheItemBox()
	{
		string seen = Trace.Value;
		Assert.Contains("スタック数が0。アイテムの追加がされません。[NoSuchItem]", seen);
		string inventory = seen.Substring(seen.IndexOf("gui open: InventoryMenu"));
		Assert.Contains("gui Panel: SIZE1 (main/mode/c_icon/ItemIcon1/item_slot_rotation on InventoryMenu)", inventory);
		Assert.DoesNotContain("ItemIcon2", inventory);
		string combine = seen.Substring(seen.IndexOf("gui Panel: SELECT_COMBINE (main/mode/c_icon/ItemIcon0/item_panel_rotation/item_btn on InventoryMenu)"));
		string combined = combine.Substring(combine.IndexOf("gui Panel: SELECT_COMBINE (main/mode/c_icon/ItemIcon1/item_panel_rotation/item_btn on InventoryMenu)"));
		Assert.Contains("gui Panel: FADE_OUT (main/mode/c_combine on InventoryMenu)", combined);
		string box = seen.Substring(seen.IndexOf("gui Panel: ITEMBOX (main/mode on InventoryMenu)"));
		Assert.Contains("gui Text: 1 (main/mode/w_itembox/c_itemlist/item1/m_num on InventoryMenu)", box);
		Assert.DoesNotContain("gui Text: 1 (main/mode/w_itembox/c_itemlist/item2/m_num on InventoryMenu)", box);
		Assert.Contains("gui Text: 2b90b7f7-e1c2-d207-babf-50d69e1e337b (c_keyhelp/keyhelp/keyhelp_mes/m_name on TutorialGUI)", box);
	}

	/// <summary>Each file the chapter shows opens with its title and text and closes on Cancel, one without a
	/// message opens none; the files tab lists both, and moving down and up the list opens the second and the first again.</summary>
	[Fact]
	public void FilesShowAreListedAndOpenAgain()
	{
		string seen = Trace.Value;
		Assert.Contains("gui Text: 6b1c5f0e-1d2a-4c3b-9e8f-000000000011 (main/file/c_file/m_desc on FileMenu)", seen);
		Assert.Contains("gui close: FileMenu", seen);
		string noFile = seen.Substring(seen.IndexOf("000000000012 (main/file/c_file/m_desc on FileMenu)"));
		Assert.DoesNotContain("gui open: FileMenu", noFile.Substring(0, noFile.IndexOf("gui open: MultiSubMenu")));
		string tab = seen.Substring(seen.IndexOf("gui Panel: LIST (main on FileMenu)"));
		Assert.Contains("gui select: main/list/c_itemlist item 1 on FileMenu", tab);
		string again = tab.Substring(tab.IndexOf("gui select: main/list/c_itemlist item 0 on FileMenu"));
		Assert.Contains("gui Text: 6b1c5f0e-1d2a-4c3b-9e8f-000000000001 (main/file/c_file/m_title on FileMenu)", again);
	}

	/// <summary>Before any recipe is released the sub-menu has no recipe tab (R1 from the map stays); the
	/// released recipe shows (DispReleaseCombineRecipe) until Decide; then the sub-menu opens on its layout with
	/// the recipe tab, which lists the recipe (the one not released blank), and Cancel closes it.</summary>
	[Fact]
	public void AReleasedRecipeUnlocksItsTabAndShowsInTheDictionary()
	{
		string seen = Trace.Value;
		Assert.DoesNotContain("gui open: PharmacyDictionary", seen.Substring(0, seen.IndexOf("gui Panel: LIST (main on FileMenu)")));
		string release = seen.Substring(seen.IndexOf("gui open: PharmacyDictionary"));
		Assert.Contains("gui Panel: FADE_IN (c_result on PharmacyDictionary)", release);
		Assert.Contains("gui close: PharmacyDictionary", release);
		string tab = release.Substring(release.IndexOf("gui Panel: DEFAULT (/main/type1 on MultiSubMenu)"));
		Assert.Contains("gui Panel: SELECT (/main/type1/navi/tab2 on MultiSubMenu)", tab);
		Assert.Contains("(/c_dictionary/scrolllist/item0/m_item0 on PharmacyDictionary)", tab);
		Assert.Contains("gui Text:  (/c_dictionary/scrolllist/item1/m_item0 on PharmacyDictionary)", tab);
		Assert.Contains("gui close: MultiSubMenu", tab);
	}

	/// <summary>The objectives CallObjective registered show in the objective window beside the inventory,
	/// the main one and its sub-objective; the call without a target adds none.</summary>
	[Fact]
	public void CalledObjectivesShowInTheObjectiveWindow()
	{
		string seen = Trace.Value;
		string window = seen.Substring(seen.IndexOf("gui open: ObjectiveGUI"));
		Assert.Equal(3, window.Substring(0, window.IndexOf("gui close: ObjectiveGUI")).Split("m_name on ObjectiveGUI").Length);
		Assert.Contains("gui Text: 0b8d7a51-6c61-4a43-9d54-2f1f3c7e0a11 (/main/c_objective/0b8d7a51-6c61-4a43-9d54-2f1f3c7e0a01/main_state/m_name on ObjectiveGUI)", seen);
		Assert.Contains("gui Text: 0b8d7a51-6c61-4a43-9d54-2f1f3c7e0a12 (/main/c_objective/0b8d7a51-6c61-4a43-9d54-2f1f3c7e0a02/sub_state/m_name on ObjectiveGUI)", seen);
	}

	/// <summary>The tutorial shows its message for its time and closes, one without a message is refused,
	/// and the key help shows its message.</summary>
	[Fact]
	public void TutorialsAndKeyHelpShow()
	{
		string seen = Trace.Value;
		Assert.Contains("gui Text: Tutorial_Resist (c_keyhelp/keyhelp/keyhelp_mes/m_name on TutorialGUI)", seen);
		Assert.Contains("gui close: TutorialGUI", seen);
		Assert.Contains("DispTutorial:メッセージIDが設定されていません。", seen);
		Assert.Contains("gui Text: Tutorial_chair (c_keyhelp/keyhelp/keyhelp_mes/m_name on KeyHelpPlayable)", seen);
	}

	/// <summary>tests/scenes/coin-input.txt, coins.txt: in Chapter0 the player's handgun round hits a hidden
	/// collectible ahead, which counts (its first find unlocks its achievement); a strike on the other counts nothing.
	/// The chapter's state machine jumps to Chapter 4 (fsm/ChapterJump), whose last flow's end clears the game: it unlocks
	/// the rewards the boot scene's reward list holds, a cut-in each, confirmed from the pad, saves the system data and
	/// returns to the title.</summary>
	[Fact]
	public void AShotCollectibleCountsAndTheGameClearUnlocksRewards()
	{
		if (Isolated.Elsewhere())
			return;
		string seen = StartTests.RunHere("2800", "coin-input.txt", "pl-weapon.txt", "coins.txt", "c04clear.txt");

		Assert.Empty(StandIn.Loop.Faults);
		Assert.Equal(1, app.SaveDataManager.Instance.getEasterEgg());
		string clear = FlowTests.InOrder(seen, "effect: effect_Handgun on Handgun/_00", "achievement: unlock 33 for user 0",
			"folder: deactivate Chapter/Chapter0", "folder: activate Chapter/Chapter4", "gui open: CutinMenu",
			"gui Text: Cutin_Result_01 (c_cutin/cutin2/m_title on CutinMenu)", "gui close: CutinMenu", "gui open: CutinMenu",
			"gui close: CutinMenu", "gui open: CutinMenu", "gui close: CutinMenu", "save: slot -1", "folder: deactivate Chapter/Chapter4",
			"folder: activate MainMenu");
		Assert.Contains("gui open: TitleScreen", clear);
		Assert.True(app.GameManager.getFsmGlobalBoolValue("ClearCasualOrNormal_Unlocked"));
		Assert.True(app.GameManager.getFsmGlobalBoolValue("ClearNormal_Unlocked"));
		Assert.False(app.GameManager.getFsmGlobalBoolValue("ClearHard_Unlocked"));
	}

	/// <summary>tests/scenes/coinslot.txt, coinslot-save.txt: two coins put into a coin slot in a new game's Chapter0
	/// are in its auto-save; at the next boot Continue loads it and the slot still holds two.</summary>
	[Fact]
	public void ACoinSlotKeepsItsCountThroughASaveAndLoad()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.Run(Environment.GetEnvironmentVariable("STANDIN_SAVES"), "2300", System.IO.Path.Combine(AppContext.BaseDirectory, "newgame.txt"), StartTests.Scene("coinslot.txt"), StartTests.Scene("coinslot-save.txt"));
		string loaded = StartTests.RunHere("1400", "continue-input.txt", "coinslot.txt");

		Assert.Empty(StandIn.Loop.Faults);
		FlowTests.InOrder(loaded, "load: slot 0", "folder: activate Chapter/Chapter0");
		var slot = via.SceneManager.MainScene.findGameObject("CoinSlot");
		Assert.Equal(2, slot.getComponent<app.CoinCounter>().NowCoin);
		Assert.Equal(2, slot.getComponent<app.OtherObjectSave>().OtherInt[0]);
	}

	/// <summary>The wrist device's screen on Chapter0's player opens with its health gauge full; the chapter's
	/// flow hurts the player twice and the gauge follows (60 and 30 of 1000); a device mode asked of a crate is refused;
	/// the radar switches on.</summary>
	[Fact]
	public void TheHealthGaugeFollowsThePlayerAndTheRadarSwitchesOn()
	{
		string seen = StartTests.RunWithoutSaves("2300", "newgame.txt", "pl0000.txt", "hud.txt");

		FlowTests.InOrder(seen, "gui open: GenomeCodex", "gui Panel frame: 1000 (c_all/c_hp/c_stage on GenomeCodex)",
			"gui Panel frame: 60 (c_all/c_hp/c_stage on GenomeCodex)", "GenomeCodexGUIビヘイビアが見つかりませんでした",
			"gui Panel frame: 30 (c_all/c_hp/c_stage on GenomeCodex)", "gui Panel: FADE_IN (c_all/c_detector on GenomeCodex)");
	}

	/// <summary>Two skill items the chapter adds to the player's inventory register their skills: the one that
	/// adds 500 to the maximum health turns the hurt player's gauge from 30 of 1000 to 30 of 1500; the one given no
	/// skill adds nothing.</summary>
	[Fact]
	public void ASkillItemInTheInventoryRegistersItsSkill()
	{
		string seen = StartTests.RunWithoutSaves("2300", "newgame.txt", "pl0000.txt", "hud.txt", "skills.txt");

		string added = FlowTests.InOrder(seen, "gui Panel frame: 30 (c_all/c_hp/c_stage on GenomeCodex)",
			"gui Panel frame: 20 (c_all/c_hp/c_stage on GenomeCodex)");
		Assert.DoesNotContain("c_all/c_hp/c_stage", added);
	}

	/// <summary>tests/scenes/eyedrops-input.txt, eyedrops.txt: eye drops used from the inventory mark
	/// the items lying within their range with boot.txt's icons, the knife (a weapon) with the red one and the round with
	/// the yellow one, each at its item; the herb out of range gets none.</summary>
	[Fact]
	public void EyeDropsMarkTheItemsInTheirRange()
	{
		if (Isolated.Elsewhere())
			return;
		string seen = StartTests.RunHere("2150", "eyedrops-input.txt", "pl0000.txt", "eyedrops.txt");

		Assert.Empty(StandIn.Loop.Faults);
		FlowTests.InOrder(seen, "gui close: InventoryMenu", "gui open: ItemHereIcon");
		var icons = System.Array.FindAll(StandIn.World.Objects, o => o.getComponent<app.ItemHereIcon>() != null);
		Assert.Equal(new[] { "ItemHereIconRed 1,0,3", "ItemHereIconYellow -1,0,3" },
			System.Array.ConvertAll(icons, o => $"{o.Name} {o.Transform.Position.x},{o.Transform.Position.y},{o.Transform.Position.z}"));
	}

	/// <summary>The player stands in room 1's zone of Chapter0; the map button opens the sub-menu on its map
	/// tab, which shows the chapter's ground floor sheet (its floor focused) with the player's icon (its legend), and
	/// of the sheet's two rooms the one the player entered.</summary>
	[Fact]
	public void TheMapShowsItsFloorSheetAndThePlayersRoom()
	{
		if (Isolated.Elsewhere())
			return;
		string seen = StartTests.RunHere("2350", "map-input.txt", "pl0000.txt", "map.txt");

		Assert.Empty(StandIn.Loop.Faults);
		FlowTests.InOrder(seen, "[2301] gui open: ui5000", "gui open: Chapter0_1F", "gui Panel: FOCUS (/c_map/floor_disp/floor0 on ui5000)",
			"gui Text: Map_legend_000 (/c_map/legend/legend_container/item0/m_name on ui5000)");
		var sheet = via.SceneManager.MainScene.findGameObject("Chapter0_1F").getComponent<via.gui.GUI>();
		const string rooms = "/main/map_container/map_scale_container/map_move_container/";
		Assert.True(sheet.getObject(rooms + "room_001").Visible);
		Assert.False(sheet.getObject(rooms + "room_002").Visible);
	}

	/// <summary>In Chapter 1 the player stands in room 1; the map shows the ground floor and the room, but,
	/// without the chapter's map (another chapter's map given first), neither its outline nor its room names; once the chapter has given the map
	/// (an ItemMap added to the inventory), the map opened again reveals both, and the icon of the item box placed to
	/// be shown from the start, but none of the one placed hidden (its Enable unchecked).</summary>
	[Fact]
	public void AMapItemRevealsTheFloorsOutlineAndRoomNames()
	{
		if (Isolated.Elsewhere())
			return;
		const string sheet = "/main/map_container/map_scale_container/map_move_container/";
		StartTests.RunHere("2230", "mapitem-input.txt", "mapitem.txt");
		var map = via.SceneManager.MainScene.findGameObject("Chapter1_1F").getComponent<via.gui.GUI>();
		Assert.True(app.MapManager.Instance.hasMapItem("Chapter3_2Map") && map.getObject(sheet + "room_001").Visible);
		Assert.False(map.getObject(sheet + "bg").Visible);
		Assert.False(map.getObject(sheet + "name/name_001").Visible);
		StandIn.Loop.Run(220);

		Assert.Empty(StandIn.Loop.Faults);
		Assert.True(map.getObject(sheet + "bg").Visible);
		Assert.True(map.getObject(sheet + "name/name_001").Visible);
		var icons = (via.gui.Panel)map.getObject(sheet + "item");
		Assert.True(app.GUIUtil.isChildExist(icons, "6a1f0c3e-5b2d-4c11-9e07-1d2c3b4a5f01"));
		Assert.False(app.GUIUtil.isChildExist(icons, "6a1f0c3e-5b2d-4c11-9e07-1d2c3b4a5f02"));
	}
}
