using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using Xunit;

/// <summary>
/// Events and timelines, effects, lighting, physics, decals and animation,
/// each run through the game's code with a scene file under tests/scenes, after the boot scene, as the
/// start loads them.
/// </summary>
public class PresentationTests
{
	static via.GameObject Find(string name)
	{
		return via.SceneManager.MainScene.findGameObject(name);
	}

	/// <summary>Loads the boot scene and a scene file.</summary>
	static void Load(string scene)
	{
		StartTests.Boot();
		SceneData.Load(StartTests.Scene(scene));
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

	/// <summary>tests/scenes/footsteps.txt: the walking player's walk motion's append data give its feet's
	/// contacts a frame; at each foot's landing (its motion's frames 0 and 20) its landing expert spawns its effect on
	/// the floor under the foot, 0.4 m further on each time.</summary>
	[Fact]
	public void AWalkingPlayersFeetSpawnTheirLandingEffects()
	{
		if (Isolated.Elsewhere())
			return;
		var trace = new System.IO.StringWriter();
		Console.SetOut(trace);
		Load("footsteps.txt");
		Loop.Run(45);
		var lands = System.Text.RegularExpressions.Regex.Matches(trace.ToString(), @"\] effect: effect_Pl0000 on EffectManager at (\S+)").Select(m => m.Groups[1].Value);
		Assert.Equal(new[] { "0,0,1.02", "0,0,1.42", "0,0,1.82" }, lands);
		Assert.Empty(Loop.Faults);
	}

	/// <summary>A state machine asks for an event no setting names (nothing plays), then requests the event
	/// (GameEventSet); its actions' jack state machines play the event's motion on each actor's layer (the layer
	/// jacked from the action), with Actor warped to its action's start; the event ends at the motion's End tag's
	/// end, the layers are given back, and the machine plays a timeline to its end.</summary>
	[Fact]
	public void AnEventRunsItsActionsOnItsActorsAndEnds()
	{
		if (Isolated.Elsewhere())
			return;
		Load("event.txt");
		var flow = Find("EventFlow").getComponent<via.fsm.Fsm>();
		var actor = Find("Actor");
		var layer = actor.getComponent<via.motion.Motion>().getLayer(0);
		var layer2 = Find("Actor2").getComponent<via.motion.Motion>().getLayer(0);
		int playing = 0;
		var seen = Watch(100, () =>
		{
			string now = $"{flow.getCurrentState()} {layer.MotionID} {layer.Jacked} {layer2.MotionID} {layer2.Jacked}";
			playing += now == "Event 7 True 7 True" ? 1 : 0;
			return now;
		});

		Assert.Empty(Loop.Faults);
		Assert.Equal("Event 0 False 0 False|Event 7 True 7 True", string.Join("|", seen.Take(2)));
		Assert.Equal("Done 7 False 7 False", seen[seen.Count - 1]);
		Assert.Equal(40, playing);
		Assert.Equal(1f, actor.Transform.Position.x);
	}

	/// <summary>The light condition switches the stage's light sets (Day, then Night, Night asked
	/// again changing nothing, then Midnight) and the lamp drawn only at night; the player's camera entering
	/// the tone-map zone takes the main camera's exposure to the zone's EV over its animation time.</summary>
	[Fact]
	public void LightConditionsSwitchAndAToneMapZoneChangesExposure()
	{
		if (Isolated.Elsewhere())
			return;
		Load("lighting.txt");
		SceneData.Load(StartTests.Scene("pl0000.txt"));
		var scene = via.SceneManager.MainScene;
		scene.findFolder("Chapter/Chapter0").activate();
		var lamp = Find("NightLamp");
		var tone = Find("PlayerCamera").getComponent<via.render.ToneMapping>();
		var seen = Watch(60, () => string.Join(",", new[] { "Day", "Night", "Midnight" }.Where(n => scene.findFolder("Stage/lightset" + n).Active)) + $" {lamp.DrawSelf} {tone.EV}");
		Find("Pl0000").Transform.Position = new via.vec3(10, 0, 0);
		var exposure = Watch(60, () => $"{tone.EV}");

		Assert.Equal("Day False 0|Night True 0|Midnight False 0", string.Join("|", seen));
		// from 0 to the zone's 7 over half a second (30 frames), not at once
		Assert.Equal("0", exposure[0]);
		Assert.Equal("7", exposure[exposure.Count - 1]);
		Assert.Equal(31, exposure.Count);
	}

	/// <summary>Given a target (as an enemy's action controller gives it), the character's look-at
	/// turns its head toward it, bit by bit, then toward a second target on its other side; a request with no
	/// target is dropped (the head stays ahead). Its controller off, the look-at given the first target object itself
	/// turns the head back toward it.</summary>
	[Fact]
	public void TheLookAtTurnsTheHead()
	{
		if (Isolated.Elsewhere())
			return;
		Load("lookat.txt");
		var looker = Find("Looker");
		var head = looker.Transform.getJointByName("Head");
		var control = looker.getComponent<app.LookAtController>();
		Watch(5, () => "");
		control.setLookAtTarget(null, 0, -1f);
		Watch(30, () => "");
		Assert.True(head.AxisZ.z > 0.999f, head.AxisZ.ToString());
		var facing = new List<float>();
		foreach (var (target, x) in new[] { ("Visitor", 0.7071f), ("Visitor2", -0.7071f) })
		{
			control.setLookAtTarget(Find(target), 0, -1f);
			facing.Clear();
			Watch(120, () => { var z = head.AxisZ; facing.Add(z.x * x + z.z * 0.7071f); return ""; });

			// from 45 (then 90) degrees off to the target (within about 5 degrees), not at once
			Assert.True(facing[0] < 0.75f, string.Join(" ", facing));
			Assert.True(facing[facing.Count - 1] > 0.996f, string.Join(" ", facing));
		}
		control.Enabled = false;
		looker.getComponent<app.LookAt>().setTargetGameObject(Find("Visitor"));
		Watch(120, () => "");
		Assert.True(head.AxisZ.x * 0.7071f + head.AxisZ.z * 0.7071f > 0.996f, head.AxisZ.ToString());
		Assert.Empty(Loop.Faults);
	}

	/// <summary>A state machine starts an environment effect: its element's resources spawn as
	/// playing effects on the torch (their play requests taken); an element the torch has not spawns none.</summary>
	[Fact]
	public void EffectsSpawnOnTheirTargets()
	{
		if (Isolated.Elsewhere())
			return;
		Load("effects.txt");
		var flow = Find("EffectFlow").getComponent<via.fsm.Fsm>();
		var seen = Watch(30, () => flow.getCurrentState());
		var made = via.SceneManager.MainScene.findComponents(typeof(via.effect.EffectPlayer));

		Assert.Equal("Wait|Flame|Nothing|Done", string.Join("|", seen));
		Assert.Equal(2, made.Length);
		foreach (via.effect.EffectPlayer player in made)
		{
			Assert.Equal("effect_Torch", player.GameObject.Name);
			Assert.Equal(new via.vec3(1, 2, 3), player.GameObject.Transform.Position);
			Assert.Equal(via.effect.PlayerState.Running, player.State);
		}
	}

	/// <summary>tests/scenes/weaponlanding.txt: a knife strikes a hand axe: each weapon's landing expert plays its
	/// element's effect at the hit, the struck axe's as well as the knife's.</summary>
	[Fact]
	public void BothWeaponsThatStrikeEachOtherPlayTheirLandingEffects()
	{
		if (Isolated.Elsewhere())
			return;
		Load("weaponlanding.txt");
		Watch(10, () => "");
		var made = via.SceneManager.MainScene.findComponents(typeof(via.effect.EffectPlayer));

		Assert.Equal("effect_HandAxe effect_Knife", string.Join(" ", made.Select(p => ((via.effect.EffectPlayer)p).GameObject.Name).OrderBy(n => n)));
	}

	/// <summary>tests/scenes/blood.txt: as the game boots, a claw's strike overlaps a character: its blood expert
	/// spawns its element's two effects on the character at the hit, the blood record stamps the attacker there and places blood
	/// decals, one on the floor under it, which takes it under it and into its folder; each effect's record event places a water
	/// decal on the claw, and the water about them stamps the attacker half a second after they come in.
	/// tests/scenes/stamp-save.txt, decal-room.txt, stamp-room.txt: blood.txt's hit again, in a new game's Chapter0 by a
	/// claw that is an enemy, places blood decals (VolumeDecalContainer's data in start/boot.txt) where rays from the hit meet the claw
	/// and the floor, and its effects' water decals on the claw, kept under the chapter's folder as they are put under what they landed
	/// on; its blood stamps the claw. The chapter's auto save holds the decals and writes the claw's render target's stamps as its
	/// EnemySave's stamp data; at the next boot, Continue loads them: the chapter's compartment brings the decals back as it starts, and
	/// the stamps are painted back on the claw.</summary>
	[Fact]
	public void HitBloodDecalsAndAnEnemysStampsAreSavedAndALoadBringsThemBack()
	{
		if (Isolated.Elsewhere())
			return;
		string saved = StartTests.RunHere("2100", "newgame.txt", "blood.txt", "stamp-save.txt");
		var floor = Array.Find(World.Objects, o => o.Name == "Floor" && o.Folder.Name == "Room");
		var players = via.SceneManager.MainScene.findComponents(typeof(via.effect.EffectPlayer));
		string loaded = StartTests.Run(Environment.GetEnvironmentVariable("STANDIN_SAVES"), "1400", StartTests.Scene("continue-input.txt"), StartTests.Scene("decal-room.txt"), StartTests.Scene("stamp-room.txt"));
		// blood.txt's hit, its first 40 frames
		var lines = saved.Split('\n').Where(l => l.StartsWith("[") && int.Parse(l.Substring(1, l.IndexOf(']') - 1)) <= 40).Select(l => l.Substring(l.IndexOf(']') + 1).Trim()).ToList();
		string[] decals = { "decal: WaterDecal at 20,1,0.2", "decal: BloodDecal at 20,1,0.2", "decal: BloodDecal at 20,0.1,0.04" };

		// the contact point: the victim's sphere (radius 0.3 at z 0) and the claw's (0.2 at z 0.4) meet at z 0.2..0.3
		Assert.Equal(2, lines.Count(l => l == "effect: effect_Victim on Victim at 0,1,0.2"));
		Assert.Single(lines, l => l == "stamp: ClawSkin at 0,1,0.2");
		Assert.Single(lines, l => l == "stamp: ClawSkin at 0,1,0");
		Assert.Equal(2, lines.Count(l => l == "decal: WaterDecal at 0,1,0.2"));
		Assert.Equal("Room", floor.Transform.Children.Single(c => c.GameObject.Name == "BloodDecal").GameObject.Folder.Name);
		Assert.All(players, p => Assert.Equal("Victim", p.GameObject.Transform.Parent.GameObject.Name));
		FlowTests.InOrder(saved, "folder: activate Chapter/Chapter0", decals[0], decals[1], decals[2], "save: slot 0");
		FlowTests.InOrder(saved, "folder: activate Chapter/Chapter0", "stamp: Claw at 20,1,0.2", "save: slot 0");
		string after = FlowTests.InOrder(loaded, "load: slot 0", "folder: activate Chapter/Chapter0");
		Assert.All(decals, d => Assert.Contains(d, after));
		Assert.Contains("stamp: Claw at 20,1,0.2 texture 0 back on Claw", after);
	}

	/// <summary>tests/scenes/stamp-no-target.txt: an enemy that keeps its stamps for saving but has no render target
	/// to take them from does not hold up the chapter's auto save: with nothing to read back, it is ready at once.</summary>
	[Fact]
	public void AnEnemyWithNoStampTextureDoesNotHoldUpTheAutoSave()
	{
		string seen = StartTests.RunWithoutSaves("2300", "newgame.txt", "stamp-no-target.txt");

		FlowTests.InOrder(seen, "folder: activate Chapter/Chapter0", "save: slot 0");
	}

	/// <summary>Woken by a state machine, two crates' rigid bodies take their start velocities: each
	/// rises (the faster higher), then falls.</summary>
	[Fact]
	public void ARigidBodyReacts()
	{
		if (Isolated.Elsewhere())
			return;
		Load("physics.txt");
		var crate = Find("Crate").Transform;
		var crate2 = Find("Crate2").Transform;
		var heights = new List<float>();
		var heights2 = new List<float>();
		var seen = Watch(90, () => { heights.Add(crate.Position.y); heights2.Add(crate2.Position.y); return Find("CrateFlow").getComponent<via.fsm.Fsm>().getCurrentState(); });

		Assert.Equal("Wait|Wake|Done", string.Join("|", seen));
		Assert.Equal(1f, heights[0]);
		float top = heights.Max(), top2 = heights2.Max();
		Assert.True(top > top2 && top2 > 1f && heights[heights.Count - 1] < top && heights2[heights2.Count - 1] < top2, top + " " + top2);
	}
}
