/*
 * Gives read access to a runtime-owned group of behaviors. The scalar properties come straight
 * from the host, and the two dependency lists appear as read-only IList<int> views. Each view
 * holds only a reference to its group and forwards every read to a count getter and an index
 * getter. It re-queries the count on each call, so nothing is cached and results track the group's
 * current state. Every mutating list member throws NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via
{
	[via.attribute.NativeType]
	public class BehaviorGroup
	{
		#region property
		public extern int ID { get; }
		public extern uint Count { get; }
		public extern uint UpdateRangeCount { get; }
		public extern uint LateUpdateRangeCount { get; }
		public extern string Name { get; }
		#endregion

		#region wrapper
		/// <summary>
		/// Read-only list over the update dependency entries. Count, the indexer, IndexOf,
		/// Contains, CopyTo and enumeration all call getUpdateDependencyGroupCount and
		/// getUpdateDependencyGroup afresh.
		/// </summary>
		public class WrappedArrayContainer_UpdateDependencyGroup : IList<int>
		{
			private BehaviorGroup _object;
			public WrappedArrayContainer_UpdateDependencyGroup(BehaviorGroup v) { _object = v; }
			/// <summary>
			/// Reads the count once when enumeration starts, then yields positions 0 to count-1
			/// lazily, with one internal call per element.
			/// </summary>
			public IEnumerator<int> GetEnumerator() { for (int count = (int)(_object.getUpdateDependencyGroupCount()), i = 0; i < count; ++i) { yield return _object.getUpdateDependencyGroup(i); } }
			IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
			public void Add(int item) { throw new NotSupportedException(); }
			public void Clear() { throw new NotSupportedException(); }
			public bool Contains(int item) { return IndexOf(item) != -1; }
			/// <summary>
			/// Writes every entry into dst starting at arrayIndex, so dst needs count free slots
			/// from that point. For example, count 3 and arrayIndex 2 fill dst[2], dst[3] and
			/// dst[4], and an array that is too short makes the write throw.
			/// </summary>
			public void CopyTo(int[] dst, int arrayIndex) { int i = 0, count = (int)(_object.getUpdateDependencyGroupCount()); for (int j = 0; j < count; ++j) { dst[arrayIndex + i] = _object.getUpdateDependencyGroup(j); ++i; } }
			public bool Remove(int item) { throw new NotSupportedException(); }
			public int Count { get { return (int)(_object.getUpdateDependencyGroupCount()); } }
			public bool IsReadOnly { get { return true; } }
			/// <summary>
			/// Linear scan that returns the first matching position. It returns -1 when the item is
			/// absent or the count is 0, and Contains relies on that -1.
			/// </summary>
			public int IndexOf(int item) { int count = (int)(_object.getUpdateDependencyGroupCount()); for (int i=0; i < count; ++i) { if (item == _object.getUpdateDependencyGroup(i)) return i; } return -1; }
			public void Insert(int index, int item) { throw new NotSupportedException(); }
			public void RemoveAt(int index) { throw new NotSupportedException(); }
			/// <summary>
			/// Checks the range before the internal call: with count 2, indices 0 and 1 are
			/// returned, while -1 or 2 throw ArgumentOutOfRangeException. The setter always throws.
			/// </summary>
			public int this[int index] { get { int count = (int)(_object.getUpdateDependencyGroupCount()); if (index < 0 || index >= count) throw new ArgumentOutOfRangeException(); return _object.getUpdateDependencyGroup(index); } set { throw new NotSupportedException(); } }
		}
		/// <summary>
		/// Same read-only view as the update variant, but it forwards to the late-update count and
		/// getter.
		/// </summary>
		public class WrappedArrayContainer_LateUpdateDependencyGroup : IList<int>
		{
			private BehaviorGroup _object;
			public WrappedArrayContainer_LateUpdateDependencyGroup(BehaviorGroup v) { _object = v; }
			public IEnumerator<int> GetEnumerator() { for (int count = (int)(_object.getLateUpdateDependencyGroupCount()), i = 0; i < count; ++i) { yield return _object.getLateUpdateDependencyGroup(i); } }
			IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
			public void Add(int item) { throw new NotSupportedException(); }
			public void Clear() { throw new NotSupportedException(); }
			public bool Contains(int item) { return IndexOf(item) != -1; }
			public void CopyTo(int[] dst, int arrayIndex) { int i = 0, count = (int)(_object.getLateUpdateDependencyGroupCount()); for (int j = 0; j < count; ++j) { dst[arrayIndex + i] = _object.getLateUpdateDependencyGroup(j); ++i; } }
			public bool Remove(int item) { throw new NotSupportedException(); }
			public int Count { get { return (int)(_object.getLateUpdateDependencyGroupCount()); } }
			public bool IsReadOnly { get { return true; } }
			public int IndexOf(int item) { int count = (int)(_object.getLateUpdateDependencyGroupCount()); for (int i=0; i < count; ++i) { if (item == _object.getLateUpdateDependencyGroup(i)) return i; } return -1; }
			public void Insert(int index, int item) { throw new NotSupportedException(); }
			public void RemoveAt(int index) { throw new NotSupportedException(); }
			public int this[int index] { get { int count = (int)(_object.getLateUpdateDependencyGroupCount()); if (index < 0 || index >= count) throw new ArgumentOutOfRangeException(); return _object.getLateUpdateDependencyGroup(index); } set { throw new NotSupportedException(); } }
		}
		#endregion

		#region wrapped
		/// <summary>
		/// Each access builds a new wrapper bound to this group. Keeping one is fine because it
		/// holds no data of its own and always reads live values.
		/// </summary>
		public WrappedArrayContainer_UpdateDependencyGroup UpdateDependencyGroup { get { return new WrappedArrayContainer_UpdateDependencyGroup(this); } }
		public WrappedArrayContainer_LateUpdateDependencyGroup LateUpdateDependencyGroup { get { return new WrappedArrayContainer_LateUpdateDependencyGroup(this); } }
		/// <summary>
		/// Marked obsolete for direct callers, yet both wrapper classes above still use this getter
		/// and its late-update counterpart for every element read.
		/// </summary>
		[System.Obsolete("method via::BehaviorGroup::getUpdateDependencyGroup() is deprecated. use wrapped property via.BehaviorGroup.UpdateDependencyGroup instead.")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern int getUpdateDependencyGroup(int index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern uint getUpdateDependencyGroupCount();
		[System.Obsolete("method via::BehaviorGroup::getLateUpdateDependencyGroup() is deprecated. use wrapped property via.BehaviorGroup.LateUpdateDependencyGroup instead.")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern int getLateUpdateDependencyGroup(int index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern uint getLateUpdateDependencyGroupCount();
		#endregion
	}
}
