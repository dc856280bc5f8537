using System.IO;
using Xunit;

/// <summary>
/// Job 44, the trade-show demo: the start with tests/scenes/e3demo.txt, the demo's launch scene, and the pad script
/// tests/scenes/e3demo-input.txt. The demo's scene manager starts its boot folder, whose logo control opens the demo's
/// language menu; a confirm away from its confirm row is let go, the voice language changes, and the confirm row
/// applies it and closes the menu, upon which the scene manager moves from the boot folder to the show folder.
/// </summary>
public class E3DemoTests
{
	[Fact]
	public void DemoBootsThroughItsLanguageMenuToItsShowFolder()
	{
		string saves = Directory.CreateTempSubdirectory("saves").FullName;
		string seen = StartTests.Run(saves, "360", "scenes/e3demo-input.txt", "scenes/e3demo.txt");
		Directory.Delete(saves, true);

		int at = 0;
		foreach (string line in new[] { "folder: activate e3boot", "gui open: E3FirstLanguageGUI",
			"gui Text: Kitchen_Language_06 (main/SimpleList/item1/list_text/m_value on E3FirstLanguageGUI)",
			"gui close: E3FirstLanguageGUI", "folder: deactivate e3boot", "folder: activate e3show" })
		{
			at = seen.IndexOf(line, at);
			Assert.True(at >= 0, line);
		}
	}
}
