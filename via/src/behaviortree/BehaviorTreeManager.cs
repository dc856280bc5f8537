/*
 * Static controls for the behavior tree system, where every method and property is an internal
 * call implemented by the host runtime, with no managed state kept here.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.behaviortree
{
	[NativeType]
	public static class BehaviorTreeManager
	{
		/// <summary>
		/// As a const, 128 is copied into calling assemblies at compile time, so changing it means
		/// rebuilding those callers too.
		/// </summary>
		public const uint SendComponentInfoCount = 128;
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool hasInstance();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void setPause(bool pause);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void setPause(bool pause, SystemExecGroup sysgroup);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void setPause(bool pause, SystemExecGroup sysgroup, ExecGroup group);
		public static extern System.Type TypeInfo
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public static extern bool MultiThread
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
	}
}
