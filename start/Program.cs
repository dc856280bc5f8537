// The program's start: what the engine does at launch. It calls the game's entry point, creates on
// the engine stand-in what the game's boot scene would hold (start/boot.txt, read by
// stubs/StandIn/SceneData.cs; scenes are engine data and are not written), then each SCENE file
// (a chapter's content, read the same way), then runs the stand-in's frame loop, whose trace goes
// to stdout.
//   start FRAMES [INPUT] [SCENE...]   INPUT: the pad and keyboard script (stubs/StandIn/Input.cs)
using System;
using System.IO;
using StandIn;

namespace start
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 1 || !int.TryParse(args[0], out int frames) || frames < 0)
			{
				Console.Error.WriteLine("usage: start FRAMES [INPUT] [SCENE...]");
				return 2;
			}
			app.Startup.Main(args);
			SceneData.Load(Path.Combine(AppContext.BaseDirectory, "boot.txt"));
			for (int i = 2; i < args.Length; i++)
				SceneData.Load(args[i]);
			Loop.Run(frames, args.Length > 1 ? args[1] : null);
			return Loop.Faults.Count == 0 ? 0 : 1;
		}
	}
}
