/*
 * Exception type for a thread state, with only a parameterless constructor.
 */
using System;

namespace System.Threading
{
	[Serializable]
	public class ThreadStateException : SystemException
	{
		public ThreadStateException ()
		{
		}
	}
}
