using System.Linq;
using StandIn;
using via;
using via.gui;
using Xunit;

/// <summary>
/// The game's GUI code on the stand-in's GUI. The game-over screen's stage panel plays its in animation
/// for the frames its asset gives, then the screen's own StateFinished handler lets the list take input and
/// the panel rests at DEFAULT, where the screen reads input. The documents (FileDataManager) are keyed by
/// their title messages' names, as via.gui.message answers them.
/// </summary>
public class GuiTests
{
	[Fact]
	public void GameOverPanelEndsItsInAnimationAndTheListTakesInput()
	{
		if (Isolated.Elsewhere())
			return;
		var go = SceneData.Load(StartTests.Scene("gameover.txt")).Single();
		Loop.Frame();
		var gui = go.getComponent<GUI>();
		var stage = (Panel)gui.getObject("c_stage");
		var list = (SimpleList)gui.getObject("c_stage/SimpleList");
		Assert.False(list.Interactive);

		gui.Enabled = true;
		stage.PlayState = "GAMEOVER_IN";
		Loop.Frame();
		Loop.Frame();
		Assert.False(list.Interactive);
		Loop.Frame();
		Assert.True(list.Interactive);
		Assert.Equal("DEFAULT", stage.PlayState);
	}

	[Fact]
	public void DocumentsAreKeyedByTheirTitleMessagesNames()
	{
		if (Isolated.Elsewhere())
			return;
		var settings = new app.FileSettings();
		settings.Settings.Add(new app.FileData { TitleMsgId = MsgID.File_Com_000 });
		settings.Settings.Add(new app.FileData { TitleMsgId = MsgID.Com_Yes });
		var files = new app.FileDataManager(settings);

		Assert.Equal(2, files.getMaxFileNum());
		Assert.Same(settings.Settings[1], files.findData(MsgID.Com_Yes));
		Assert.Same(settings.Settings[0], files.findData("File_Com_000"));
	}
}
