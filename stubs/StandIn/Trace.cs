// Engine stand-in for what a player would see or hear: the GUI text and messages set, the sound
// triggers posted and the scene or folder changes, one line each on stdout, "[frame] what: detail".
using System;

namespace StandIn
{
	public static class Trace
	{
		public static void Write(string what, object detail)
		{
			Console.WriteLine($"[{Clock.Frame}] {what}: {detail}");
		}
	}
}
