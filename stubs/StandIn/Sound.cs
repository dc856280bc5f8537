// Engine stand-in for the sound engine's events (via.wwise): an event's id from its name, and the end of an event
// posted with a request. An id from a name follows the game's id tables (001_app/src/wwise: each id is via.str.makeHash
// of its name). There is no sound bank here, so an event has no length: it ends at the end of the frame after it is
// posted, when the request's EndOfEventCallback is called. A posted event is told to WwiseManager.PostedEvent (its id,
// a request id, the object it sounds on, the trigger's target or that object, and where) and its end to
// WwiseManager.EndOfEvent with that request id.
using System;
using System.Linq;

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

		internal static void Register()
		{
			Dispatcher.On("via.wwise.WwiseDriver::getIdFromString", (self, a) => Strings.Hash((string)a[0]));
			Dispatcher.On("via.wwise.WwiseManager::postEvent", Post);
			Dispatcher.On("via.wwise.WwiseContainer::trigger", Post);
		}
	}
}
