/*
 * Exposes a native keyframe controller, made up of an Init flag and a resizable list of per-entry
 * KeyframeControlData settings whose values live in the runtime. The Data view turns IList
 * operations into sequences of getDataCount, setDataCount, getData and setData calls. After each
 * resize it reads the count back and treats an unchanged count as a failed allocation, reported as
 * OutOfMemoryException. Before throwing, removals undo their element shifts so the list is left as
 * it was. Items are matched with ==, which KeyframeControlData does not overload, so matching is
 * by reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.havok
{
	[NativeType]
	public class KeyframeControllerComponent : HavokControl
	{
		/// <summary>
		/// Settings for one entry of the Data list. Every property is extern, so reads and writes
		/// go directly to the runtime.
		/// </summary>
		[NativeType]
		public class KeyframeControlData
		{
			public extern String BodyName
			{
				get;
				set;
			}

			public extern float HierarchyGain
			{
				get;
				set;
			}

			public extern float VelocityDamping
			{
				get;
				set;
			}

			public extern float AccelerationGain
			{
				get;
				set;
			}

			public extern float VelocityGain
			{
				get;
				set;
			}

			public extern float PositionGain
			{
				get;
				set;
			}

			public extern float PositionMaxLinearVelocity
			{
				get;
				set;
			}

			public extern float PositionMaxAngularVelocity
			{
				get;
				set;
			}

			public extern float SnapGain
			{
				get;
				set;
			}

			public extern float SnapMaxLinearVelocity
			{
				get;
				set;
			}

			public extern float SnapMaxAngularVelocity
			{
				get;
				set;
			}

			public extern float SnapMaxLinearDistance
			{
				get;
				set;
			}

			public extern float SnapMaxAngularDistance
			{
				get;
				set;
			}

		}

		public extern bool Init
		{
			get;
			set;
		}

		[Obsolete("method via::havok::KeyframeControllerComponent::getData() is deprecated. use wrapped property via::havok.KeyframeControllerComponent.Data instead.")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern KeyframeControlData getData(uint idx);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern uint getDataCount();

		[Obsolete("method via::havok::KeyframeControllerComponent::setData() is deprecated. use wrapped property via::havok.KeyframeControllerComponent.Data instead.")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setData(uint idx, KeyframeControlData data);

		/// <summary>
		/// Resizes the native list. The Data view reads getDataCount back afterwards to learn
		/// whether the resize took effect.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setDataCount(uint size);

		public WrappedArrayContainer_Data Data
		{
			get
			{
				return new WrappedArrayContainer_Data(this);
			}
		}
		/// <summary>
		/// Mutable IList view over the Data entries. It holds only the component and caches nothing
		/// between calls.
		/// </summary>
		public class WrappedArrayContainer_Data : IList<KeyframeControlData>, ICollection<KeyframeControlData>, IEnumerable, IEnumerable<KeyframeControlData>
		{
			private KeyframeControllerComponent _object;

			public WrappedArrayContainer_Data(KeyframeControllerComponent v) { this._object = v; }

			public IEnumerator<KeyframeControlData> GetEnumerator()
			{
				var length = (int)_object.getDataCount();
				for (var i = 0; i < length; ++i)
				{
					yield return _object.getData((uint)i);
				}
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			/// <summary>
			/// Grows the list first, then writes. For example, with 2 entries the count is set to
			/// 3; if it reads back as 3, item is stored at index 2. If it still reads 2, nothing is
			/// written and OutOfMemoryException is thrown.
			/// </summary>
			public void Add(KeyframeControlData item)
			{
				var pre_count = (int)_object.getDataCount();
				_object.setDataCount((uint)(pre_count + 1));
				if ((int)_object.getDataCount() == pre_count)
					throw new OutOfMemoryException();
				_object.setData((uint)pre_count, item);
			}

			/// <summary>
			/// Shrinks the list to 0. An already empty list never throws; a non-empty one throws
			/// only if the count reads back unchanged.
			/// </summary>
			public void Clear()
			{
				var pre_count = (int)_object.getDataCount();
				_object.setDataCount(0);
				if (pre_count != 0 && (int)_object.getDataCount() == pre_count)
					throw new OutOfMemoryException();
			}

			public bool Contains(KeyframeControlData item)
			{
				return IndexOf(item) != -1;
			}

			public void CopyTo(KeyframeControlData[] dst, int arrayIndex)
			{
				int iArr = 0;
				int count = Count;
				for (int i = 0; i < count; ++i, ++iArr)
				{
					dst[arrayIndex + iArr] = _object.getData((uint)i);
				}
			}

			/// <summary>
			/// Finds the first entry reference-equal to item, shifts later entries down one slot,
			/// nulls the last slot and shrinks by one. For example, 4 entries with a match at 1:
			/// slot 1 gets slot 2, slot 2 gets slot 3, slot 3 gets null, then the count becomes 3.
			/// Returns false with no changes when nothing matches.
			/// </summary>
			public bool Remove(KeyframeControlData item)
			{
				var count = (int)_object.getDataCount();
				for (var i = 0; i < count; ++i)
				{
					if (item == _object.getData((uint)i))
					{
						// item is the matched entry itself, so it can refill slot i if the shrink
						// fails.
						var preserved_value = item;
						for (var z = i; z < count; ++z)
						{
							_object.setData((uint)z, z == count - 1 ? null : _object.getData((uint)(z + 1)));
						}
						_object.setDataCount((uint)(count - 1));
						if ((int)_object.getDataCount() == count)
						{
							// Undo path for when the count did not drop. Entries shift back up
							// from the end; for example, with count 4 and i 1, slot 2 moves to 3
							// and slot 1 moves to 2, then slot 1 gets item back. This restores the
							// original list before the throw.
							for (var z = count - 2; z >= i; --z)
							{
								_object.setData((uint)(z + 1), _object.getData((uint)z));
							}
							_object.setData((uint)i, preserved_value);
							throw new OutOfMemoryException();
						}
						return true;
					}
				}
				return false;
			}

			public Int32 Count
			{
				get
				{
					return (Int32)_object.getDataCount();
				}
			}

			/// <summary>
			/// False because Add, Insert, Remove, RemoveAt, Clear and the indexer setter all change
			/// the native list.
			/// </summary>
			public bool IsReadOnly { get { return false; } }

			public Int32 IndexOf(KeyframeControlData item)
			{
				var count = (int)_object.getDataCount();
				for (var i = 0; i < count; ++i)
				{
					if (item == _object.getData((uint)i))
						return i;
				}
				return -1;
			}

			/// <summary>
			/// Grows the list by one, moves entries from index onward up one slot starting from the
			/// end, then stores item. For example, 3 entries and index 1: the count becomes 4, slot
			/// 3 gets slot 2, slot 2 gets slot 1, and slot 1 gets item. An index equal to the old
			/// count appends.
			/// </summary>
			public void Insert(Int32 index, KeyframeControlData item)
			{
				var pre_count = (int)_object.getDataCount();
				_object.setDataCount((uint)(pre_count + 1));
				if ((int)_object.getDataCount() == pre_count)
					throw new OutOfMemoryException();
				for (var z = pre_count - 1; z >= index; --z)
				{
					_object.setData((uint)(z + 1), _object.getData((uint)z));
				}
				_object.setData((uint)index, item);
			}

			/// <summary>
			/// Checks the range before changing anything, then removes like Remove. The entry read
			/// from slot index is saved so a failed shrink can put it back.
			/// </summary>
			public void RemoveAt(Int32 index)
			{
				var count = (int)_object.getDataCount();
				if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
				// Removes the entry at index itself; later entries shift down one slot.
				var preserved_value = _object.getData((uint)index);
				for (var z = index; z < count; ++z)
				{
					_object.setData((uint)z, z == count - 1 ? null : _object.getData((uint)(z + 1)));
				}
				_object.setDataCount((uint)(count - 1));
				if ((int)_object.getDataCount() == count)
				{
					for (var z = count - 2; z >= index; --z)
					{
						_object.setData((uint)(z + 1), _object.getData((uint)z));
					}
					_object.setData((uint)index, preserved_value);
					throw new OutOfMemoryException();
				}
			}

			public KeyframeControlData this[Int32 index]
			{
				get
				{
					var count = (int)_object.getDataCount();
					if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
					return _object.getData((uint)index);
				}
				// The setter only replaces an existing slot and never resizes, so index must
				// already be below Count.
				set
				{
					var count = (int)_object.getDataCount();
					if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
					_object.setData((uint)index, value);
				}
			}
		}

	}
}
