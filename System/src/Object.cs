/*
 * Declares the root type. Nearly every member is a runtime call; only the static Equals has a
 * managed body.
 */
using System.Runtime.CompilerServices;

namespace System
{
	public class Object
	{

		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern Object ();

		[MethodImpl (MethodImplOptions.InternalCall)]
		public virtual extern bool Equals (object obj);

		public static bool Equals (object objA, object objB)
		{
			// Two nulls are equal, and a null first argument never equals a non-null one;
			// otherwise the result comes from the virtual Equals of objA.
			if (objA == null)
				return objB == null;
			return objA.Equals (objB);
		}

		[MethodImpl (MethodImplOptions.InternalCall)]
		public static extern bool ReferenceEquals (object objA, object objB);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public virtual extern int GetHashCode ();

		[MethodImpl (MethodImplOptions.InternalCall)]
		public virtual extern string ToString ();

		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern Type GetType ();

		[MethodImpl (MethodImplOptions.InternalCall)]
		protected virtual extern void Finalize ();

		[MethodImpl (MethodImplOptions.InternalCall)]
		protected extern object MemberwiseClone ();
	}
}
