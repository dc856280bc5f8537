// Engine stand-in for the sound engine's events (via.wwise): an event's id from its name, and the end of an event
// posted with a request. An id from a name follows the game's id tables (app/src/wwise: each id is via.str.makeHash
// of its name). There is no sound bank here, so an event has no length: it ends at the end of the frame after it is
// posted, when the request's EndOfEventCallback is called (the request IsValid). A container's triggers are its data
// (a sound bank's), which scene data gives it, each with its name and, for an event that plays on (a voice line), its
// length in seconds:
//   app.WwiseContainerApp                       (or another via.wwise.WwiseContainer)
//     + Triggers Name=TRIGGER [Length=SECONDS]  its id the name's hash (as the id tables)
// exists answers whether the container holds a trigger; a trigger given a length ends that long after it is posted.
// A posted event is told to WwiseManager.PostedEvent (its id,
// a request id, the object it sounds on, the trigger's target or that object, and where) and its end to
// WwiseManager.EndOfEvent with that request id. An event id's name is the id table's name that hashes to it. The sound
// output's channel count (WwiseDriver.Channels) is the stand-in's setting STANDIN_CHANNELS (unset, stereo: 2); the
// output does not change during a run, so ChannelNumberChanged, a kept property, is not raised.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace StandIn
{
	static class Sound
	{
		static uint requests;

		/// <summary>A trigger of a container's data: its name and its event's length in seconds (0: it ends the frame after).</summary>
		sealed class Trigger { public string Name = ""; public float Length; }

		static readonly ConditionalWeakTable<object, List<Trigger>> triggers = new ConditionalWeakTable<object, List<Trigger>>();

		/// <summary>The container's trigger of that id or name, or null.</summary>
		static Trigger Find(object container, object id)
		{
			return triggers.TryGetValue(container, out var list) ? list.FirstOrDefault(t => id is string name ? t.Name == name : id is uint n && Strings.Hash(t.Name) == n) : null;
		}

		/// <summary>Runs an action at the end of the frame given (the next one at the earliest).</summary>
		static void At(uint frame, Action action)
		{
			Loop.Later(() =>
			{
				if (Clock.Frame < frame)
					At(frame, action);
				else
					action();
			});
		}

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
			{
				info.FreeAreaInfo = request.FreeAreaInfo;
				Dispatcher.Keep(request, "via.wwise.RequestInfo::IsValid", true);
			}
			Dispatcher.Get<Action<via.wwise.PostedEventInfo>>(null, "via.wwise.WwiseManager::PostedEvent", null)?.Invoke(info);
			float length = self is via.wwise.WwiseContainer ? Find(self, id)?.Length ?? 0 : 0;
			At(Clock.Frame + Math.Max(1u, (uint)Math.Ceiling(length / Clock.Step - 0.001f)), () =>
			{
				request?.EndOfEventCallback?.Invoke(request);
				Dispatcher.Get<Action<uint>>(null, "via.wwise.WwiseManager::EndOfEvent", null)?.Invoke(info.RequestId);
			});
			return info.RequestId;
		}

		static Dictionary<uint, string> names;

		/// <summary>An event id's name: the name in the game's id tables (app/src/wwise) whose hash it is.</summary>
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
			Dispatcher.On("via.wwise.WwiseContainer::get_Triggers", (self, a) => triggers.GetOrCreateValue(self));
			Dispatcher.On("via.wwise.WwiseContainer::exists", (self, a) => Find(self, a[0]) != null);
		}
	}
}
