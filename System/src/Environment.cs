/*
 * Exposes process and runtime information. Tick count, processor count and stack trace come from
 * internal calls, while CurrentManagedThreadId is fixed at 0 and NewLine is a carriage return
 * followed by a line feed.
 */
using System;
using System.Runtime.CompilerServices;

namespace System
{
	internal class Environment
	{
		public static extern int TickCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public Environment()
		{
		}

		public static extern int ProcessorCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public static extern string StackTrace { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public static int CurrentManagedThreadId
		{
			get
			{
				return 0;
			}
		}

		public static string NewLine
		{
			get
			{
				return "\r\n";
			}
		}
	}
}
