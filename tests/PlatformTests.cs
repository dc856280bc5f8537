using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using app;
using StandIn;
using via;
using Xunit;

/// <summary>
/// The engine stand-in's platform, input and sound as the game's own code reads them: the pad
/// script's sticks and triggers through PadManager's Pad, the region and SKU settings through
/// RegionRecognizer and SkuSettings, the display modes through the options' refresh rates, a sound's
/// end through WwiseContainerApp's end callback and a movie's play through VideoControl.
/// </summary>
public class PlatformTests
{
	static PadManager Pads()
	{
		if (SingletonBehavior<PadManager>.Instance == null)
			GameObject.create("PadManager").createComponent<PadManager>();
		Loop.Frame();
		return SingletonBehavior<PadManager>.Instance;
	}

	[Fact]
	public void PadScriptTiltsTheSticksAndPressesTheTriggers()
	{
		if (Isolated.Elsewhere())
			return;
		var pads = Pads();
		Input.Use(new[] { $"{Clock.Frame} AxisL=0.25,1 AxisR=-0.5,0 AnalogR=1" });
		Loop.Frame();
		Input.Use(Array.Empty<string>());
		var pad = pads.getPad(PadManager.PadNo.Pad1);

		Assert.Equal(1f, pad.getStickLeftVertical());
		Assert.Equal(0.25f, pad.getStickLeftHorizontal());
		Assert.Equal(-0.5f, pad.getStickRightHorizontal());
		Assert.Equal(1f, pad.getTriggerRightValue());
		Assert.True(pad.isDown(Pad.Button.RightTriggerBottom));
		Assert.False(pad.isDown(Pad.Button.LeftTriggerBottom));
	}

	[Fact]
	public void RegionSettingIsThePackagedBuildsRegion()
	{
		if (Isolated.Elsewhere())
			return;
		Environment.SetEnvironmentVariable("STANDIN_REGION", "Europe");
		RegionRecognizer.setup();
		var region = RegionRecognizer.region;
		Environment.SetEnvironmentVariable("STANDIN_REGION", null);
		RegionRecognizer.setup();

		Assert.Equal(RegionType.Europe, region);
		Assert.Equal(RegionType.Japan, RegionRecognizer.region);
	}

	[Fact]
	public void SkuSettingSwitchesTheGamesCuts()
	{
		if (Isolated.Elsewhere())
			return;
		Environment.SetEnvironmentVariable("STANDIN_SKU", "3824469393=true 806558675=2");
		bool cut = app.sku.SkuSettings.R5006_Molded_Cut, other = app.sku.SkuSettings.R6004_Player_LegCut;
		int head = app.sku.SkuSettings.R0314_Dave_Head;
		Environment.SetEnvironmentVariable("STANDIN_SKU", null);

		Assert.True(cut);
		Assert.False(other);
		Assert.Equal(2, head);
	}

	[Fact]
	public void AMovieOfAVideoControlPlaysForItsLengthAndFinishes()
	{
		if (Isolated.Elsewhere())
			return;
		string scene = Path.Combine(Directory.CreateTempSubdirectory("movie").FullName, "movie.txt");
		File.WriteAllLines(scene, new[] { "object MovieTest", "  via.movie.Movie DurationTime=500", "  app.VideoControl IsFullControl=true IsStartPlay=true" });
		var go = SceneData.Load(scene)[0];
		var movie = go.getComponent<via.movie.Movie>();
		var states = new List<via.movie.Movie.CosmeticState>();
		for (int i = 0; i < 40; i++)
		{
			Loop.Frame();
			states.Add(movie.State);
		}

		Assert.InRange(states.FindAll(s => s == via.movie.Movie.CosmeticState.PLAYING).Count, 28, 31);
		Assert.Equal(via.movie.Movie.CosmeticState.STOP, states[^1]);
	}

	[Fact]
	public void OptionsListTheRefreshRatesOfTheDisplaysModes()
	{
		if (Isolated.Elsewhere())
			return;
		var getRefreshRate = typeof(OptionMenu).GetMethod("getRefreshRate", BindingFlags.NonPublic | BindingFlags.Static);
		Environment.SetEnvironmentVariable("STANDIN_DISPLAY", "1280x720 60,1920x1080 60,1920x1080 30");
		var rates = (List<string>)getRefreshRate.Invoke(null, new object[] { 1 });
		Environment.SetEnvironmentVariable("STANDIN_DISPLAY", null);

		Assert.Equal(new[] { "60", "30" }, rates);
		Assert.Single((List<string>)getRefreshRate.Invoke(null, new object[] { 0 }));
	}

	[Fact]
	public void ASoundsEndCallsItsRequestsEndCallback()
	{
		if (Isolated.Elsewhere())
			return;
		var go = GameObject.create("SoundTest");
		var sound = go.createComponent<WwiseContainerApp>();
		via.wwise.RequestInfo ended = null;
		sound.trigger(go, 1u, go, ri => ended = ri);
		Loop.Frame();
		Loop.Frame();

		Assert.NotNull(ended);
	}
}
