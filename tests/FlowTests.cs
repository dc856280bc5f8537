using Xunit;

/// <summary>
/// Jobs 1, 4, 7 and 10 as a player runs them: the start from a first boot into Chapter0 with the pad scripts and
/// the chapter's scene files under tests/scenes (its player and main flow, its auto-save, a danger that ends
/// the game), each run a process of its own.
/// </summary>
public class FlowTests
{
	/// <summary>The lines are in the trace in this order; answers the trace after the last.</summary>
	internal static string InOrder(string seen, params string[] lines)
	{
		int at = 0;
		foreach (string line in lines)
		{
			at = seen.IndexOf(line, at);
			Assert.True(at >= 0, line);
			at += line.Length;
		}
		return seen.Substring(at);
	}

	/// <summary>Job 4: the pause command in the chapter opens PauseMenu; Restart's prompt left with No, then
	/// taken, loads the chapter's auto-save; Load opens the save menu and loads its auto slot; Option opens
	/// and closes; Quit returns to the title.</summary>
	[Fact]
	public void PauseMenuRestartsLoadsOpensOptionsAndQuitsToTheTitle()
	{
		string seen = StartTests.RunWithoutSaves("3500", "pause-input.txt", "chapter0-player.txt", "c00autosave.txt");

		string after = InOrder(seen, "folder: activate Chapter/Chapter0", "save: slot 0", "gui open: PauseMenu",
			"Menu_Pause_RestartConfirm", "gui close: CutinMenu", "gui open: CutinMenu", "gui close: CutinMenu", "load: slot 0",
			"folder: activate Chapter/Chapter0", "gui open: PauseMenu", "gui open: SaveMenu", "load: slot 0", "gui close: SaveMenu",
			"folder: activate Chapter/Chapter0", "gui open: PauseMenu", "gui open: OptionMenu", "gui close: OptionMenu",
			"Menu_Pause_QuitConfirm", "gui close: PauseMenu", "folder: deactivate Chapter/Chapter0", "folder: activate MainMenu");
		Assert.Contains("gui open: TitleScreen", after);
	}

	/// <summary>Job 1: in the chapter a state machine ends the game; GameOverScreen takes the pad: Restart loads
	/// the chapter's auto-save, and at the next game over Quit (its prompt first left with No) returns to the title.</summary>
	[Fact]
	public void GameOverRetriesFromTheAutoSaveOrQuitsToTheTitle()
	{
		string seen = StartTests.RunWithoutSaves("3200", "gameover-input.txt", "chapter0-player.txt", "c00autosave.txt", "c00gameover.txt");

		string after = InOrder(seen, "folder: activate Chapter/Chapter0", "save: slot 0", "gui open: GameOverScreen",
			"gui close: GameOverScreen", "load: slot 0", "folder: activate Chapter/Chapter0",
			"gui open: GameOverScreen", "gui select: c_stage/SimpleList item 1", "Menu_Pause_QuitConfirm", "gui close: CutinMenu",
			"gui open: CutinMenu", "gui close: GameOverScreen", "folder: deactivate Chapter/Chapter0", "folder: activate MainMenu");
		Assert.Contains("gui open: TitleScreen", after);
		Assert.DoesNotContain("load: slot", after);
	}

	/// <summary>Job 1: a new game goes into Chapter0, whose state machine jumps to Chapter 4 (fsm/ChapterJump); its last
	/// flow's end clears the game, which (its rewards, the Hard difficulty's first, confirmed from the pad) saves the system data and returns to the title.</summary>
	[Fact]
	public void ANewGameJumpsToAChapterWhoseClearReturnsToTheTitle()
	{
		string seen = StartTests.RunWithoutSaves("2500", "clear-input.txt", "chapter0-player.txt", "c00jump.txt", "c04clear.txt");

		string after = InOrder(seen, "folder: activate Chapter/Chapter0", "folder: deactivate Chapter/Chapter0",
			"folder: activate Chapter/Chapter4", "Cutin_Result_06 (c_cutin/cutin2/m_text on CutinMenu)", "gui close: CutinMenu",
			"gui open: CutinMenu", "gui close: CutinMenu", "save: slot -1", "folder: deactivate Chapter/Chapter4", "folder: activate MainMenu");
		Assert.Contains("gui open: TitleScreen", after);
	}

	/// <summary>Job 10: the cut-ins of a first boot, each kind with its choices: the auto-save notice (no input) closes by
	/// itself, the create-save prompt (two choices) moved to No and taken, its notice (one button) closed; in Chapter0 the
	/// sub-menu opens on its map tab, R1 finds no recipe tab, L1 switches to the files tab and R1 back, Cancel closes it.</summary>
	[Fact]
	public void CutinsTakeTheirChoicesAndTheSubMenusTabsSwitchAndClose()
	{
		string seen = StartTests.RunWithoutSaves("2800", "menus-input.txt", "chapter0-player.txt");

		FlowTests.InOrder(seen, "Cutin_autosave (c_cutin/cutin3/m_text on CutinMenu)", "gui close: CutinMenu",
			"Saveload_W_02 (c_cutin/cutin0/m_text on CutinMenu)", "gui select: c_cutin/cutin0 item 1", "gui close: CutinMenu",
			"Saveload_S_16 (c_cutin/cutin1/m_text on CutinMenu)", "gui close: CutinMenu", "folder: activate Chapter/Chapter0");
		string tabs = FlowTests.InOrder(seen, "gui open: MultiSubMenu", "gui open: ui5000");
		Assert.DoesNotContain("[24", tabs.Substring(0, tabs.IndexOf("gui open: FileMenu")));
		FlowTests.InOrder(tabs, "SELECT (/main/type0/navi/tab1 on MultiSubMenu)", "gui open: FileMenu", "gui close: ui5000",
			"SELECT (/main/type0/navi/tab0 on MultiSubMenu)", "gui open: ui5000", "gui close: FileMenu", "gui close: MultiSubMenu");
	}

	/// <summary>Job 7: in Chapter0 a state machine fades to white and back, plays the chapter's movie (2 s) to its end and
	/// fades to black and back; then Restart loads the auto-save behind the loading screen (its GUI fades in and out) and
	/// the tips for Chapter0's main flow, whose page Right turns while the chapter's folder loads.</summary>
	[Fact]
	public void FadesAMovieToItsEndAndTheLoadingScreenWithItsTips()
	{
		string seen = StartTests.RunWithoutSaves("2700", "fades-input.txt", "chapter0-player.txt", "c00autosave.txt", "fades-movie.txt");

		string after = FlowTests.InOrder(seen, "folder: activate Chapter/Chapter0", "gui slide in: 1/1 on FadeWhite", "gui slide out: 1/1 on FadeWhite",
			"movie play: ChapterMovie");
		int play = seen.IndexOf("] movie play: ChapterMovie"), from = seen.LastIndexOf('[', play) + 1;
		Assert.Contains($"[{int.Parse(seen.Substring(from, play - from)) + 120}] movie end: ChapterMovie", seen);
		FlowTests.InOrder(after, "movie end: ChapterMovie", "gui slide in: 1/1 on FadeBlack", "gui slide out: 1/1 on FadeBlack",
			"load: slot 0", "gui Control: FADE_IN ( on NowLoadingMovie)", "gui open: TipsGUI",
			"gui Text: 7d1e0a10-0000-4000-8000-000000000101 (/main/c_tips/m_title on TipsGUI)",
			"gui Text: 7d1e0a10-0000-4000-8000-000000000201 (/main/c_tips/m_title on TipsGUI)",
			"gui Panel: DECIDE (/main/c_tips/page_arrow_right on TipsGUI)", "folder: activate Chapter/Chapter0",
			"gui Control: FADE_OUT ( on NowLoadingMovie)", "gui close: TipsGUI");
	}
}
