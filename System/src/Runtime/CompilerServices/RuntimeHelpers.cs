/*
 * Declares runtime internal calls for initializing an array from a field handle, getting an
 * object's value and running a type's class constructor. None of them has a C# body, so their
 * behavior lives entirely in the runtime.
 */
namespace System.Runtime.CompilerServices
{
	using System;
	using System.Runtime.ConstrainedExecution;
	using System.Security.Permissions;

	internal class RuntimeHelpers
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern void InitializeArray(Array a, RuntimeFieldHandle handle);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern object GetObjectValue(object obj);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern void RunClassConstructor(RuntimeTypeHandle type);
	}
}
