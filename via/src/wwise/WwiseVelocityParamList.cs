/*
 * Wraps a runtime-backed velocity param array in an IList view that forwards every read and write
 * to the owner's internal calls. Unlike the other lists, the count is a uint:
 * getVelocityParamCount returns one and setVelocityParamCount takes one. Count updates are
 * therefore cast to uint, while element indices still pass as ulong. Every wrapper call re-reads
 * the count from the runtime, and a resize that leaves the count unchanged is reported as
 * OutOfMemoryException, after which Remove and RemoveAt restore the previous order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.wwise {

	[via.attribute.NativeType]
	public class WwiseVelocityParamList {

		/// <summary>
		/// Method for accessing <code>VelocityParam</code>
		/// <br/>
		///
		/// Property: VelocityParam
		/// <br/>
		/// See: via.wwise.WwiseVelocityParamList.getVelocityParam
		/// </summary>
		public WrappedArrayContainer_VelocityParam VelocityParam {
			get {
				// A fresh wrapper per read; the only state it holds is the owner reference.
				return new WrappedArrayContainer_VelocityParam(this);
			}
		}

		/// <summary>
		/// IList view whose count arithmetic goes through uint for the setter and int for the C#
		/// side.
		/// </summary>
		public class WrappedArrayContainer_VelocityParam : IList<via.wwise.WwiseVelocityParam> {
			WwiseVelocityParamList _object;
			public WrappedArrayContainer_VelocityParam(WwiseVelocityParamList v) {
				this._object = v;
			}

			/// <summary>
			/// The count is taken once at the start, fixing the number of yields.
			/// </summary>
			public IEnumerator<via.wwise.WwiseVelocityParam> GetEnumerator() {
				int count = (int)_object.getVelocityParamCount();
				for (int i = 0; i < count; ++i) {
					yield return _object.getVelocityParam((ulong)i);
				}
			}

			IEnumerator IEnumerable.GetEnumerator() {
				return this.GetEnumerator();
			}

			/// <summary>
			/// Example: count 4 is set to 5 through a uint cast, read back, and the item is written
			/// to index 4 only if the count moved.
			/// </summary>
			public void Add(via.wwise.WwiseVelocityParam item) {
				int oldCount = (int)_object.getVelocityParamCount();
				_object.setVelocityParamCount((uint)(oldCount+1));
				if ((int)_object.getVelocityParamCount() == oldCount)
					throw new OutOfMemoryException();
				_object.setVelocityParam((ulong)oldCount, item);
			}

			/// <summary>
			/// Zero needs no cast here, and the oldCount != 0 guard keeps an empty list from
			/// throwing.
			/// </summary>
			public void Clear() {
				int oldCount = (int)_object.getVelocityParamCount();
				_object.setVelocityParamCount(0);
				if (oldCount != 0 && (int)_object.getVelocityParamCount() == oldCount)
					throw new OutOfMemoryException();
			}

			public bool Contains(via.wwise.WwiseVelocityParam item) {
				return IndexOf(item) != -1;
			}

			/// <summary>
			/// Writes from dst[arrayIndex] onward with no capacity check beyond the array's own
			/// indexing.
			/// </summary>
			public void CopyTo(via.wwise.WwiseVelocityParam[] dst, int arrayIndex) {
				int j = 0;
				int count = (int)_object.getVelocityParamCount();
				for (int i = 0; i < count; ++i) {
					dst[arrayIndex+j] = _object.getVelocityParam((ulong)i);
					++j;
				}
			}

			/// <summary>
			/// Removes the first entry equal to item under ==, or returns false with the list
			/// untouched.
			/// </summary>
			public bool Remove(via.wwise.WwiseVelocityParam item) {
				// This might be computationally expensive, but try remove the item or
				// element. Returns true when succesful. must shift indices!
				int count = (int)_object.getVelocityParamCount();
				for (int i = 0; i < count; ++i) {
					if (item == _object.getVelocityParam((ulong)i)) {
						// Now shift
						var item_ = item;
						// Example with count 2 and a match at 0: slot 0 gets 1 and slot 1 gets
						// null, then the count is set to 1.
						for (int j = i; j < count; ++j) {
							_object.setVelocityParam((ulong)j, ((j == count-1) ? (null) : (_object.getVelocityParam((ulong)j+1))));
						}
						// The new count goes through a uint cast, like every velocity count
						// update.
						_object.setVelocityParamCount((uint)(count-1));
						// Check if setVelocityParamCount has executed properly
						if ((int)_object.getVelocityParamCount() == count) {
							// Reshifting the array if not
							for (int j = count - 2; j >= i; --j) {
								// Rollback runs backwards from count-2, then item refills slot i,
								// so a failed shrink leaves the same order as before.
								_object.setVelocityParam((ulong)j+1, _object.getVelocityParam((ulong)j));
							}
							_object.setVelocityParam((ulong)i, item_);
							throw new OutOfMemoryException();
						}
						return true;
					}
				}
				return false;
			}

			public int Count {
				get {
					return (int)_object.getVelocityParamCount();
				}
			}

			public bool IsReadOnly {
				get {
					return false;
				}
			}

			/// <summary>
			/// First-match search under ==; returns -1 when absent.
			/// </summary>
			public int IndexOf(via.wwise.WwiseVelocityParam item) {
				int count = (int)_object.getVelocityParamCount();
				for (int i = 0; i < count; ++i) {
					if (item == _object.getVelocityParam((ulong)i)) {
						return i;
					}
				}
				return -1;
			}

			/// <summary>
			/// Grows to count+1 before shifting. Example: count 2 and index 0 give slot 2 gets 1,
			/// slot 1 gets 0, and slot 0 gets item.
			/// </summary>
			public void Insert(int index, via.wwise.WwiseVelocityParam item) {
				int count = (int)_object.getVelocityParamCount();
				_object.setVelocityParamCount((uint)(count+1));
				if ((int)_object.getVelocityParamCount() == count)
					throw new OutOfMemoryException();

				// Now shift
				for (int j = count - 1; j >= index; --j) {
					_object.setVelocityParam((ulong)j+1, _object.getVelocityParam((ulong)j));
				}
				_object.setVelocityParam((ulong)index, item);
			}

			/// <summary>
			/// Index is checked before any write. The removed entry is held in item_ so a failed
			/// shrink can put it back at index.
			/// </summary>
			public void RemoveAt(int index) {
				// This might be computationally expensive, might have to shift indices
				// as well!
				int count = (int)_object.getVelocityParamCount();
				if (index < 0 || index >= count)
					throw new ArgumentOutOfRangeException();

				// Removes the entry at index itself, even when an equal entry comes earlier.
				var item_ = _object.getVelocityParam((ulong)index);
				for (int j = index; j < count; ++j) {
					_object.setVelocityParam((ulong)j, ((j == count-1) ? (null) : (_object.getVelocityParam((ulong)j+1))));
				}
				_object.setVelocityParamCount((uint)(count-1));
				if ((int)_object.getVelocityParamCount() == count) {
					for (int j = count - 2; j >= index; --j) {
						_object.setVelocityParam((ulong)j+1, _object.getVelocityParam((ulong)j));
					}
					_object.setVelocityParam((ulong)index, item_);
					throw new OutOfMemoryException();
				}
			}

			/// <summary>
			/// Both accessors bound the index by the live count; the setter replaces one entry
			/// without resizing.
			/// </summary>
			public via.wwise.WwiseVelocityParam this[int index] {
				get {
					int count = (int)_object.getVelocityParamCount();
					if (index < 0 || index >= count)
						throw new ArgumentOutOfRangeException();

					return _object.getVelocityParam((ulong)index);
				}

				set {
					int count = (int)_object.getVelocityParamCount();
					if (index < 0 || index >= count)
						throw new ArgumentOutOfRangeException();

					_object.setVelocityParam((ulong)index, value);
				}
			}
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[Obsolete("method via::wwise::WwiseVelocityParamList::getVelocityParam() is deprecated. use wrapped property via::wwise.WwiseVelocityParamList.VelocityParam instead.")]
		public extern via.wwise.WwiseVelocityParam getVelocityParam(ulong index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern uint getVelocityParamCount();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[Obsolete("method via::wwise::WwiseVelocityParamList::setVelocityParam() is deprecated. use wrapped property via::wwise.WwiseVelocityParamList.VelocityParam instead.")]
		public extern void setVelocityParam(ulong index, via.wwise.WwiseVelocityParam data);
		/// <summary>
		/// The wrappers confirm a resize only by comparing getVelocityParamCount with the old value
		/// after this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setVelocityParamCount(uint count);
	}
}
