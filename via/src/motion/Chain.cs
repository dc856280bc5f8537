/*
 * Wraps a runtime-side chain object: every method and property accessor is an InternalCall extern,
 * so each call runs in the host runtime and the class keeps no managed state. Groups are reached
 * by index through getGroupCount and getGroup. The nested WrappedArrayContainer_Group turns that
 * pair into a read-only IList, and a fresh one is built on each read of Group. Changing the number
 * of groups goes through setGroupCount, which the wrapper never calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.motion
{
	
	[via.attribute.NativeType]
	public class Chain : via.motion.SecondaryAnimation
	{
		[System.ObsoleteAttribute("method via::motion::Chain::getGroup() is deprecated. use wrapped property via::motion.Chain.Group instead.")]
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern ChainGroup getGroup(UInt32 idx);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern UInt32 getGroupCount();
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void restart();
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setGroupCount(UInt32 count);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void teleport(via.mat4 from, via.mat4 to);
		public extern void___ ChainUpdatedEvent
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern void__via_collision_Contact__via_physics_Collidable___ ContactEvent
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern Single BlendRate
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern Single FreezeRate
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern Single StepFrame
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern UInt32 StabilaizeNum
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern Boolean EnabledAngleLimit
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern Boolean EnabledCollision
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern Single WindPower
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern Boolean EnabledVirtualFloor
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern Single VirtualGroundTargetHeight
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
			/// <summary>
			/// Stores only the owning Chain and asks it for the count and the elements on every
			/// call. Each mutating member, and the indexer setter, throws NotSupportedException,
			/// which matches IsReadOnly returning true.
			/// </summary>
			public class WrappedArrayContainer_Group : System.Collections.Generic.IList<via.motion.ChainGroup>
			{
			    private via.motion.Chain _object;
			    public WrappedArrayContainer_Group(via.motion.Chain v) { _object = v; }
			    /// <summary>
			    /// The count is read once when enumeration starts, so a change in the group count
			    /// during the loop does not change how many indices are requested.
			    /// </summary>
			    public IEnumerator<via.motion.ChainGroup> GetEnumerator() { int len = (int)_object.getGroupCount(); for (int i = 0; i < len; ++i) yield return _object.getGroup((uint)i); }
			    IEnumerator System.Collections.IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
			    
			    public void Add(via.motion.ChainGroup item) { throw new System.NotSupportedException(); }
			    public void Clear() { throw new System.NotSupportedException(); }
			    public bool Contains(via.motion.ChainGroup item) { return IndexOf(item) != -1; }
			    /// <summary>
			    /// start rises with i, so with arrayIndex 2 and three groups the writes land in
			    /// dst[2], dst[3] and dst[4].
			    /// </summary>
			    public void CopyTo(via.motion.ChainGroup[] dst, int arrayIndex) { int start = 0; int end = (int)_object.getGroupCount(); for (int i = start; i < end; ++i) dst[arrayIndex + start++] = _object.getGroup((uint)i); }
			    public bool Remove(via.motion.ChainGroup item) { throw new System.NotSupportedException(); }
			    public int Count { get { return (int)_object.getGroupCount(); } }
			    public bool IsReadOnly { get { return true; } }
			    /// <summary>
			    /// Casting both sides to object forces a reference comparison that skips any ==
			    /// overload on ChainGroup. The first matching index is returned, or -1 if none
			    /// matches, which is what Contains tests for.
			    /// </summary>
			    public int IndexOf(via.motion.ChainGroup item) { int count = (int)_object.getGroupCount(); for (int i = 0; i < count; ++i) { if ((object)item == (object)_object.getGroup((uint)i)) { return i; } } return -1; }
			    public void Insert(int index, via.motion.ChainGroup item) { throw new System.NotSupportedException(); }
			    public void RemoveAt(int index) { throw new System.NotSupportedException(); }
			    /// <summary>
			    /// The range check runs before the uint cast, so index -1 throws here instead of
			    /// reaching getGroup as 4294967295.
			    /// </summary>
			    public via.motion.ChainGroup this[int index] { get { int count = (int)_object.getGroupCount(); if (index < 0 || index >= count) throw new System.ArgumentOutOfRangeException(); return _object.getGroup((uint)index); } set { throw new System.NotSupportedException(); } }
			}
			
			/// <summary>
			/// Each read allocates a new wrapper; since it caches nothing, a kept wrapper stays in
			/// step with later count changes.
			/// </summary>
			public WrappedArrayContainer_Group Group { get { return new WrappedArrayContainer_Group(this); } }
	}

}
