// Engine stand-in for the sound engine's events (via.wwise): an event's id from its name, and the
// end of an event posted with a request. An id from a name follows the game's id tables
// (001_app/src/wwise: each id is via.str.makeHash of its name). There is no sound bank here, so an
// event has no length: it ends at the end of the frame after it is posted, when the request's
// EndOfEventCallback is called.
using System;
using System.Linq;

namespace StandIn
{
	static class Sound
	{
		/// <summary>An event posted with the request in args is played; its request hears of its end.</summary>
		static object Post(object self, object[] args)
		{
			if (args.OfType<via.wwise.RequestInfo>().FirstOrDefault() is via.wwise.RequestInfo request)
				Loop.Later(() =>
				{
					request.EndOfEventCallback?.Invoke(request);
				});
			return null;
		}

		internal static void Register()
		{
			Dispatcher.On("via.wwise.WwiseDriver::getIdFromString", (self, a) => Strings.Hash((string)a[0]));
			Dispatcher.On("via.wwise.WwiseManager::postEvent", Post);
			Dispatcher.On("via.wwise.WwiseContainer::trigger", Post);
		}
	}
}
