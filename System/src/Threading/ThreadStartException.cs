/*
 * Exception type for a thread start, with only a parameterless constructor.
 */
using System;
using System.Threading;

namespace System.Threading
{
	[Serializable]
	public sealed class ThreadStartException : SystemException
	{
		public ThreadStartException ()
		{
		}
	}
}
