/*
 * Internal ArithmeticException subtype whose three constructors forward no message, a message, or
 * a message plus inner exception to the base class.
 */
using System;

namespace System
{
	internal class DivideByZeroException : ArithmeticException
	{
		public DivideByZeroException()
		{
		}

		public DivideByZeroException(string message) : base(message)
		{
		}

		public DivideByZeroException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
