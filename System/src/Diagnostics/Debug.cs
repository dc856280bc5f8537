/*
 * Provides assertion entry points. Each managed overload forwards to the runtime-implemented
 * three-argument Assert and passes null for any missing message; the params overload first builds
 * the detail text with string.Format.
 */
using System.Runtime.CompilerServices;

namespace System.Diagnostics
{
	public static class Debug
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void Assert(bool condition, string message, string detailMessage);

		public static void Assert(bool condition)
		{
			Assert(condition, null, null);
		}

		public static void Assert(bool condition, string message)
		{
			Assert(condition, message, null);
		}

		public static void Assert(bool condition, string message, string detailMessageFormat, params object[] args)
		{
			Assert(condition, message, string.Format(detailMessageFormat, args));
		}
	}
}
