using System;
using System.IO;
using System.Linq;
using app;
using StandIn;
using Xunit;

/// <summary>
/// The extra modes and platform features as their users run them, through the game's own code:
/// a scene file of tests/scenes/ after the boot scene, or the start with a pad script.
/// </summary>
public class ModeTests
{
	/// <summary>The card game's state machine (tests/scenes/cardgame.txt) deals, lets the banker bet,
	/// draws for the player until bust or an empty stock (a draw it then refuses), lets the banker call and
	/// draw, opens the cards and judges; each card lies on the place of its hand. Seed 5 deals the banker 1 and 5 and
	/// leaves 6 and 4 in the stock: one of the two keeps the banker under 11, none the player's guess (3 and the unseen 6),
	/// so the banker's first bet, by the ratios, raises.</summary>
	[Fact]
	public void CardGameDealsBetsDrawsAndChecksBusts()
	{
		if (Isolated.Elsewhere())
			return;
		Environment.SetEnvironmentVariable("STANDIN_SEED", "5");
		StartTests.Boot();
		SceneData.Load(StartTests.Scene("cardgame.txt"));
		for (int i = 0; i < 40; i++)
			Loop.Frame();

		var scene = via.SceneManager.MainScene;
		var fsm = scene.findGameObject("CardTable").getComponent<via.fsm.Fsm>();
		var master = SingletonBehavior<CardGameMaster>.Instance;
		string end = fsm.getCurrentState();
		Assert.True(master.isBankerBetPhase1Raise);
		Assert.Contains(end, new[] { "PlayerWins", "BankerWins", "Fold" });
		if (end != "Fold")
			Assert.Equal(master.isPlayerWin(), end == "PlayerWins");
		var places = Enumerable.Range(1, 6).Select(n => scene.findGameObject("Card" + n).Transform.Position).ToList();
		Assert.Equal(6, places.Distinct().Count());
		Assert.Contains(places, p => p.z == -1f);
		Assert.Contains(places, p => p.z == 1f);
	}

	/// <summary>The region the stand-in's setting gives (a packaged build's /App/Region:NAME) picks the boot
	/// logos: an extra region (German, played as Europe) the other regions' slides, a name the game does not know
	/// is passed over and the build stays Japan's. The system's language (German) is the first boot's caption language;
	/// the SKU's leg-cut switch on, the player makes its severed leg (tests/scenes/legcut.txt), off, it makes none, and it throws nothing.</summary>
	[Fact]
	public void RegionSettingPicksTheBootLogos()
	{
		if (Isolated.Elsewhere())
			return;
		Environment.SetEnvironmentVariable("STANDIN_REGION", "German");
		Environment.SetEnvironmentVariable("STANDIN_LANGUAGE", "German");
		string german = StartTests.RunWithoutSaves("700", "newgame.txt");
		Environment.SetEnvironmentVariable("STANDIN_LANGUAGE", null);
		Environment.SetEnvironmentVariable("STANDIN_REGION", "Mars");
		string unknown = StartTests.Run(Directory.CreateTempSubdirectory("saves").FullName, "200");

		Assert.Contains("gui slide in: 1/1 on LogoSlide", german);
		Assert.DoesNotContain("LogoSlideJP", german);
		Assert.Contains("gui slide in: 1/2 on LogoSlideJP", unknown);
		Assert.Contains("Kitchen_Language_09 (main/SimpleList/item1/list_text/m_value on FirstLanguageGUI)", german);
		Assert.DoesNotContain("Kitchen_Language_09", unknown);
		int faults = Loop.Faults.Count;
		foreach (string cut in new[] { "4268729738=false", "4268729738=true" })
		{
			Environment.SetEnvironmentVariable("STANDIN_SKU", cut);
			SceneData.Load(StartTests.Scene("legcut.txt"));
			Loop.Frame();
			Assert.Equal(cut.EndsWith("true"), via.SceneManager.MainScene.findGameObject("LegCut") != null);
		}
		Assert.Empty(Loop.Faults.Skip(faults));
	}

	/// <summary>On a PC, the title's Special Feature (tests/scenes/store-input.txt): the store prompt left with
	/// No opens nothing, with Yes the platform store opens on the game's page and answers unpaid; the online
	/// service's row turned on shows On and its notice. Extra Game's DLC row, the DLC not owned, opens nothing.</summary>
	[Fact]
	public void SpecialFeatureOpensTheStoreWhichAnswersUnpaidAndTurnsTheOnlineServiceOn()
	{
		if (Isolated.Elsewhere())
			return;
		Environment.SetEnvironmentVariable("STANDIN_PLATFORM", "Windows 10");
		string saves = Directory.CreateTempSubdirectory("saves").FullName;
		StartTests.Run(saves, "700", "newgame.txt");
		string seen = StartTests.Run(saves, "1800", "scenes/store-input.txt");

		Assert.Contains("gui Text: Cutin_Store_PC", seen);
		Assert.Single(seen.Split('\n'), l => l.Contains("store: overlay for app 258620 closed unpaid"));
		Assert.Contains("Menu_Renet_Pop_Yes", seen);
		Assert.Contains("Option_Com_On (c_option/c_selection/renet/SimpleList_RE/SelectItem_RE1/renet/m_value on GUI_option)", seen);
		string dlc = FlowTests.InOrder(seen, "Menu_Title_ExtraGame (c_option/m_title on GUI_option)", "gui select: c_option/item_scroll item 2", "Menu_BONUS_Dlc_Desc");
		Assert.DoesNotContain("gui open", dlc);
		Assert.DoesNotContain("folder:", dlc);
	}

	/// <summary>The title's Extra Game (its list), Birthday (tests/scenes/birthday-input.txt), with the mode's scene
	/// tests/scenes/birthday.txt, no menu or component on the way missing: its title (a second Decide during its fade is let go), the stage select; stage 1
	/// starts when the player stands on its start line (the timer runs, the music takes its StartGame state: the id
	/// of bgm_StartGame), the gourmet eats two dishes, the satiety gauge filling to 10 and to its goal (game clear, results); back to the
	/// select, stage 2 has no time: time-up, results.</summary>
	[Fact]
	public void BirthdayStagesStartAtTheLineAndEndInClearOrTimeUp()
	{
		string saves = Directory.CreateTempSubdirectory("saves").FullName;
		StartTests.Run(saves, "700", "newgame.txt");
		string seen = StartTests.Run(saves, "3700", "scenes/birthday-input.txt", "scenes/birthday.txt");
		Directory.Delete(saves, true);

		FlowTests.InOrder(seen, "gui open: GUI_option", "Menu_BONUS_Extra (c_option/item_scroll/item0/m_item on GUI_option)", "folder: activate BirthdayMaster\n", "gui open: BirthdayTitle", "gui open: BirthdaySelect",
			"folder: activate BirthdayMaster/Stage/Stage1\n", "gui open: BirthdayGameStart", "sound trigger: 2404956346", "gui Text: 00:59 (/main/time/m_time",
			"gui Panel frame: 10 (/main on SatietylevelGage)", "gui open: BirthdayGameEnd", "gui Panel frame: 100 (/main on SatietylevelGage)", "gui open: BirthdayResult", "gui open: BirthdayTitle", "folder: activate BirthdayMaster/Stage/Stage2\n",
			"gui open: BirthdayTimeup", "gui open: BirthdayResult");
		Assert.Equal(2, seen.Split("gui open: BirthdaySelect").Length - 1);
		Assert.DoesNotContain("指定されたメニューが見つからない", seen);
		Assert.DoesNotContain("指定されたコンポーネントが見つからない", seen);
	}

	/// <summary>Birthday's retry (tests/scenes/birthday-retry-input.txt): Decide on stage 1's results starts the stage again
	/// (the mode's scene activater, tests/scenes/birthday.txt, ends its load and sets the stage up: its timer runs from its
	/// minute), and so does the pause menu's Retry in it, its folders unloaded and loaded again, its in-game gauges opened once.</summary>
	[Fact]
	public void BirthdaysRetryStartsTheStageAgain()
	{
		string saves = Directory.CreateTempSubdirectory("saves").FullName;
		StartTests.Run(saves, "700", "newgame.txt");
		string seen = StartTests.Run(saves, "2800", "scenes/birthday-retry-input.txt", "scenes/birthday.txt");
		Directory.Delete(saves, true);

		string again = FlowTests.InOrder(seen, "gui open: BirthdayResult", "gui close: BirthdayResult", "folder: activate BirthdayMaster/Stage/Stage1/Stage1_Common",
			"gui open: BirthdayGameStart", "gui open: PauseMenu", "gui close: PauseMenu", "folder: deactivate BirthdayMaster/Stage/Stage1/Stage1_Common");
		FlowTests.InOrder(again, "folder: activate BirthdayMaster/Stage/Stage1/Stage1_Common", "gui open: BirthdayGameStart", "gui Text: 00:59 (/main/time/m_time");
		Assert.Single(again.Split('\n'), l => l.EndsWith("gui open: SatietylevelGage"));
		Assert.DoesNotContain("BirthdayTimeup", seen);
	}

	/// <summary>Birthday's pause menu Retry (tests/scenes/birthday-retry-input.txt) taken while the mode has no transition
	/// service (its component gone from the mode's master): nothing restarts, but the menu closes and nothing throws.</summary>
	[Fact]
	public void BirthdaysPauseRetryWithoutATransitionServiceClosesTheMenu()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.Run(Environment.GetEnvironmentVariable("STANDIN_SAVES"), "700", "newgame.txt");
		StartTests.RunHere("2600", "birthday-retry-input.txt", "birthday.txt");
		var master = SingletonBehavior<BirthdayGameMaster>.Instance;
		typeof(BirthdayGameMaster).GetField("Transition", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(master, null);
		Loop.Run(100);

		Assert.Empty(Loop.Faults);
		Assert.True(via.SceneManager.MainScene.findGameObject("PauseMenu").getComponent<PauseMenu>().IsClosed);
	}
}
