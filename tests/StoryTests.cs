using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;
using Xunit;

/// <summary>
/// The story's presentation (events and timelines, dialogue and subtitles, state-machine action nodes,
/// sound objects and music, sound trigger ids), each run through the game's code with a scene file
/// under tests/scenes, after the boot scene, as the start loads them.
/// </summary>
public class StoryTests
{
	static StringWriter trace;

	/// <summary>Loads the boot scene and a scene file, runs frames and answers the trace and the states the
	/// named state machine passed through (the scenes it refers to loaded before it).</summary>
	static string Play(string scene, int frames, string machine, List<string> states, params string[] before)
	{
		trace = new StringWriter();
		Console.SetOut(trace);
		StartTests.Boot();
		foreach (string other in before)
			SceneData.Load(StartTests.Scene(other));
		SceneData.Load(StartTests.Scene(scene));
		var fsm = via.SceneManager.MainScene.findGameObject(machine).getComponent<via.fsm.Fsm>();
		for (int i = 0; i < frames; i++)
		{
			Loop.Frame();
			string now = fsm.getCurrentState();
			if (states.Count == 0 || states[states.Count - 1] != now)
				states.Add(now);
		}
		return trace.ToString();
	}

	/// <summary>A node of each group does its work and ends: ItemAddTest fails on an id no item has,
	/// the door is locked then unlocked (its unlock sound), the tutorial shows and closes, IntAdd adds 3 and IntTest reads the sum,
	/// EnemyCheckDead waits for the generator's Em0010 (tests/scenes/generator.txt) to be killed, the sound
	/// object's event plays and ends, the timeline plays to its end, and the machine is Done.</summary>
	[Fact]
	public void StateMachineNodesOfEachGroupDoTheirWorkAndEnd()
	{
		if (Isolated.Elsewhere())
			return;
		var states = new List<string>();
		string seen = Play("story-fsm.txt", 300, "StoryNodes", states, "story-enemies.txt", "generator.txt");

		Assert.Empty(Loop.Faults);
		// Items failed at its first step (no ItemsFound) and went on to Lock
		Assert.Equal("Lock,Unlock,Gui,Flags,Sum,Enemies,Sound,Timeline,Done", string.Join(",", states));
		Assert.False(via.SceneManager.MainScene.findGameObject("Em0010").UpdateSelf);
		Assert.Equal(5, app.GameManager.getFsmGlobalIntValue("StoryCount"));
		int unlocked = seen.IndexOf("sound trigger: 345409329");
		int open = seen.IndexOf("gui Text: Tutorial_Resist");
		int close = seen.IndexOf("gui close: TutorialGUI");
		int sound = seen.IndexOf("sound postEvent: 2371473694 on StorySpeaker");
		Assert.True(unlocked >= 0 && open > unlocked && close > open && sound > close, seen);
	}

	/// <summary>A line shows its subtitle (the SubTitle preset's label) and ends after its time,
	/// a line with no message id ends at once showing nothing, and the next line shows in turn.</summary>
	[Fact]
	public void ALineShowsItsSubtitleAndEnds()
	{
		if (Isolated.Elsewhere())
			return;
		var states = new List<string>();
		string seen = Play("story-line.txt", 120, "StoryLines", states);

		Assert.Equal("First,NoLine,Second,Done", string.Join(",", states));
		int first = seen.IndexOf("gui Text: 5d0c1e2a-7b3f-4c8e-9a61-0e4f2b8d3c11");
		int second = seen.IndexOf("gui Text: 8e2a4f60-1c9d-4b3e-b7a5-6d2f0c9e1a22");
		Assert.True(first >= 0 && second > first, seen);
	}

	/// <summary>tests/scenes/speaker-face.txt: a speaker's line whose message gives a FaceMotionID plays that
	/// facial motion of its FacialBasic bank on its face layer while the line shows; after the line its default face
	/// comes back.</summary>
	[Fact]
	public void ASpeakersLinePlaysItsFacialMotion()
	{
		if (Isolated.Elsewhere())
			return;
		Play("speaker-face.txt", 0, "Speaker", new List<string>());
		var speaker = via.SceneManager.MainScene.findGameObject("Speaker");
		var fsm = speaker.getComponent<via.fsm.Fsm>();
		var face = speaker.getComponent<via.motion.Motion>().getLayer(0);
		var seen = new List<string>();
		for (int i = 0; i < 60; i++)
		{
			Loop.Frame();
			string now = $"{fsm.getCurrentState()} {face.MotionBankID}/{face.MotionID}";
			if (seen.Count == 0 || seen[seen.Count - 1] != now)
				seen.Add(now);
		}
		Assert.Equal(new[] { "Wait 5/0", "Speak 5/3", "Done 5/0" }, seen);
		Assert.Contains("gui Text: 3b9e6d14-52a7-4c0f-8e13-7d4a9c2b6f35", trace.ToString());
		Assert.Empty(Loop.Faults);
	}

	/// <summary>tests/scenes/tracks.txt: a talk motion's sequence tracks act over their frames only: its
	/// subtitle shows once (not again each frame while the motion plays) and steadily for its display time (DispTimer, a
	/// second), then fades out; its camera track brings the main camera's near clip in at frame 20 and its restore cue at
	/// frame 60 puts back the one it saved.</summary>
	[Fact]
	public void ATalksTracksActInTheirFramesOnly()
	{
		if (Isolated.Elsewhere())
			return;
		var states = new List<string>();
		Play("tracks.txt", 1, "Talker", states);
		var camera = app.CameraManager.Instance.mainCamera;
		float near = camera.NearClipPlane;
		Loop.Run(40);
		Assert.Equal(0.05f, camera.NearClipPlane);
		Loop.Run(40);
		Assert.Equal(near, camera.NearClipPlane);
		var subtitle = System.Text.RegularExpressions.Regex.Matches(trace.ToString(), @"\[(\d+)\] gui Panel: (\S+) \(main0 on MessageLabel").Select(m => m.Groups[1].Value + " " + m.Groups[2].Value);
		Assert.Equal(new[] { "10 FADE_IN", "70 FADE_OUT" }, subtitle);
		Assert.Empty(Loop.Faults);
	}

	/// <summary>The BGM controller changes its flow's state by name; MainMenu_In plays the
	/// music sound object's events, whose ids the game hashes from their names at run time and which equal
	/// their table entries, and ends when they have ended; MainMenu_Out stops it. A controller with no flow
	/// drops its request.</summary>
	[Fact]
	public void MusicStatesChangeAndSoundObjectsPlayAndEnd()
	{
		if (Isolated.Elsewhere())
			return;
		var states = new List<string>();
		string seen = Play("story-bgm.txt", 3, "BGMFlow", states);
		var bgm = via.SceneManager.MainScene.findGameObject("BGM").getComponent<app.AAABGMStateController>();
		var none = via.SceneManager.MainScene.findGameObject("BGMNoFlow").getComponent<app.AAABGMStateController>();
		var fsm = via.SceneManager.MainScene.findGameObject("BGMFlow").getComponent<via.fsm.Fsm>();
		none.requestSetState("MainMenu_In");
		Loop.Frame();
		Assert.Equal("Silence", fsm.getCurrentState());

		bgm.requestSetState("MainMenu_In");
		for (int i = 0; i < 5; i++)
		{
			Loop.Frame();
			if (states[states.Count - 1] != fsm.getCurrentState())
				states.Add(fsm.getCurrentState());
		}
		bgm.requestSetState("MainMenu_Out");
		Loop.Frame();
		states.Add(fsm.getCurrentState());
		seen = trace.ToString();

		Assert.Equal("Silence,MainMenu_In,MenuMusicEnded,MainMenu_Out", string.Join(",", states));
		var tables = typeof(app.AAABGMStateController).Assembly;
		foreach (var (table, name) in new[] { ("TRIGGER_SND_EVENTLIST_BGM_CHP0", "SND_MOT_BGM_DEADMAN_SHOCK"), ("TRIGGER_SAMPLE_TEMP_DOOR", "SND_DF_SM_DOOR_LOCKED") })
		{
			object id = tables.GetType("app.wwise." + table).GetField(name).GetValue(null);
			Assert.Contains($"sound postEvent: {id} on Music", seen);
		}
	}
}
