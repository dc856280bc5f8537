/*
 * Exposes the current domain, which it gets from the current thread, and keeps its list of
 * unhandled-exception handlers in one delegate field. Handlers are added and removed without
 * locks. The private static DefaultExceptionHandler delivers an exception to that list.
 */
using System.Reflection;
using System.Threading;
using System.Runtime.CompilerServices;

namespace System {
	public sealed class AppDomain : MarshalByRefObject {
		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern Assembly[] GetAssemblies ();
	
		public static AppDomain CurrentDomain {
			get {
				return Thread.GetDomain ();
			}
		}

		/// <summary>
		/// Backing delegate for UnhandledException, possibly combined from several handlers; null
		/// when no handlers are subscribed.
		/// </summary>
		UnhandledExceptionEventHandler p;

		static void DefaultExceptionHandler (Exception e)
		{
			// The false argument marks the exception as not terminating.
			UnhandledExceptionEventArgs args = new UnhandledExceptionEventArgs (e, false);

			AppDomain domain = CurrentDomain;
				
		        // Copying the field to a local means the null check and the call see the same
		        // list, even if another thread removes the last handler in between.
		        UnhandledExceptionEventHandler del = domain.p;
			if (del != null) {
				del (domain, args);
			}
		}

		public event UnhandledExceptionEventHandler UnhandledException {
			add {
				// Compare-and-swap retry: build the combined delegate from a snapshot, publish it
				// only if p still holds that snapshot, and otherwise retry with the value
				// CompareExchange returned.
				UnhandledExceptionEventHandler p1 = p, p2;
				
				do {
					p2 = p1;
					UnhandledExceptionEventHandler p3 = (UnhandledExceptionEventHandler) Delegate.Combine (p2, value);
					p1 = Interlocked.CompareExchange (ref p, p3, p2);
				} while (p1 != p2);
			}
			remove {
				UnhandledExceptionEventHandler p1 = p, p2;
				
				do {
					p2 = p1;
					UnhandledExceptionEventHandler p3 = (UnhandledExceptionEventHandler) Delegate.Remove (p2, value);
					p1 = Interlocked.CompareExchange (ref p, p3, p2);
				} while (p1 != p2);
			}
		}
	}
}
