using System;
using System.IO;
using Xunit;

/// <summary>
/// The title as a player uses it at boots that find save data (each a run of the start in a process of its own,
/// the pad scripts under tests/scenes): after a first boot whose Chapter0 auto-saved, Continue (its prompt first left
/// with No) loads that save into the chapter; Special Feature opens its list and Cancel returns to the menu, which
/// takes the pad again once its camera motion has ended; on a platform that
/// offers it (a PC), Quit ends the program. New Game, Load Game and Extra Game have their tests in StartTests,
/// SaveAndFolderTests and ModeTests.
/// </summary>
public class TitleTests
{
	[Fact]
	public void TitleContinuesTheLastSaveOpensSpecialFeatureAndQuitsOnAPC()
	{
		string saves = Directory.CreateTempSubdirectory("saves").FullName;
		StartTests.Run(saves, "2100", Path.Combine(AppContext.BaseDirectory, "newgame.txt"), StartTests.Scene("chapter0-player.txt"), StartTests.Scene("c00autosave.txt"));
		string resumed = StartTests.Run(saves, "1100", StartTests.Scene("title-continue.txt"), StartTests.Scene("chapter0-player.txt"));
		string special = StartTests.Run(saves, "1100", StartTests.Scene("title-menus.txt"));
		string quit;
		Environment.SetEnvironmentVariable("STANDIN_PLATFORM", "Windows 10");
		try
		{
			quit = StartTests.Run(saves, "1500", StartTests.Scene("title-quit.txt"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("STANDIN_PLATFORM", null);
		}
		Directory.Delete(saves, true);

		FlowTests.InOrder(resumed, "gui open: TitleSubMenu", "gui open: CutinMenu", "gui close: CutinMenu", "gui open: CutinMenu",
			"gui close: CutinMenu", "load: slot 0", "folder: deactivate MainMenu", "folder: activate Chapter/Chapter0");
		Assert.Single(resumed.Split('\n'), l => l.EndsWith("load: slot 0"));
		string back = FlowTests.InOrder(special, "gui select: c_menu/scrollList item 4 on TitleSubMenu", "gui open: GUI_option",
			"Menu_Title_SpecialFeature (c_option/m_title on GUI_option)");
		Assert.Contains("Menu_Title_SpecialFeature_Desc", back);
		Assert.Contains("gui select: c_menu/scrollList item 3 on TitleSubMenu", back);
		Assert.DoesNotContain("Menu_Title_Quit", special);
		FlowTests.InOrder(quit, "Menu_Title_Quit (c_menu/scrollList/item6/m_name on TitleSubMenu)", "gui select: c_menu/scrollList item 6", "exit: 0");
	}

	/// <summary>The options from the title at two boots: a setting of each category changed (Controls 03 to 06,
	/// Display On to Off, Audio 10 to 00, the caption language Japanese to English; the voice row, which the title
	/// cannot change, left as it is) is applied and saved with the system data, and the next boot shows them; Default
	/// (its prompt first left with No) restores them all, which is saved again.</summary>
	[Fact]
	public void OptionsChangeApplyAreSavedAndTheirDefaultsRestore()
	{
		string saves = Directory.CreateTempSubdirectory("saves").FullName;
		StartTests.Run(saves, "700", Path.Combine(AppContext.BaseDirectory, "newgame.txt"));
		string changed = StartTests.Run(saves, "1800", StartTests.Scene("title-option.txt"));
		string restored = StartTests.Run(saves, "1800", StartTests.Scene("title-default.txt"));
		Directory.Delete(saves, true);

		static string V(string value, int row) => $"{value} (c_option/ScrollList/item{row}/list_text/m_value on GUI_option)";
		FlowTests.InOrder(changed, V("Option_Com_03", 3), "gui select: c_option/ScrollList item 3", V("Option_Com_06", 3), V("Option_Com_Off", 0),
			V("Option_Com_Num_00", 0), "Cannot_Choice_Desc_01", V("Kitchen_Language_06", 1), "save: slot -1");
		FlowTests.InOrder(restored, "load: slot -1", V("Option_Com_06", 3), V("Option_Com_Off", 0), V("Option_Com_Num_00", 0), V("Kitchen_Language_06", 1),
			"Option_Title_Default_Confirm", "gui close: CutinMenu", "gui open: CutinMenu", "gui close: CutinMenu",
			V("Kitchen_Language_05", 1), V("Option_Com_Num_10", 0), V("Option_Com_On", 0), "gui select: c_option/item_scroll item 0", V("Option_Com_03", 3), "save: slot -1");
	}
}
