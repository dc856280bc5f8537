/*
 * Creates objects from a Type: both public overloads forward to one runtime call, and the generic
 * form casts its result to T.
 */
using System.Runtime.CompilerServices;

namespace System
{
	public sealed class Activator
	{
		Activator ()
		{
		}

		public static T CreateInstance <T> ()
		{
			// When T is a value type, this cast unboxes the object the runtime returns.
			return (T)createInstance (typeof (T));
		}

		public static object CreateInstance (Type type)
		{
			return createInstance (type);
		}

		[MethodImpl (MethodImplOptions.InternalCall)]
		extern static object createInstance (Type type);
	}
}
