// Engine stand-in for the sound engine's events (via.wwise): an event's id from its name, and the end of an event
// posted with a request. An id from a name follows the game's id tables (001_app/src/wwise: each id is via.str.makeHash
// of its name). There is no sound bank here, so an event has no length: it ends at the end of the frame after it is
// posted, when the request's EndOfEventCallback is called. A posted event is told to WwiseManager.PostedEvent (its id,
// a request id, the object it sounds on, the trigger's target or that object, and where) and its end to
// WwiseManager.EndOfEvent with that request id. An event id's name is the id table's name that hashes to it. The sound
// output's channel count (WwiseDriver.Channels) is the stand-in's setting STANDIN_CHANNELS (unset, stereo: 2); the
// output does not change during a run, so ChannelNumberChanged, a kept property, is not raised.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace StandIn
{
	static class Sound
	{
		static uint requests;

		/// <summary>An event posted (with the request in args, if any) is played; its request and the manager hear of its end.</summary>
		static object Post(object self, object[] args)
		{
			var request = args.OfType<via.wwise.RequestInfo>().FirstOrDefault();
			var on = self is via.Component c ? c.GameObject : args.OfType<via.GameObject>().FirstOrDefault();
			object id = self is via.Component ? args.FirstOrDefault(a => a is uint || a is string) : request?.EventId;
			var where = args.OfType<via.vec3>().Cast<via.vec3?>().FirstOrDefault()
				?? args.SkipWhile(a => !(a is uint || a is string)).OfType<via.GameObject>().FirstOrDefault()?.Transform.Position ?? on?.Transform.Position ?? default;
			var info = new via.wwise.PostedEventInfo { EventId = id as uint? ?? Strings.Hash(id as string ?? ""), RequestId = ++requests,
				GameObject = on, Target = args.FirstOrDefault() as via.GameObject ?? on, Position = where };
			if (request != null)
				info.FreeAreaInfo = request.FreeAreaInfo;
			Dispatcher.Get<Action<via.wwise.PostedEventInfo>>(null, "via.wwise.WwiseManager::PostedEvent", null)?.Invoke(info);
			Loop.Later(() =>
			{
				request?.EndOfEventCallback?.Invoke(request);
				Dispatcher.Get<Action<uint>>(null, "via.wwise.WwiseManager::EndOfEvent", null)?.Invoke(info.RequestId);
			});
			return info.RequestId;
		}

		static Dictionary<uint, string> names;

		/// <summary>An event id's name: the name in the game's id tables (001_app/src/wwise) whose hash it is.</summary>
		static string Name(uint id)
		{
			names ??= (Type.GetType("app.wwise.TRIGGER_BASE, app")?.Assembly.GetTypes() ?? Type.EmptyTypes)
				.Where(t => t.Namespace == "app.wwise").SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static))
				.Where(f => f.IsLiteral && f.FieldType == typeof(uint) && Strings.Hash(f.Name) == (uint)f.GetRawConstantValue())
				.GroupBy(f => (uint)f.GetRawConstantValue()).ToDictionary(g => g.Key, g => g.First().Name);
			return names.TryGetValue(id, out string name) ? name : "";
		}

		internal static void Register()
		{
			Dispatcher.On("via.wwise.WwiseDriver::get_Channels", (self, a) => byte.TryParse(Environment.GetEnvironmentVariable("STANDIN_CHANNELS"), out byte n) && n > 0 ? n : (byte)2);
			Dispatcher.On("via.wwise.WwiseManager::getEventIdName", (self, a) => Name((uint)a[0]));
			Dispatcher.On("via.wwise.WwiseDriver::getIdFromString", (self, a) => Strings.Hash((string)a[0]));
			Dispatcher.On("via.wwise.WwiseManager::postEvent", Post);
			Dispatcher.On("via.wwise.WwiseContainer::trigger", Post);
		}
	}
}
