/*
 * Exposes garbage-collector controls and queries as static methods, each implemented by the
 * runtime through an internal call; only MaxGeneration is written in C#. AddMemoryPressure and
 * RemoveMemoryPressure take byte counts. SuppressFinalize and ReRegisterForFinalize take the
 * single object whose finalization they affect.
 */
using System;
using System.Runtime.CompilerServices;

namespace System
{
	public class GC
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void AddMemoryPressure(long bytesAllocated);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void Collect();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void Collect(int gen);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern int CollectionCount(int gen);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern int GetGeneration(object obj);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern int GetGeneration(WeakReference wo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern long GetTotalMemory(bool forceFullCollection);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void KeepAlive(object obj);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void RemoveMemoryPressure(long bytesAllocated);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void ReRegisterForFinalize(object obj);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void SuppressFinalize(object obj);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void WaitForPendingFinalizers();

		/// <summary>
		/// Returns a constant 2 rather than asking the runtime, so it never changes between calls.
		/// </summary>
		public static int MaxGeneration
		{
			get
			{
				return 2;
			}
		}
	}
}
