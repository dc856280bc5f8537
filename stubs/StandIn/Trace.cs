// Engine stand-in for what a player would see or hear: the GUI text and messages set, the sound
// triggers posted and the scene or folder changes, one line each on stdout, "[frame] what: detail".
using System;
using System.Linq;

namespace StandIn
{
	public static class Trace
	{
		public static void Write(string what, object detail)
		{
			Console.WriteLine($"[{Clock.Frame}] {what}: {detail}");
		}

		/// <summary>Sees every call the dispatcher gets and writes those a player would notice.</summary>
		internal static void Watch(string name, object self, object[] args)
		{
			if (!name.StartsWith("via.gui.") && !name.StartsWith("via.wwise."))
				return;
			int sep = name.IndexOf("::");
			string member = name.Substring(sep + 2);
			if (name.StartsWith("via.gui.") && (member == "set_Message" || member == "set_MessageId"))
				Write("gui " + name.Substring(8, sep - 8), args[0]);
			else if (name.StartsWith("via.wwise.") && (member.StartsWith("trigger") || member.StartsWith("postEvent")))
			{
				var id = args.FirstOrDefault(a => a is uint || a is string);
				var on = args.OfType<via.GameObject>().FirstOrDefault();
				Write("sound " + member, (id ?? "") + (on is null ? "" : " on " + on.Name));
			}
		}
	}
}
