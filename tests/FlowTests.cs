using Xunit;

/// <summary>
/// The game flow, the pause menu, fades and movies as a player runs them: the start from a first boot into Chapter0 with the pad scripts and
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

	/// <summary>The pause command in the chapter opens PauseMenu; Restart's prompt left with No, then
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

	/// <summary>In the chapter a state machine ends the game; GameOverScreen takes the pad: Restart loads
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

	/// <summary>In Chapter0 a state machine fades to white and back, plays the chapter's movie (2 s) to its end and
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
