/*
 * User subclass whose only addition is the constant MaxSizeSession of 16.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.browser
{
	[NativeType]
	public class UserDurango : User
	{
		public const Int32 MaxSizeSession = 16;
	}
}
