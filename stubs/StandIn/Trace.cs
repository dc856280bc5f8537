// Engine stand-in for what a player would see or hear: the GUI text and messages set and the play
// states of a GUI asset's panels, the sound triggers posted and the scene or folder changes, one
// line each on stdout, "[frame] what: detail";
// a message id shows as the name the game's code gives it; a text set again to what it shows is not
// written again; the main camera's heading, in steps of 10 degrees, when it turns to another step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace StandIn
{
	public static class Trace
	{
		public static void Write(string what, object detail)
		{
			Console.WriteLine($"[{Clock.Frame}] {what}: {detail}");
		}

		static Dictionary<Guid, string> messages;

		/// <summary>A message id by the name the game's code gives it (via.gui.MsgID); the stand-in has no message text.</summary>
		internal static string MessageName(Guid id)
		{
			messages ??= (Type.GetType("via.gui.MsgID, app")?.GetFields(BindingFlags.Public | BindingFlags.Static) ?? Array.Empty<FieldInfo>())
				.Where(f => f.FieldType == typeof(Guid)).GroupBy(f => (Guid)f.GetValue(null)).ToDictionary(g => g.Key, g => g.First().Name);
			return messages.TryGetValue(id, out string n) ? n : id.ToString();
		}

		static int heading = int.MinValue;
		static string position;

		/// <summary>The main camera's heading (its view's yaw, degrees to the nearest 10) when it changes.</summary>
		internal static void Camera()
		{
			var camera = via.SceneManager.MainView.PrimaryCamera;
			if (camera == null)
				return;
			var ahead = -camera.GameObject.Transform.AxisZ;
			int now = (int)MathF.Round(MathF.Atan2(ahead.x, ahead.z) * 180 / MathF.PI / 10) * 10;
			if (now != heading && heading != int.MinValue)
				Write("camera heading", now);
			heading = now;
			var at = camera.GameObject.Transform.Position;
			string here = $"{(int)MathF.Round(at.x)},{(int)MathF.Round(at.y)},{(int)MathF.Round(at.z)}";
			if (here != position && position != null)
				Write("camera position", here);
			position = here;
		}

		/// <summary>Sees every call the dispatcher gets and writes those a player would notice.</summary>
		internal static void Watch(string name, object self, object[] args)
		{
			if (!name.StartsWith("via.gui.") && !name.StartsWith("via.wwise."))
				return;
			int sep = name.IndexOf("::");
			string member = name.Substring(sep + 2);
			bool state = member == "set_PlayState" && (name == "via.gui.Panel::set_PlayState" || name == "via.gui.Control::set_PlayState") && Gui.On(self) != "";
			if (name.StartsWith("via.gui.") && (member == "set_Message" || member == "set_MessageId" || state))
			{
				if (!Dispatcher.Kept(self, state ? Gui.PlayState : name.Remove(sep + 2, 4), out object shown) || !Equals(shown, args[0]))
					Write("gui " + name.Substring(8, sep - 8), (args[0] is Guid id ? MessageName(id) : args[0]) + Gui.On(self));
			}
			else if (name.StartsWith("via.wwise.") && (member.StartsWith("trigger") || member.StartsWith("postEvent")))
			{
				// a posted event's id is its request's (the uint after it is a joint)
				var id = member.StartsWith("postEvent") ? args.OfType<via.wwise.RequestInfo>().FirstOrDefault()?.EventId : args.FirstOrDefault(a => a is uint || a is string);
				var on = args.OfType<via.GameObject>().FirstOrDefault();
				Write("sound " + member, (id ?? "") + (on is null ? "" : " on " + on.Name));
			}
		}
	}
}
