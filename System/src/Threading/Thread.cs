/*
 * Managed face of a thread whose lifecycle work (creation, start, join, abort, suspend, resume,
 * sleep and state queries) is done by runtime internal calls. Each public constructor passes its
 * start delegate and a stack size to createThread, with 0x20000 used when the caller gives none.
 * Apartment state lives only in a managed field with plain get and set methods, and GetDomain
 * returns one static AppDomain shared by every thread.
 */
using System;
using System.Runtime.CompilerServices;

namespace System.Threading
{
	public sealed class Thread
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		extern ~Thread();
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public extern void Start();
		[MethodImplAttribute (MethodImplOptions.InternalCall)]
		public extern void Start (object arg);
		
		public ApartmentState GetApartmentState ()
		{
			return mApartmentState;
		}
		
		/// <summary>
		/// Only stores the value; nothing shown here applies it to the running thread.
		/// </summary>
		public void SetApartmentState (ApartmentState state)
		{
			mApartmentState = state;
		}
		
		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern void Abort ();
		
		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern void Suspend ();
		
		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern void Resume ();
		
		[MethodImplAttribute (MethodImplOptions.InternalCall)]
		public extern void Join ();
		
		[MethodImplAttribute (MethodImplOptions.InternalCall)]
		public extern bool Join (int millisecondsTimeout);
		
		[MethodImplAttribute (MethodImplOptions.InternalCall)]
		public extern bool Join (TimeSpan timeout);
		
		[MethodImplAttribute (MethodImplOptions.InternalCall)]
		public static extern void Sleep (int millisecondsTimeout);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		private extern void createThread(object deg, int maxStackSize);
		
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		private static extern void ThreadStartInvoke(object deg, object param);
		
		public Thread (ThreadStart start)
		{
			// Default stack size; the overloads taking maxStackSize forward the caller's value
			// unchanged, with no check here.
			createThread(start, 0x20000);
		}
		
		public Thread (ThreadStart start, int maxStackSize)
		{
			createThread(start, maxStackSize);
		}
		
		public Thread (ParameterizedThreadStart start)
		{
			createThread(start, 0x20000);
		}
		
		public Thread (ParameterizedThreadStart start, int maxStackSize)
		{
			createThread(start, maxStackSize);
		}
		
		public extern bool IsAlive 
		{ 
			[MethodImpl (MethodImplOptions.InternalCall)]
			get; 
		}
		
		public extern int ManagedThreadId
		{ 
			[MethodImpl (MethodImplOptions.InternalCall)]
			get;
		}
		
		public extern string Name 
		{ 
			[MethodImpl (MethodImplOptions.InternalCall)]
			get; 
			[MethodImpl (MethodImplOptions.InternalCall)]
			set;
		}
		

		public static extern Thread CurrentThread {
			[MethodImplAttribute (MethodImplOptions.InternalCall)]
			get;
		}

		public extern ThreadState ThreadState {
			[MethodImplAttribute (MethodImplOptions.InternalCall)]
			get;
		}
		
		public static AppDomain GetDomain ()
		{
			return mAppDomain;
		}
		
		/// <summary>
		/// Created once at type initialization, so every call to GetDomain on any thread returns
		/// this same instance.
		/// </summary>
		static AppDomain mAppDomain = new AppDomain ();
		string mThreadName;
		ThreadStart mThreadStart;
		object mThreadParam;
		System.IntPtr mThreadPtr;
		int mThreadId;
		ThreadState mThreadState;
		ApartmentState mApartmentState;
		
		/// <summary>
		/// Sets the starting state for a thread known only by its id: unstarted, unknown apartment
		/// and a fixed default name.
		/// </summary>
		private Thread (int threadId)
		{
			mThreadId = threadId;
			mThreadState = ThreadState.Unstarted;
			mApartmentState = ApartmentState.Unknown;
			mThreadName = "ManagedThread";
		}
	}
}
