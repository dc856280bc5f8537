using System;
using System.IO;
using Xunit;

/// <summary>
/// Jobs 1 and 4 as a player runs them: the start from a first boot into Chapter0 with the pad scripts and
/// the chapter's scene files under tests/scenes (its player and main flow, its auto-save, a danger that ends
/// the game), each run a process of its own.
/// </summary>
public class FlowTests
{
	static string Scene(string name) => Path.Combine(AppContext.BaseDirectory, "scenes", name);

	static string Run(string frames, string input, params string[] scenes)
	{
		string saves = Directory.CreateTempSubdirectory("saves").FullName;
		var args = new string[scenes.Length + 3];
		args[0] = frames;
		args[1] = File.Exists(Scene(input)) ? Scene(input) : Path.Combine(AppContext.BaseDirectory, input);
		args[2] = Scene("chapter0-player.txt");
		for (int i = 0; i < scenes.Length; i++)
			args[i + 3] = Scene(scenes[i]);
		string seen = StartTests.Run(saves, args);
		Directory.Delete(saves, true);
		return seen;
	}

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
		string seen = Run("3500", "pause-input.txt", "c00autosave.txt");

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
		string seen = Run("3200", "gameover-input.txt", "c00autosave.txt", "c00gameover.txt");

		string after = InOrder(seen, "folder: activate Chapter/Chapter0", "save: slot 0", "gui open: GameOverScreen",
			"gui close: GameOverScreen", "load: slot 0", "folder: activate Chapter/Chapter0",
			"gui open: GameOverScreen", "gui select: c_stage/SimpleList item 1", "Menu_Pause_QuitConfirm", "gui close: CutinMenu",
			"gui open: CutinMenu", "gui close: GameOverScreen", "folder: deactivate Chapter/Chapter0", "folder: activate MainMenu");
		Assert.Contains("gui open: TitleScreen", after);
		Assert.DoesNotContain("load: slot", after);
	}

	/// <summary>Job 1: a new game goes into Chapter0, whose state machine jumps to Chapter 4 (fsm/ChapterJump); its last
	/// flow's end clears the game, which (its rewards confirmed from the pad) saves the system data and returns to the title.</summary>
	[Fact]
	public void ANewGameJumpsToAChapterWhoseClearReturnsToTheTitle()
	{
		string seen = Run("2500", "clear-input.txt", "c00jump.txt", "c04clear.txt");

		string after = InOrder(seen, "folder: activate Chapter/Chapter0", "folder: deactivate Chapter/Chapter0",
			"folder: activate Chapter/Chapter4", "save: slot -1", "folder: deactivate Chapter/Chapter4", "folder: activate MainMenu");
		Assert.Contains("gui open: TitleScreen", after);
	}
}
