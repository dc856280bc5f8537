/*
 * Exposes a static behavior manager whose methods and properties are all extern and have no
 * managed body; the only managed logic is a read-only list view over its behavior groups. That
 * view keeps no state of its own. Each of its members asks getBehaviorGroupCount for the current
 * count and then fetches groups by index with getBehaviorGroup, so results follow the manager's
 * contents at the time of each call. Any operation that would change the list throws
 * NotSupportedException.
 */
using via.attribute;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
#pragma warning disable 0108 // Member hides inherited member

namespace via {
	[NativeType]
	public static class BehaviorManager {
		public static extern Type TypeInfo { get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static void dump();

		[MethodImpl(MethodImplOptions.InternalCall), Obsolete("method via::BehaviorManager::getBehaviorGroup() is deprecated. use wrapped property via.BehaviorManager.BehaviorGroup instead.")]
		public extern static BehaviorGroup getBehaviorGroup(int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static uint getBehaviorGroupCount();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static bool hasInstance();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static void setGroupName(int groupId, string name);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static void setLateUpdateOrder(int groupId, int[] dependIdTbl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static void setUpdateOrder(int groupId, int[] dependIdTbl);

		public extern static bool ParallelExecute { get; set; }

		public extern static bool DynamicScheduling { get; set; }

		public extern static uint ParallelUnit { get; set; }

		public extern static bool DynamicSorting { get; set; }


		/// <summary>
		/// Builds a new, stateless container on every read, so any two reads give equivalent live
		/// views over the same manager.
		/// </summary>
		public static WrappedArrayContainer_BehaviorGroup BehaviorGroup { get { return new WrappedArrayContainer_BehaviorGroup(); } }

		public class WrappedArrayContainer_BehaviorGroup : IList<BehaviorGroup> {
			public IEnumerator<BehaviorGroup> GetEnumerator() {
				// The count is read once, when enumeration starts, so groups added or removed
				// afterwards do not change how many items this loop yields.
				int ArrayLength = (int)BehaviorManager.getBehaviorGroupCount();

				for (int i = 0; i < ArrayLength; ++i) {
					yield return BehaviorManager.getBehaviorGroup(i);
				}
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
				return GetEnumerator();
			}

			public void Add(BehaviorGroup item) {
				throw new NotSupportedException();
			}

			public void Clear() {
				throw new NotSupportedException();
			}

			public bool Contains(BehaviorGroup item) {
				// Delegates to IndexOf, so it matches by reference identity in the same way.
				return IndexOf(item) != -1;
			}

			/// <summary>
			/// Writes Count elements starting at dst[arrayIndex], with the destination slot
			/// advancing in step with the group index. If dst is too short, array indexing throws
			/// IndexOutOfRangeException after the earlier slots are already filled.
			/// </summary>
			public void CopyTo(BehaviorGroup[] dst, int arrayIndex) {
				int index = 0;
				int ArrayLength = (int)BehaviorManager.getBehaviorGroupCount();

				for (int i = 0; i < ArrayLength; ++i) {
					dst[arrayIndex + index] = BehaviorManager.getBehaviorGroup(i);
					++index;
				}
			}

			public bool Remove(BehaviorGroup item) {
				throw new NotSupportedException();
			}

			public int Count { get { return (int)BehaviorManager.getBehaviorGroupCount(); } }

			public bool IsReadOnly { get { return true; } }

			public int IndexOf(BehaviorGroup item) {
				int ArrayLength = (int)BehaviorManager.getBehaviorGroupCount();
				for (int i = 0; i < ArrayLength; ++i) {
					// Matches the same object only, not an equal one. A null item matches only an
					// index whose getter returns null.
					if (ReferenceEquals(item, BehaviorManager.getBehaviorGroup(i))) return i;
				}

				return -1;
			}

			public void Insert(int index, BehaviorGroup item) {
				throw new NotSupportedException();
			}

			public void RemoveAt(int index) {
				throw new NotSupportedException();
			}

			public BehaviorGroup this[int index] {
				get {
					int ArrayLength = (int)BehaviorManager.getBehaviorGroupCount();
					// Example: with 3 groups, index 2 returns getBehaviorGroup(2), while 3 or -1
					// throws before the getter is reached.
					if (index < 0 || index >= ArrayLength) throw new ArgumentOutOfRangeException();

					return BehaviorManager.getBehaviorGroup(index);
				}

				set {
					throw new NotSupportedException();
				}

			}
		}
	}
} // via
