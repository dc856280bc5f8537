// The program's start: what the engine does at launch. It calls the game's entry point, creates on
// the engine stand-in what the game's boot scene would hold (scenes are engine data and are not
// written), then runs the stand-in's frame loop, whose trace goes to stdout.
//   start FRAMES [INPUT]   INPUT: the pad and keyboard script (stubs/StandIn/Input.cs)
using System;
using StandIn;

namespace start
{
	public static class Program
	{
		// the folders of GameManager's chapter table; chapter scenes sit under "Chapter/" in the boot scene
		static readonly string[] ChapterFolders =
		{
			"Chapter/Chapter0", "Chapter/OpeningCar", "Chapter/OpeningMovie", "Chapter/Chapter1", "Chapter/Chapter3",
			"Chapter/Chapter4", "Chapter/Chapter123", "Chapter/Chapter324", "Chapter/FF000", "Chapter/FF010",
			"Chapter/FF020", "Chapter/FF030", "Chapter/FF040", "Chapter/FF050", "Chapter/NoChapter",
			"BirthdayMaster", "BirthdayMaster/StageSelect", "BirthdayMaster/Stage/Stage1", "BirthdayMaster/Stage/Stage2",
			"BirthdayMaster/Stage/Stage3", "BirthdayMaster/Stage/Stage4",
		};

		// the other folders the game looks up on the way from the boot logo to a chapter
		static readonly string[] OtherFolders =
		{
			"MainMenu", "PreloadingScene/PreloadingChapter1", "PreloadingScene/PreloadingChapter3", "PreloadingScene/PreloadingChapter4",
			"Chapter/Chapter4/Player_c04/Player_c04_Pl0000", "Chapter/Chapter4/Player_c04/Player_c04_Pl2000",
		};

		public static int Main(string[] args)
		{
			if (args.Length < 1 || !int.TryParse(args[0], out int frames) || frames < 0)
			{
				Console.Error.WriteLine("usage: start FRAMES [INPUT]");
				return 2;
			}
			BootScene();
			Managers();
			Loop.Run(frames, args.Length > 1 ? args[1] : null);
			return Loop.Faults.Count == 0 ? 0 : 1;
		}

		/// <summary>The boot scene: the boot flow runs; the menu, chapter and preloading folders wait until the game opens them.</summary>
		static void BootScene()
		{
			World.AddFolder("BootFlow");
			foreach (string path in ChapterFolders)
				World.AddFolder(path).deactivate();
			foreach (string path in OtherFolders)
				World.AddFolder(path).deactivate();
		}

		/// <summary>The managers that the game's code reaches through SingletonBehavior&lt;T&gt;.Instance, each on its
		/// GameObject, and the object tagged "snd_system" whose WwiseContainerApp plays the system sounds.</summary>
		static void Managers()
		{
			Manager<app.ObjectiveManager>();
			Manager<app.LightConditionManager>();
			var sound = via.GameObject.create(app.TagName.snd_system);
			sound.Tag = app.TagName.snd_system;
			sound.createComponent<app.WwiseContainerApp>();
		}

		static T Manager<T>() where T : via.Component
		{
			return via.GameObject.create(typeof(T).Name).createComponent<T>();
		}
	}
}
