/*
 * Public, serializable SystemException subtype whose three constructors forward an optional
 * message and inner exception to the base class.
 */
using System;

namespace System
{
	[Serializable]
	public class IndexOutOfRangeException : SystemException
	{
		public IndexOutOfRangeException()
		{
		}

		public IndexOutOfRangeException(string message) : base(message)
		{
		}

		public IndexOutOfRangeException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
