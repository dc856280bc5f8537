/*
 * Handle returned by TelemetryManager.createRequest. save takes a unique string and a payload
 * string and returns bool, load takes a unique string, and search takes an expression.
 * queryMachineId supersedes the obsolete queryUniqueId.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.telemetry
{
	[NativeType()]
	public class Request
	{
		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern
		string load (string uniqueStr);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern
		string queryMachineId ();

		[MethodImpl (MethodImplOptions.InternalCall)]
		[Obsolete ("This function will be removed in near-future release.  Use queryMachineId instead.")]
		public extern
		string queryUniqueId ();

		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern
		bool save (string uniqueStr,
		           string payloadStr);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern
		string search (string expressionStr);

		public extern
		string[] UniqueIdTbl { get; }
	}
}
