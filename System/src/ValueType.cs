/*
 * Declares the base of value types, which leaves equality and hashing to the runtime and takes
 * ToString from Object.
 */
using System.Runtime.CompilerServices;

namespace System
{
	[Serializable]
	public abstract class ValueType
	{
		[MethodImpl (MethodImplOptions.InternalCall)]
		public override extern bool Equals (object obj);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public override extern int GetHashCode ();

		public override string ToString ()
		{
			// Object.ToString is itself a runtime call, so this override adds no behaviour of its
			// own.
			return base.ToString ();
		}

		protected ValueType ()
		{
		}
	}
}
