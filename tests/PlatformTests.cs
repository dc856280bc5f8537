using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using app;
using StandIn;
using Xunit;

/// <summary>
/// VR mode, platform services, debug tools, tests and prototypes as their users run them, through the game's own code: the start with a pad script
/// on the platform the stand-in's setting names, or a scene file of tests/scenes/ after the boot scene.
/// </summary>
public class PlatformTests
{
	/// <summary>On a PlayStation 4, the title's Option → Display → VR Mode, No (the prompt closes, the list takes
	/// input again, nothing starts), VR Mode again, Yes (tests/scenes/vr-input.txt): the headset's start flow fades out,
	/// starts VR mode, shows its notice and returns to the title, whose menu is then the VR one; VR Mode again, Yes: the stop flow returns to the plain title and its menu.</summary>
	[Fact]
	public void VrModeStartsFromTheOptionsAndStopsAgain()
	{
		if (Isolated.Elsewhere())
			return;
		Environment.SetEnvironmentVariable("STANDIN_PLATFORM", "PlayStation 4");
		string saves = Directory.CreateTempSubdirectory("saves").FullName;
		StartTests.Run(saves, "700", "newgame.txt");
		string seen = StartTests.Run(saves, "3000", StartTests.Scene("vr-input.txt"));

		string after = FlowTests.InOrder(seen, "gui Text: VR_Mode_Desc", "Option_VR_Confirm0", "gui close: CutinMenu",
			"gui Panel: M_SELECTION_ACTIVE (c_option on GUI_option)", "gui open: CutinMenu", "headset: Started", "Option_VR_Com2",
			"gui Panel: VR (main0/c_subtitle on MessageLabel)", "gui open: TitleScreen", "gui open: VrTitleSubMenu",
			"Option_VR_Confirm2", "headset: Stopped", "gui Panel: DEFAULT (main0/c_subtitle on MessageLabel)", "gui open: TitleScreen",
			"gui open: TitleSubMenu");
		Assert.DoesNotContain("VrTitleSubMenu", after);
		Assert.Single(seen.Split('\n'), l => l.Contains("headset: Started"));
	}

	/// <summary>On a PlayStation 4, a first boot with the online service taken into Chapter0, there
	/// pause, Option, Display, VR Mode, Yes (tests/scenes/vr-chapter-input.txt): VR mode starts and the game returns to
	/// the title; leaving the chapter sends its result to the online service, which no server answers: the context's
	/// start fails, it is released and the game's network phase waits again, nothing throws.</summary>
	[Fact]
	public void VrModeInAChapterReturnsToTheTitleAndTheResultSendFindsNoServer()
	{
		if (Isolated.Elsewhere())
			return;
		Environment.SetEnvironmentVariable("STANDIN_PLATFORM", "PlayStation 4");
		string seen = StartTests.Run(Directory.CreateTempSubdirectory("saves").FullName, "3000", StartTests.Scene("vr-chapter-input.txt"));

		FlowTests.InOrder(seen, "Menu_Renet_Pop_Yes", "folder: activate Chapter/Chapter0", "gui open: PauseMenu", "gui open: OptionMenu",
			"VR_Mode_Desc", "Option_VR_Confirm1", "headset: Started", "Option_VR_Com2", "folder: deactivate Chapter/Chapter0",
			"network: ContextOrbisPsn: no server reachable", "gui open: TitleScreen", "network: ContextOrbisPsn released");
	}

	/// <summary>On an Xbox One with the accounts Ann and Ben (tests/scenes/usersw-input.txt), the account
	/// picker of the boot takes Ann and the game boots again with her; on the title's menu the profile change shows the
	/// picker, left with Cancel (no sign-in, no boot: the menu stays Ann's); again, Ben is taken, signs in, and the game
	/// boots again, finding none of Ann's save data under his.</summary>
	[Fact]
	public void SignInAndUserSwitchRunOnThePlatformsAccountPicker()
	{
		if (Isolated.Elsewhere())
			return;
		string saves = Directory.CreateTempSubdirectory("saves").FullName;
		StartTests.Run(saves, "700", "newgame.txt");
		Environment.SetEnvironmentVariable("STANDIN_PLATFORM", "Xbox One");
		Environment.SetEnvironmentVariable("STANDIN_USERS", "Ann,Ben");
		string seen = StartTests.Run(saves, "1400", StartTests.Scene("usersw-input.txt"));

		FlowTests.InOrder(seen, "account picker: open (Ann, Ben)", "account picker: Succeeded Ann (User0)", "folder: activate BootFlow",
			"gui open: TitleScreen", "gui open: TitleSubMenu", "account picker: open (Ann, Ben)", "account picker: Cancelled Ann (User0)",
			"account picker: open (Ann, Ben)", "account picker: Succeeded Ben (User1)",
			"user: sign in Ben (User1)", "folder: deactivate MainMenu", "folder: activate BootFlow",
			"gui Text: Saveload_S_05");
		Assert.Single(seen.Split('\n'), l => l.Contains("user: sign in"));
		string left = FlowTests.InOrder(seen, "account picker: Cancelled");
		left = left.Remove(left.IndexOf("account picker: open"));
		Assert.DoesNotContain("folder:", left);
		Assert.DoesNotContain("gui open", left);
	}

	/// <summary>A new game on Normal (start/newgame.txt) into Chapter0, whose flow jumps to Chapter 1 (tests/scenes/mapitem.txt):
	/// the platform's presence takes one status for Chapter0 and Normal (its messages for each language) and one for Chapter1.</summary>
	[Fact]
	public void RichPresenceTellsTheChapterAndDifficulty()
	{
		string seen = StartTests.RunWithoutSaves("2200", "newgame.txt", "mapitem.txt");

		Assert.Equal(3, seen.Split("presence:").Length);
		FlowTests.InOrder(seen, "folder: activate Chapter/Chapter0", "presence: user 0 \"RichPresence_B_000 RichPresence_C_001\" ja,en,",
			"folder: activate Chapter/Chapter1", "presence: user 0 \"RichPresence_B_001 RichPresence_C_001\"");
	}

	/// <summary>A debug scene (tests/scenes/debugscene.txt) activates the folders it names, passing over a blank
	/// entry and a path not found, and starts the flows there (c00_Main's first node sets its progress number); its
	/// chapter-jump menu, opened as the engine's debug menu opens it (by the table's index of c00_Main), moves with the
	/// pad and runs the jump chosen, the title's, and no other.</summary>
	[Fact]
	public void DebugSceneStartsItsFlowsAndItsChapterJumpMenuRunsAJump()
	{
		if (Isolated.Elsewhere())
			return;
		StartTests.Boot();
		SceneData.Load(StartTests.Scene("debugscene.txt"));
		for (int i = 0; i < 5; i++)
			Loop.Frame();
		var scene = via.SceneManager.MainScene;
		Assert.True(scene.findFolder("Chapter/Chapter0").Active);
		Assert.Equal(0, SingletonBehavior<GameFlowFsmManager>.Instance.getProgressiveNo("c00_Main").S32);

		ScenarioJumpObjectManager.requestOpenMenuChapter(Array.IndexOf(ScenarioJumpObjectManager.ChapterJumpTable, "c00_Main"));
		uint f = Clock.Frame;
		Input.Use(new[] { $"{f} R3", $"{f + 2}", $"{f + 4} A", $"{f + 6}" });
		for (int i = 0; i < 120; i++)
			Loop.Frame();

		Assert.Equal(GameManager.ChapterNo.Title, GameManager.Instance.CurrentChapter);
		Assert.Equal("Jump", scene.findGameObject("JumpToTitle").getComponent<via.fsm.Fsm>().getCurrentState());
		Assert.False(scene.findGameObject("JumpToChapter1").UpdateSelf);
	}

	/// <summary>Test and prototype behaviours placed by scene files (tests/scenes/prototypes.txt, and
	/// prototypes-em.txt for those that act on an enemy, after foes.txt and em8000.txt) run, with the pad (buttons and
	/// sticks from frame 5) and their inspector actions (as the editor's action button calls them), and each shows its
	/// result; nothing throws. (The pad: tests/scenes/prototypes-input.txt.)</summary>
	[Fact]
	public void TestsAndPrototypesRunInTheirScene()
	{
		if (Isolated.Elsewhere())
			return;
		var trace = new StringWriter();
		var stdout = Console.Out;
		Console.SetOut(trace);
		Foe.Place("em8000.txt");
		SceneData.Load(StartTests.Scene("prototypes.txt"));
		SceneData.Load(StartTests.Scene("prototypes-em.txt"));
		var scene = via.SceneManager.MainScene;
		Input.Use(File.ReadAllLines(StartTests.Scene("prototypes-input.txt")));
		Loop.Frame();
		var heard = ((List<via.wwise.PostedEventInfo>)Field(scene, "SoundAITest", "PostedEventInfoList")).ToList();
		for (int i = 1; i < 10; i++)
			Loop.Frame();
		float flown = scene.findGameObject("SampleShell").Transform.Position.z;
		foreach (var (name, action) in new[] { ("LanguageTest", "setLanguage"), ("SceneLoaderTest", "Load"), ("LightControlTest", "action"),
			("ScissorsEngineTest", "setEngineHealthMax"), ("ScissorsEngineTest", "repairEngine"), ("ScissorsEngineTest", "addEngineDamage"),
			("RigitBodyTest", "actionBreak"), ("Em8000DebugTest", "setDebugMode"), ("RagdollTest", "equip"), ("FBIKAttackTest", "setMotion"),
			("BreakPlatformTest", "setBreak"), ("ExistPathTest", "queryExistPathWithNavigationFilter"), ("ExistPathMergeTest", "existPath"),
			("HearingOptionTest", "setIsUseOnlyDistanceHigher"), ("CorpsebagTest", "requestAction"), ("CorpsebagTest", "requestMotion"),
			("CorpsebagTest", "requestWind"), ("Corpsebag", "debugRequestBreak") })
			Act(scene.findGameObject(name), action);
		for (int i = 0; i < 610; i++)
			Loop.Frame();
		Console.SetOut(stdout);
		string seen = trace.ToString();

		Assert.Contains("[0] sound trigger: SND_DF_TEST_SOFT_CALL_LP", seen);
		Assert.InRange(flown, 0.5f, 1.5f);
		Assert.Null(scene.findGameObject("SampleShell"));
		Assert.All(scene.findGameObject("ParameterList").Components.Where(c => Field(c, "Array") != null), c => Assert.Equal(100f, (float)Field(c, "FloatProperty") + (float)Field(((System.Collections.IList)Field(c, "Array"))[0], "ArrayFloatProperty"), 3));
		Assert.Equal("Two", Field(scene, "StateList", "EnumProperty").ToString());
		Assert.Equal("Two", Field(scene, "SwitchList", "EnumProperty").ToString());
		Assert.True(scene.findGameObject("ClipTest").getComponent<via.timeline.Timeline>().Loop);
		Assert.Equal(via.Language.English, via.wwise.WwiseDriver.Language);
		Assert.Contains("[5] pad motor: LowFrequencyMotor 0.5", seen);
		Assert.True(scene.findFolder("ProtoLoaded").Active);
		Assert.Equal(LightConditionManager.KindEnum.Midnight, SingletonBehavior<LightConditionManager>.Instance.Kind);
		Assert.True(((System.Collections.IDictionary)Field(scene, "FolderCtrlTest", "_Params")).Contains("Loaded"));
		Assert.InRange((float)Field(scene, "CameraSample", "_addAngleY"), 300f, 359f);
		Assert.Equal(0.7071f, scene.findGameObject("EffectReference").Transform.LocalRotation.y, 3);
		Assert.NotEqual(2f, scene.findGameObject("MovementTest").Transform.Position.y);
		Assert.Contains("Not Valid!", seen);
		Assert.Equal(5u, ((app.wwise.WwiseOptionMenu)Field(scene, "OptionMenuTest", "Wom")).VolumeMusicValue);
		Assert.False(scene.findGameObject("OldCar").getComponent<via.physics.Colliders>().Enabled);
		Assert.True(scene.findGameObject("Movable").Transform.Position.z > 0.2f);
		Assert.Contains("[5] gui Panel: FADE_IN (Panel0 on UISample)", seen);
		Assert.Contains("[0] gui Text: 3 (ScrollGrid0/item3/Text0 on ScrollSample)", seen);
		Assert.Equal(140f, scene.findGameObject("Lamp1").getComponent<via.render.PointLight>().Intensity);
		Assert.False(scene.findGameObject("Vanishing").DrawSelf);
		Assert.Equal(1.5f, scene.findGameObject("Grown").Transform.LocalScale.x);
		Assert.Null(scene.findGameObject("StampBullet"));
		Assert.Contains("[5] gui Panel: HOLD (main/item0 on Backpack)", seen);
		FlowTests.InOrder(seen, "[0] gui common state: Disable (view on GuiTest)", "[5] gui common state: MouseOver (view on GuiTest)");
		Assert.Single((System.Collections.IList)Field(scene.findGameObject("EffectSphereTest").getComponent<EffectSphereCollider>(), "Requesters"));
		Assert.Equal(1f, (float)Field(Field(scene, "UpperBody", "CurrentParam"), "HandInertiaRate"));
		Assert.True(Flag(scene, "MotionTest", "bJog"));
		Assert.True(Flag(scene, "MotSeqTest", "tAttack"));
		Assert.True(Flag(scene, "FsmTest", "OnDamage"));
		Assert.True(Flag(scene, "FsmTest", "tWait"));
		Assert.Equal(100f, (float)Field(scene, "Scissors", "MyEngineHealth"));
		Assert.True(scene.findGameObject("LostPart").Transform.Parent == null && scene.findGameObject("LostPart").Transform.Position.y < 0);
		Assert.Equal(app.Em8000.Action.Em8000ActionStatus.DebugModeType.Climb,
			scene.findGameObject("Em8000").getComponent<app.Em3000.Em3000ActionController>().Em8000ActionStatus.DebugMode);
		Assert.All((via.vec3?[])Field(scene, "NullHistoryTest", "History"), p => Assert.True(p.HasValue));
		var em = scene.findGameObject("Em8000");
		Assert.Same(app.Collision.CollisionSystem.Filter.TerrainCheckBoss, em.getComponent<via.physics.CharacterController>().FilterInfo);
		var scissors = em.getComponent<EquipManager>().equipWeaponRight;
		Assert.True(scissors.weaponID == WeaponID.Scissors && scissors.GameObject.Transform.Parent == em.Transform);
		Assert.Equal(via.motion.WrapMode.Repeat, scissors.GameObject.getComponent<via.motion.Motion>().getLayer(0).WrapMode);
		Assert.InRange(scene.findGameObject("NavigationAITest").Transform.Position.z, 3f, 4f);
		Assert.False(scene.findGameObject("BrokenFloor").getComponent<via.physics.Colliders>().Enabled);
		Assert.False(scene.findGameObject("PlayerCamera").getComponent<via.render.Fog>().Enabled);
		Assert.True(scene.findGameObject("EffectorBreak").getComponent<via.navigation.AIMapEffector>().Enabled);
		Assert.False(scene.findGameObject("EffectorUnBreak").getComponent<via.navigation.AIMapEffector>().Enabled);
		Assert.Contains(heard, e => e.EventId == via.str.makeHash("SND_DF_TEST_SOFT_CALL_LP") && e.GameObject.Name == "SoundTest");
		Assert.Empty((List<via.wwise.PostedEventInfo>)Field(scene, "SoundAITest", "PostedEventInfoList"));
		foreach (var (name, surface) in new[] { ("ExistPathTest", em), ("ExistPathMergeTest", scene.findGameObject("ExistPathMergeTest")) })
			Assert.Equal((uint)surface.getComponent<via.navigation.NavigationSurface>().FilterGroups.IndexOf((via.navigation.FilterSet)Field(scene, name, "MyFilterSet")),
				((via.navigation.PathQueryInfo)Field(scene, name, "MyPathQueryInfo")).FilterGroup);
		Assert.Equal(new[] { false, false, false, false, true, true }, (bool[])Field(scene, "HearingOptionTest", "IsUseOnlyDistanceByLevel"));
		Assert.Contains("debug text: 0:Target(SoundTest), GameObject(SoundTest), EventId(hash:SND_DF_TEST_SOFT_CALL_LP)", seen);
		Assert.Contains("Channels(2) (at 50,200)", seen);
		Assert.Contains("debug text: Em8000 Layer0 Bank:1 Motion:1", seen);
		var bag = scene.findGameObject("Corpsebag");
		Assert.True(bag.getComponent<app.Em3000.Em8000Corpsebag>().IsBreak);
		Assert.Same(scene.findGameObject("MoldedSpawnInfo").getComponent<EnemySpawnInfo>(), Field(bag.getComponent<app.Em3000.Em8000Corpsebag>(), "MySpawnInfo"));
		Assert.Equal(36u, bag.getComponent<via.motion.Motion>().getLayer(0).MotionID);
		Assert.Empty(Loop.Faults);
	}

	/// <summary>Chapter 1's event test (tests/scenes/prototypes-c01.txt) in Chapter0 after a new game, with the
	/// chapter's player (pl0000.txt): 3 m from the NPC (Em2000) the player walks at 3/5 of its speed.</summary>
	[Fact]
	public void ChapterEventTestSlowsThePlayerNearTheNpc()
	{
		if (Isolated.Elsewhere())
			return;
		Assert.Equal(0, start.Program.Main(new[] { "2100", Path.Combine(AppContext.BaseDirectory, "newgame.txt"), StartTests.Scene("pl0000.txt"), StartTests.Scene("prototypes-c01.txt") }));

		var player = via.SceneManager.MainScene.findGameObject("Pl0000");
		Assert.Equal(0.6f, (float)Field(player.getComponent<PlayerMovement>(), "ExternalWalkSpeedRate"), 3);
	}

	/// <summary>The VR headset tests in test/ (tests/scenes/prototypes-vr.txt, in the title's folder) on a PlayStation 4
	/// whose title starts VR mode (vr-input.txt, as in the VR mode test above): the title opens again in VR, and there the tracking
	/// turns the camera root by the headset's pose (at rest) and its world turn (90°), the parameter controller sets the
	/// eyes' FOV and the remover turns off the camera sample beside them.</summary>
	[Fact]
	public void HeadsetTestsActOnTheirCamerasInVrMode()
	{
		if (Isolated.Elsewhere())
			return;
		Environment.SetEnvironmentVariable("STANDIN_PLATFORM", "PlayStation 4");
		StartTests.Run(Environment.GetEnvironmentVariable("STANDIN_SAVES"), "700", "newgame.txt");
		Assert.Equal(0, start.Program.Main(new[] { "1700", StartTests.Scene("vr-input.txt"), StartTests.Scene("prototypes-vr.txt") }));

		var scene = via.SceneManager.MainScene;
		var root = scene.findGameObject("CameraRoot");
		Assert.Equal(0.7071f, root.Transform.Rotation.y, 3);
		Assert.Equal(87.5f, scene.findGameObject("EyeR").getComponent<via.Camera>().FOV);
		Assert.False(root.getComponent<CameraControlSample>().Enabled);
	}

	static bool Flag(via.Scene scene, string obj, string name) =>
		scene.findGameObject(obj).getComponent<via.motion.MotionFsm>().findUserVariable(0).findVariable(name).Bool;

	const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	/// <summary>A field of an object or of its base classes (of the first component of a scene object that has it).</summary>
	static object Field(object of, string name)
	{
		for (var t = of.GetType(); t != null; t = t.BaseType)
			if (t.GetField(name, Any) is FieldInfo f)
				return f.GetValue(of);
		return null;
	}

	static object Field(via.Scene scene, string obj, string name) =>
		Field(scene.findGameObject(obj).Components.First(c => Field(c, name) != null), name);

	/// <summary>Runs a behaviour's inspector action ([Action] method), as the editor's action button does.</summary>
	static void Act(via.GameObject obj, string action) =>
		obj.Components.Select(c => (c, m: c.GetType().GetMethod(action, Any))).First(p => p.m?.IsDefined(typeof(via.attribute.ActionAttribute)) == true)
			.m.Invoke(obj.Components.First(c => c.GetType().GetMethod(action, Any) != null), null);
}
