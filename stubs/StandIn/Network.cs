// Engine stand-in for the online service's client side (via.network.Core, a service context and the HTTP client).
// The online service is a game's server and is not here: no server is reachable from this machine. A new HTTP
// client is made and sends nothing; a context made for the platform's service (its kind by the service type) asks
// to start and fails the frame after (OnAnsContextStartFail, a context error of a timeout in the low layer), so its
// StartSucceed stays false; a node released is let go the frame after (the context's OnNtcContextRelease, the
// client's OnNtcRelease). Traced: "network: ContextOrbisPsn: no server reachable", "network: ContextOrbisPsn released".
// Also the platform's presence (via.network.Native): a status (npPresenceWriteStatus: an NpPresenceStatus's default
// string and its strings by language) is written and done the frame after; npPresence answers whether no write is under
// way. Traced as given: "presence: user 0 "DEFAULT" ja,en: "TEXT"" (the languages that share a string on one line).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using via.network;
using via.network.service;
using via.network.utility;

namespace StandIn
{
	static class Network
	{
		static Error Failure(int cause)
		{
			var error = new Error();
			Dispatcher.Keep(error, "via.network.Error::Valid", true);
			Dispatcher.Keep(error, "via.network.Error::Level", Error.Level_Context);
			Dispatcher.Keep(error, "via.network.Error::Service", Error.Service_Context);
			Dispatcher.Keep(error, "via.network.Error::Method", Error.Method_ContextStart);
			Dispatcher.Keep(error, "via.network.Error::Cause", cause);
			return error;
		}

		static void Tell(object node, string handler, params object[] args)
		{
			Dispatcher.Get<Delegate>(node, handler, null)?.DynamicInvoke(args);
		}

		static object NewContext(ServiceType type)
		{
			Context context = type switch
			{
				ServiceType.Psn => new ContextOrbisPsn(),
				ServiceType.Live => new ContextDurangoLive(),
				ServiceType.Steam => new ContextSteam(),
				_ => new ContextLamm(),
			};
			Dispatcher.Keep(context, "via.network.service.Context::ServiceType", type);
			return context;
		}

		static object Start(Context context)
		{
			var request = new Request();
			Loop.Later(() =>
			{
				Trace.Write("network", $"{context.GetType().Name}: no server reachable");
				Tell(context, "via.network.service.Context::OnAnsContextStartFail", request, Failure(Error.Cause_CommonTimeout));
			});
			return request;
		}

		static object Release(object node)
		{
			Loop.Later(() =>
			{
				if (node is Context context)
				{
					Trace.Write("network", $"{context.GetType().Name} released");
					Tell(context, "via.network.service.Context::OnNtcContextRelease", Failure(Error.Cause_CommonActiveRelease));
				}
				else if (node is HttpClient)
					Tell(node, "via.network.utility.HttpClient::OnNtcRelease");
			});
			return null;
		}

		static readonly ConditionalWeakTable<object, List<(string Language, string Text)>> localized =
			new ConditionalWeakTable<object, List<(string Language, string Text)>>();
		static bool writing;

		static object Write(string status)
		{
			writing = true;
			Trace.Write("presence", status);
			Loop.Later(() => writing = false);
			return true;
		}

		static string Status(object status)
		{
			return $"\"{Dispatcher.Get<string>(status, "via.network.Native+NpPresenceStatus::DefaultStatusStr", null)}\""
				+ string.Concat(localized.GetOrCreateValue(status).GroupBy(s => s.Text).Select(g => $" {string.Join(",", g.Select(s => s.Language))}: \"{g.Key}\""));
		}

		internal static void Register()
		{
			const string presence = "via.network.Native+NpPresenceStatus::";
			Dispatcher.On(presence + "addLocalizedStr", (self, a) => { localized.GetOrCreateValue(self).Add(((string)a[0], (string)a[1])); return null; });
			Dispatcher.On("via.network.Native::npPresence", (self, a) => !writing);
			Dispatcher.On("via.network.Native::npPresenceWriteStatus", (self, a) => Write($"user {a[0]} {Status(a[1])}"));
			Dispatcher.On("via.network.Core::hasInstance", (self, a) => true);
			Dispatcher.On("via.network.Core::newHttpClient", (self, a) => new HttpClient());
			Dispatcher.On("via.network.Core::newContext", (self, a) => NewContext((ServiceType)a[1]));
			Dispatcher.On("via.network.service.Context::reqStart", (self, a) => Start((Context)self));
			Dispatcher.On("via.network.NodeObject::releaseNode", (self, a) => Release(self));
		}
	}
}
