// Engine stand-in for via.Application's clock: a fixed step of 1/60 s a frame, advanced by the
// frame loop (Loop.cs). ElapsedSecond is the seconds of the last frame, DeltaTime the same step in
// base-rate frames (BaseFps, 60 unless set), FrameCount the frames run so far.
using System;

namespace StandIn
{
	public static class Clock
	{
		public const float Step = 1f / 60f;
		public static uint Frame { get; internal set; }
		public static bool ExitAsked { get; internal set; }

		internal static void Register()
		{
			const string app = "via.Application::";
			Dispatcher.On(app + "get_ElapsedSecond", (self, a) => Step);
			Dispatcher.On(app + "get_DeltaTime", (self, a) => Step * BaseFps());
			Dispatcher.On(app + "get_FrameTimeMillisecond", (self, a) => Step * 1000f);
			Dispatcher.On(app + "get_UpTimeSecond", (self, a) => Frame * Step);
			Dispatcher.On(app + "get_FrameCount", (self, a) => Frame);
			Dispatcher.On(app + "get_BaseFps", (self, a) => BaseFps());
			Dispatcher.On(app + "exit", (self, a) =>
			{
				ExitAsked = true;
				Trace.Write("exit", a[0]);
				return null;
			});
		}

		static float BaseFps() { return Dispatcher.Get(null, "via.Application::BaseFps", 60f); }
	}
}
