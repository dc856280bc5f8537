/*
 * Declares the delegate base types. Equality, hashing, Combine, Remove and the == and != operators
 * are runtime calls, so every delegate comparison, including null checks on event fields, goes
 * through the runtime. The base GetInvocationList wraps the delegate alone, and MulticastDelegate
 * hands that method to the runtime so that combined lists can report every member.
 */
using System.Runtime.CompilerServices;

namespace System {

	[Serializable]
	public abstract class Delegate
	{
		[MethodImpl (MethodImplOptions.InternalCall)]
		public override extern bool Equals (object obj);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public override extern int GetHashCode ();

		[MethodImpl (MethodImplOptions.InternalCall)]
		public static extern Delegate Combine (Delegate a, Delegate b);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public static extern Delegate Remove (Delegate source, Delegate value);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public static extern Delegate RemoveAll (Delegate source, Delegate value);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public static extern bool operator == (Delegate d1, Delegate d2);
		
		[MethodImpl (MethodImplOptions.InternalCall)]
		public static extern bool operator != (Delegate d1, Delegate d2);

		public virtual Delegate[] GetInvocationList ()
		{
			// A plain delegate lists only itself: the result always holds exactly one element.
			Delegate[] dlist = new System.Delegate [1];
			dlist [0] = this;
			return dlist;
		}
		
		protected Delegate ()
		{
		}
	}


	[Serializable]
	public class MulticastDelegate : Delegate
	{
		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern MulticastDelegate ();

		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern void Invoke (object id);
		
		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern void BeginInvoke (object a0, object a1, object a2);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern void EndInvoke (object id);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public override extern Delegate[] GetInvocationList ();

		/// <summary>
		/// These constructors have empty bodies; any binding of target and method is not done here.
		/// </summary>
		public MulticastDelegate (object a, string b)
		{
		}

		public MulticastDelegate (Type a, string b)
		{
		}
	}
}
