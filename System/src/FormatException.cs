/*
 * Internal SystemException subtype whose three constructors forward an optional message and inner
 * exception to the base class.
 */
using System;

namespace System
{
	internal class FormatException : SystemException
	{
		public FormatException()
		{
		}

		public FormatException(string message) : base(message)
		{
		}

		public FormatException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
