using System;
using Xunit;

/// <summary>
/// The trade-show demo, on the headset's platform: the start with tests/scenes/e3demo.txt, the demo's launch
/// scene, and the pad script tests/scenes/e3demo-input.txt. The demo's scene manager starts its boot folder, whose
/// logo control opens the demo's language menu; a confirm away from its confirm row is let go, the voice language
/// changes, and the confirm row applies it and closes the menu, upon which the scene manager moves on to the show
/// folder: its VR setup starts VR mode on the headset, its title flow waits for the tracking (the calibration notice;
/// the headset handed to the platform's second user meanwhile, the VR setup stops VR mode and starts it again),
/// opens the in-game title (go on), shows the title card, plays the main demo (paused by a tap of the left stick, its
/// timeline held until its pause menu is cancelled) and opens the end card; confirmed, the
/// scene manager restarts the show.
/// </summary>
public class E3DemoTests
{
	[Fact]
	public void DemoRunsItsLanguageTitleShowAndEndCardThenRestarts()
	{
		if (Isolated.Elsewhere())
			return;
		Environment.SetEnvironmentVariable("STANDIN_PLATFORM", "PlayStation 4");
		Environment.SetEnvironmentVariable("STANDIN_USERS", "Ann,Ben");
		string seen = StartTests.RunWithoutSaves("1200", "e3demo-input.txt", "e3demo.txt");

		FlowTests.InOrder(seen, "folder: activate e3boot", "gui open: E3FirstLanguageGUI",
			"gui Text: Kitchen_Language_06 (main/SimpleList/item1/list_text/m_value on E3FirstLanguageGUI)",
			"gui close: E3FirstLanguageGUI", "folder: deactivate e3boot", "folder: activate e3show", "headset: Started",
			"gui Text: Kitchen_Flow_08", "headset: handed to Ben (User1)", "headset: Stopped", "headset: Started",
			"gui Window: DISABLE (main on Waiting)", "gui open: E3InGameTitle",
			"gui close: E3InGameTitle", "sound trigger: SND_DF_BGM_E3_TITLE", "gui Window: DISABLE (main on Title)",
			"gui open: E3PauseMenu", "gui close: E3PauseMenu", "gui open: E3EndCard", "gui close: E3EndCard", "folder: deactivate e3show", "folder: activate e3show");
	}

	/// <summary>In the demo's VR mode a panel that follows the VR setup's camera root (tests/scenes/vrgui.txt) stands its
	/// depth in front of it, the segment's depth (1 m) and its authored Z (0.5 m) once each, and is scaled for that depth.</summary>
	[Fact]
	public void ACameraFollowingPanelStandsAtItsDepth()
	{
		if (Isolated.Elsewhere())
			return;
		Environment.SetEnvironmentVariable("STANDIN_PLATFORM", "PlayStation 4");
		Environment.SetEnvironmentVariable("STANDIN_USERS", "Ann,Ben");
		StartTests.RunHere("600", "e3demo-input.txt", "e3demo.txt");
		var made = StandIn.SceneData.Load(StartTests.Scene("vrgui.txt"));
		object root = new via.GameObjectRef();
		typeof(via.GameObjectRef).GetField("mID", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(root, StandIn.World.IdOf(made[0]));
		AppE3.E3VrSetup.CurrentInstance.CameraRoot = (via.GameObjectRef)root;
		StandIn.Loop.Run(2);

		Assert.True(app.VrGui.is3DVrMode());
		Assert.Equal(1.5f, via.vector.length(made[1].Transform.Position - made[0].Transform.Position), 3);
		Assert.Equal(0.12f, made[1].Transform.LocalScale.y, 3);
	}
}
