using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using StandIn;
using Xunit;

/// <summary>
/// Jobs 31 and 36 to 40 of issue 21 (events and timelines, effects, lighting, physics, decals, animation),
/// each run through the game's code with a scene file under tests/scenes, after the boot scene, as the
/// start loads them.
/// </summary>
public class PresentationTests
{
	static string Scene(string name, [CallerFilePath] string here = "")
	{
		return Path.Combine(Path.GetDirectoryName(here), "scenes", name);
	}

	static StringWriter trace;

	static via.GameObject Find(string name)
	{
		return via.SceneManager.MainScene.findGameObject(name);
	}

	/// <summary>Loads the boot scene and a scene file.</summary>
	static void Load(string scene)
	{
		trace = new StringWriter();
		Console.SetOut(trace);
		app.Startup.Main(new string[0]);
		SceneData.Load(Path.Combine(AppContext.BaseDirectory, "boot.txt"));
		SceneData.Load(Scene(scene));
	}

	/// <summary>Runs frames, noting each new value the probe answers.</summary>
	static List<string> Watch(int frames, Func<string> probe)
	{
		var seen = new List<string>();
		for (int i = 0; i < frames; i++)
		{
			Loop.Frame();
			string now = probe();
			if (seen.Count == 0 || seen[seen.Count - 1] != now)
				seen.Add(now);
		}
		return seen;
	}

	/// <summary>Job 31: a state machine requests the event (GameEventSet); its action's jack state machine
	/// plays the event's motion on the actor's layer (the layer jacked from the action), with the actor
	/// warped to the action's start; the event ends at the motion's End tag's end, the layer is given
	/// back, and the machine plays a timeline to its end.</summary>
	[Fact]
	public void AnEventRunsItsActionOnItsActorAndEnds()
	{
		if (Isolated.Elsewhere())
			return;
		Load("event.txt");
		var flow = Find("EventFlow").getComponent<via.fsm.Fsm>();
		var actor = Find("Actor");
		var layer = actor.getComponent<via.motion.Motion>().getLayer(0);
		int playing = 0;
		var seen = Watch(100, () =>
		{
			string now = $"{flow.getCurrentState()} {layer.MotionID} {layer.Jacked}";
			playing += now == "Event 7 True" ? 1 : 0;
			return now;
		});

		Assert.Equal("Event 7 True", seen[1]);
		Assert.Equal("Done 7 False", seen[seen.Count - 1]);
		Assert.Equal(40, playing);
		Assert.Equal(1f, actor.Transform.Position.x);
	}
}
