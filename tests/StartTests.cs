using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using StandIn;
using Xunit;

/// <summary>
/// The start as the program runs it. With no save data: from the boot logo, through the first-boot menus,
/// into the first chapter of a new game. At the next boot, which finds the system save data a first boot
/// (start/newgame.txt) made: through the title screen (start/title.txt), its cursor sounding the table's id,
/// into the first chapter, which fades in. Nothing on those paths may throw.
/// </summary>
public class StartTests
{
	[Fact]
	public void NextBootGoesThroughTheTitleIntoANewGame()
	{
		string saves = Directory.CreateTempSubdirectory("saves").FullName;
		Assert.Contains("save: slot -1", Run(saves, "700", "newgame.txt"));
		string seen = Run(saves, "1100", "title.txt");
		Directory.Delete(saves, true);

		Assert.Contains("load: slot -1", seen);
		Assert.DoesNotContain("Saveload_W_02", seen);
		Assert.Contains("gui open: TitleScreen", seen);
		// the cursor sound the title menu hashes from its name, as wwise/TRIGGER_SYSTEM_ID_TITLE_MENU.cs lists it
		Assert.Contains("sound trigger: 1598527645", seen);
		Assert.Contains("gui open: DifficultySelectGUI", seen);
		Assert.Contains("folder: deactivate MainMenu", seen);
		// New Game faded the screen out; Chapter0's opening flow fades it in
		FlowTests.InOrder(seen, "gui slide in: 1/1 on FadeBlack", "folder: activate Chapter/Chapter0", "gui slide out: 1/1 on FadeBlack");
	}

	/// <summary>The options from the first settings (tests/scenes/firstboot-option.txt): OptionMenu opens and closes, the
	/// first boot goes on into Chapter0. No menu or component on the way is missing.</summary>
	[Fact]
	public void OptionsOpenFromTheFirstSettings()
	{
		string first = RunWithoutSaves("2300", "firstboot-option.txt");

		Assert.Contains("gui open: OptionMenu", first);
		Assert.Contains("gui close: OptionMenu", first);
		Assert.Contains("folder: activate Chapter/Chapter0", first);
		Assert.DoesNotContain("指定されたメニューが見つからない", first);
		Assert.DoesNotContain("指定されたコンポーネントが見つからない", first);
	}

	/// <summary>Chapter0's menus from the pad (tests/scenes/chapter0-menus.txt), its player placed by the scene file
	/// tests/scenes/chapter0-player.txt: pause opens and Cancel closes it, its Option opens the options, the
	/// inventory button opens InventoryMenu, the map button MultiSubMenu on its map tab and the tab buttons
	/// switch to the files tab and back, Cancel closing it. Chapter0's flow (start/boot.txt) has released the menus the chapter jump froze.
	/// A flow of the chapter (tests/scenes/dialogue.txt) speaks the player's line through DialogueSet, its subtitle shown.</summary>
	[Fact]
	public void ChapterMenusOpenFromThePad()
	{
		string seen = RunWithoutSaves("3400", "chapter0-menus.txt", "chapter0-player.txt", "dialogue.txt");

		Assert.Contains("gui Text: 4a7c2e91-3d5b-4f08-9c6e-1b2d3f4a5c61 (main0/c_subtitle/m_subtitle on MessageLabel)", seen);
		Assert.Contains("gui open: PauseMenu", seen);
		Assert.Contains("gui close: PauseMenu", seen);
		Assert.Contains("gui open: OptionMenu", seen);
		Assert.Contains("gui open: InventoryMenu", seen);
		Assert.Contains("gui close: InventoryMenu", seen);
		FlowTests.InOrder(seen, "gui open: MultiSubMenu", "gui open: ui5000", "SELECT (/main/type0/navi/tab1 on MultiSubMenu)", "gui open: FileMenu",
			"gui close: ui5000", "SELECT (/main/type0/navi/tab0 on MultiSubMenu)", "gui open: ui5000", "gui close: FileMenu", "gui close: MultiSubMenu");
	}

	/// <summary>A first boot (in this process) from the boot logo, whose player answers "No" to the prompt to
	/// create save data (tests/scenes/firstboot-nosave.txt): the auto-save notice (a cut-in without input) closes by itself,
	/// the prompt (two choices) is moved to No and taken, and its notice (one button) tells the game goes on without save
	/// data and writes nothing then; the first-run screens run in turn, their settings moved (Cancel on the screen area
	/// steps back to the brightness), and the difficulty one step down (Hard, which the platform's presence then tells) goes into Chapter0 with the changed settings saved,
	/// the boot's folder left. Nothing on the way throws, and no menu's VR tracking lacks its parameter.</summary>
	[Fact]
	public void AFirstBootGoesOnWithoutSaveDataThroughTheFirstRunScreens()
	{
		if (Isolated.Elsewhere())
			return;
		string seen = RunHere("2300", "firstboot-nosave.txt");

		Assert.Empty(Loop.Faults);
		Assert.DoesNotContain("VrGui.getTrackingParam", seen);
		Assert.False(via.SceneManager.MainScene.findFolder("BootFlow").Active);
		string unsaved = FlowTests.InOrder(seen, "gui slide in: 1/2 on LogoSlideJP", "Cutin_autosave (c_cutin/cutin3/m_text on CutinMenu)", "gui close: CutinMenu",
			"Saveload_W_02 (c_cutin/cutin0/m_text on CutinMenu)", "gui select: c_cutin/cutin0 item 1",
			"Saveload_S_16 (c_cutin/cutin1/m_text on CutinMenu)", "gui close: CutinMenu");
		Assert.DoesNotContain("save:", unsaved.Substring(0, unsaved.IndexOf("gui open: DifficultySelectGUI")));
		FlowTests.InOrder(unsaved, "gui open: FirstLanguageGUI", "gui open: AdjustBrightnessGUI", "gui open: ScreenAreaAdjustGUI",
			"gui open: AdjustBrightnessGUI", "gui open: ScreenAreaAdjustGUI", "gui open: FirstReNetMenu", "gui open: FirstSettingMenu", "gui open: DifficultySelectGUI", "gui select: main/SimpleList1 item 2",
			"save: slot -1", "folder: activate Chapter/Chapter0", "presence: user 0 \"RichPresence_B_000 RichPresence_C_002\"");
	}

	/// <summary>A run of the start in a process of its own (a run's scene is the stand-in's static state), its
	/// saves in the given folder: its trace, once it has exited 0 with nothing on stderr.</summary>
	internal static string Run(string saves, params string[] args)
	{
		var info = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
		{
			WorkingDirectory = AppContext.BaseDirectory, RedirectStandardOutput = true, RedirectStandardError = true,
		};
		info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "start.dll"));
		foreach (string arg in args)
			info.ArgumentList.Add(arg);
		info.Environment["STANDIN_SAVES"] = saves;
		info.Environment["STANDIN_SEED"] = "1";
		using var run = Process.Start(info);
		var errors = run.StandardError.ReadToEndAsync();
		string trace = run.StandardOutput.ReadToEnd();
		run.WaitForExit();
		Assert.Equal("", errors.Result);
		Assert.Equal(0, run.ExitCode);
		return trace;
	}

	/// <summary>A run of the start (Run) with save data of its own, none at first: its trace.</summary>
	internal static string RunWithoutSaves(string frames, string input, params string[] scenes)
	{
		string saves = Directory.CreateTempSubdirectory("saves").FullName;
		string seen = Run(saves, Arguments(frames, input, scenes));
		Directory.Delete(saves, true);
		return seen;
	}

	/// <summary>A run of the start in this process (a test's own: Isolated), the trace it writes kept: that trace.</summary>
	internal static string RunHere(string frames, string input, params string[] scenes)
	{
		var trace = new StringWriter();
		var stdout = Console.Out;
		Console.SetOut(trace);
		try
		{
			start.Program.Main(Arguments(frames, input, scenes));
		}
		finally
		{
			Console.SetOut(stdout);
		}
		return trace.ToString();
	}

	/// <summary>The start's arguments: the frames, the input and the scene files, named under tests/scenes (an input not
	/// there under the output folder: start/newgame.txt).</summary>
	static string[] Arguments(string frames, string input, string[] scenes)
	{
		string pad = File.Exists(Scene(input)) ? Scene(input) : Path.Combine(AppContext.BaseDirectory, input);
		return new[] { frames, pad }.Concat(scenes.Select(Scene)).ToArray();
	}

	/// <summary>What the start does before its scene files, in this process (a test's own: Isolated): the game's entry
	/// point and the boot scene (start/boot.txt).</summary>
	internal static void Boot()
	{
		app.Startup.Main(new string[0]);
		SceneData.Load(Path.Combine(AppContext.BaseDirectory, "boot.txt"));
	}

	/// <summary>A scene file's path (tests/scenes, copied to the output folder).</summary>
	internal static string Scene(string name) => Path.Combine(AppContext.BaseDirectory, "scenes", name);
}
