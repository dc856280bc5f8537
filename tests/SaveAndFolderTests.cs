using System;
using System.IO;
using Xunit;

/// <summary>
/// The save service and the scene folders as the start runs them, each run a process of its own. The
/// title's Load Game lists every slot of the save service; after a chapter's save point made a save (the
/// slot dialog's new slot), loading that slot fills the game's own objects (FileSaveData keeps its list)
/// and activates the saved folders. A title menu left for a new game unloads its folder (TitleSubMenu's
/// onDestroy runs) and, back at the title, the folder's objects load again from the scene data. The in-game save
/// menu saves to the slot a player chooses, and a load brings back the chapter's files. A chapter's load zones activate
/// and deactivate their folders as the player enters and leaves them.
/// </summary>
public class SaveAndFolderTests
{
	static string Start(string name) => Path.Combine(AppContext.BaseDirectory, name);

	[Fact]
	public void LoadGameListsTheSlotsAndLoadsASavedChapterIntoTheGame()
	{
		string saves = Directory.CreateTempSubdirectory("saves").FullName;
		StartTests.Run(saves, "700", Start("newgame.txt"));
		Assert.Contains("save: slot 1", StartTests.Run(saves, "1100", Start("title.txt"), StartTests.Scene("savepoint.txt")));
		string seen = StartTests.Run(saves, "1300", StartTests.Scene("loadgame.txt"));
		Directory.Delete(saves, true);

		Assert.Contains("gui select: c_saveslot/c_itemscroll item 1 on SaveMenu", seen);
		int load = seen.IndexOf("load: slot 1");
		Assert.True(load > 0);
		Assert.Contains("folder: activate Chapter/Chapter0", seen.Substring(load));
	}

	/// <summary>In the chapter, the voice recorder opens the in-game save menu; the third row (slot 2) chosen,
	/// its prompt first left with No, then taken, saves slot 2. At the next boot Load Game loads that slot into the
	/// chapter: its flow is back in the state it had moved on to (the file is not shown again, the items not given
	/// again); the files tab lists the file the chapter showed before the save, and the inventory the three items it
	/// added.</summary>
	[Fact]
	public void TheInGameSaveMenuSavesToTheChosenSlotWhichLoadsWithItsFiles()
	{
		string saves = Directory.CreateTempSubdirectory("saves").FullName;
		string saved = StartTests.Run(saves, "3000", StartTests.Scene("savemenu-input.txt"), StartTests.Scene("chapter0-player.txt"), StartTests.Scene("savemenu.txt"));
		string loaded = StartTests.Run(saves, "1800", StartTests.Scene("savemenu-load.txt"), StartTests.Scene("chapter0-player.txt"), StartTests.Scene("savemenu.txt"));
		Directory.Delete(saves, true);

		FlowTests.InOrder(saved, "gui close: FileMenu", "gui open: SaveMenu", "gui select: c_saveslot/c_itemscroll item 2 on SaveMenu",
			"Menu_SaveLoad_SaveConfirm", "gui close: CutinMenu", "gui open: CutinMenu", "gui select: c_cutin/cutin0 item 0",
			"Menu_SaveLoad_Saving", "save: slot 2", "gui close: SaveMenu");
		Assert.Single(saved.Split('\n'), l => l.Contains("save: slot 2"));
		FlowTests.InOrder(loaded, "load: slot 2", "folder: activate Chapter/Chapter0",
			"gui open: MultiSubMenu", "gui Text: 6b1c5f0e-1d2a-4c3b-9e8f-000000000001 (main/list/c_itemlist/item0/m_name on FileMenu)",
			"gui open: InventoryMenu", "gui Panel: SIZE1 (main/mode/c_icon/ItemIcon1/item_slot_rotation on InventoryMenu)",
			"gui Panel: SIZE1 (main/mode/c_icon/ItemIcon2/item_slot_rotation on InventoryMenu)");
		Assert.DoesNotContain("gui open: FileMenu", loaded.Substring(0, loaded.IndexOf("gui open: MultiSubMenu")));
		Assert.DoesNotContain("ItemIcon3/item_slot_rotation on", loaded);
	}

	/// <summary>A new game's Chapter0 (tests/scenes/streaming.txt): its scene activater waits for the hall's load zone,
	/// which the player stands in, to activate the hall; moved into Room1's zone, the room's folder activates and the hall,
	/// left, deactivates; moved out again (to a culling zone), the room deactivates, and only then does the zone's target,
	/// culled until the player is in the zone, play its movie. A zone naming no folder removes itself.</summary>
	[Fact]
	public void EnteringALoadZoneActivatesItsFolderAndLeavingDeactivatesIt()
	{
		string seen = StartTests.RunWithoutSaves("2700", "newgame.txt", "chapter0-player.txt", "streaming.txt");

		string inside = FlowTests.InOrder(seen, "folder: activate Chapter/Chapter0", "folder: activate Chapter/Chapter0/Hall",
			"folder: activate Chapter/Chapter0/Room1", "folder: deactivate Chapter/Chapter0/Hall");
		Assert.DoesNotContain("activate Chapter/Chapter0/Room1", seen.Substring(0, seen.IndexOf("folder: activate Chapter/Chapter0/Hall")));
		string culled = FlowTests.InOrder(inside, "folder: deactivate Chapter/Chapter0/Room1");
		Assert.DoesNotContain("movie play: Screen", seen.Substring(0, seen.Length - culled.Length));
		Assert.Contains("movie play: Screen", culled);
	}

	[Fact]
	public void AFolderUnloadsItsObjectsAndLoadsThemAgain()
	{
		string saves = Directory.CreateTempSubdirectory("saves").FullName;
		StartTests.Run(saves, "700", Start("newgame.txt"));
		// Load Game on the first slot, which holds no game save: the game goes back to the title
		File.WriteAllText(Path.Combine(saves, "input.txt"), "600 Decide\n606\n700 Down\n703\n820 Decide\n826\n1000 Decide\n1006\n1050 Up\n1053\n1100 Decide\n1106\n");
		string seen = StartTests.Run(saves, "1200", Path.Combine(saves, "input.txt"));
		Directory.Delete(saves, true);

		int leave = seen.IndexOf("folder: deactivate MainMenu");
		Assert.True(leave > 0);
		string after = seen.Substring(leave);
		Assert.Contains("gui close: TitleSubMenu", after);
		Assert.Contains("folder: activate MainMenu", after);
		Assert.Contains("gui open: TitleScreen", after.Substring(after.IndexOf("folder: activate MainMenu")));
	}
}
