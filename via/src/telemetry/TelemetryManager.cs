/*
 * Static telemetry entry point with hasInstance, update and finalize calls and a Ready flag.
 * createRequest returns a Request for a collection string, and the Event callback property's type
 * names an EventType and an EventArg, which carries no data.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using via.attribute;
using via.telemetry;

namespace via.telemetry
{
	[NativeType()]
	public static class TelemetryManager
	{
		[NativeType ()]
		public class EventArg
		{
		}

		[NativeType ()]
		public enum EventType
		{
			Ready,
			/// <summary>
			/// Activated shares the value 0 with Ready, so a handler cannot tell the two names
			/// apart; Deactivated is 1.
			/// </summary>
			Activated = Ready,
			Deactivated,
		}

		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern
		static Request createRequest (string collectionStr);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern
		static void finalize ();

		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern
		static bool hasInstance ();

		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern
		static void update ();

		public extern
		static Type TypeInfo { get; }

		public extern
		static void__via_telemetry_TelemetryManager_EventType__via_telemetry_TelemetryManager_EventArg_ Event { get; set; }

		public extern
		static bool Ready { get; }
	}
}
