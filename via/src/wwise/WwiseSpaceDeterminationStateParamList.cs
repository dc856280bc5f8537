/*
 * Native list of WwiseSpaceDeterminationStateParam objects, exposed as extern count and element
 * calls indexed by ulong and wrapped in an IList view. The view keeps only the owning list, and
 * every operation rereads the native count. Growth and shrinkage work by setting the count and
 * reading it back, and an unchanged count is raised as OutOfMemoryException after any shifted
 * slots are restored. IndexOf, Contains and Remove compare references, so a distinct object with
 * equal contents is not found.
 */
namespace via.wwise {
	[via.attribute.NativeType]
	public class WwiseSpaceDeterminationStateParamList {
		[System.Obsolete("method via::wwise::WwiseSpaceDeterminationStateParamList::getSpaceDeterminationStateParam() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationStateParamList.SpaceDeterminationStateParam instead.")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern WwiseSpaceDeterminationStateParam getSpaceDeterminationStateParam(ulong index);

		/// <summary>
		/// Each read makes a new view, and all views over this list share the same native array.
		/// </summary>
		public WrappedArrayContainer_SpaceDeterminationStateParam SpaceDeterminationStateParam {
			get { return new WrappedArrayContainer_SpaceDeterminationStateParam(this); }
		}

		/// <summary>
		/// Returned as uint; the view casts it to int for its loops and checks.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern uint getSpaceDeterminationStateParamCount();

		[System.Obsolete("method via::wwise::WwiseSpaceDeterminationStateParamList::setSpaceDeterminationStateParam() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationStateParamList.SpaceDeterminationStateParam instead.")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setSpaceDeterminationStateParam(ulong index, WwiseSpaceDeterminationStateParam data);

		/// <summary>
		/// Used for growing, shrinking and Clear, which passes 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setSpaceDeterminationStateParamCount(uint count);

		/// <summary>
		/// IList view over the native space-state array. Each call rereads the native count.
		/// </summary>
		public class WrappedArrayContainer_SpaceDeterminationStateParam : System.Collections.Generic.IList<WwiseSpaceDeterminationStateParam> {
			/// <summary>
			/// The view's only state; no elements are cached.
			/// </summary>
			WwiseSpaceDeterminationStateParamList _object;
			public WrappedArrayContainer_SpaceDeterminationStateParam(WwiseSpaceDeterminationStateParamList v) {
				_object = v;
			}

			/// <summary>
			/// Lazy iterator: the count is read once, on the first MoveNext, so items added later
			/// are not yielded.
			/// </summary>
			public System.Collections.Generic.IEnumerator<WwiseSpaceDeterminationStateParam> GetEnumerator() {
				int length = (int)_object.getSpaceDeterminationStateParamCount();
				for(int i = 0; i < length; ++i) {
					yield return _object.getSpaceDeterminationStateParam((ulong)i);
				}
			}
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
				return GetEnumerator();
			}

			public void Add(WwiseSpaceDeterminationStateParam item) {
				int length = (int)_object.getSpaceDeterminationStateParamCount();
				// Failure shows only as an unchanged count, so it is checked after the setter.
				_object.setSpaceDeterminationStateParamCount((uint)(length + 1));
				// allocation failure
				if((int)_object.getSpaceDeterminationStateParamCount() == length) {
					throw new System.OutOfMemoryException();
				}
				// Example: with 2 items the count goes to 3 and item is written to slot 2.
				_object.setSpaceDeterminationStateParam((ulong)length, item);
			}

			/// <summary>
			/// Sets the count to 0, and raises OutOfMemoryException only if a non-empty list keeps
			/// its old count.
			/// </summary>
			public void Clear() {
				int length = (int)_object.getSpaceDeterminationStateParamCount();
				_object.setSpaceDeterminationStateParamCount(0);
				// Clearing an empty list leaves the count at 0, and the guard stops that from
				// counting as failure.
				if(length != 0 && (int)_object.getSpaceDeterminationStateParamCount() == length) {
					throw new System.OutOfMemoryException();
				}
			}

			/// <summary>
			/// Reference match through IndexOf, so a null item is found when any slot is null.
			/// </summary>
			public bool Contains(WwiseSpaceDeterminationStateParam item) {
				return IndexOf(item) != -1;
			}

			/// <summary>
			/// dst and arrayIndex are not checked; a short or null array throws partway, after
			/// earlier slots are written.
			/// </summary>
			public void CopyTo(WwiseSpaceDeterminationStateParam[] dst, int arrayIndex) {
				int dstIndex = 0;
				int length = (int)_object.getSpaceDeterminationStateParamCount();
				for(int i = 0; i < length; ++i) {
					dst[arrayIndex + dstIndex] = _object.getSpaceDeterminationStateParam((ulong)i);
					++dstIndex;
				}
			}

			public bool Remove(WwiseSpaceDeterminationStateParam item) {
				int length = (int)_object.getSpaceDeterminationStateParamCount();
				for(int i = 0; i < length; ++i) {
					// The match is by reference only, and the first slot holding the instance is
					// removed.
					if((object)item == (object)_object.getSpaceDeterminationStateParam((ulong)i)) {
						// Holds the same reference as the matched slot, for the restore.
						var tmp0 = item;
						for(int j = i; j < length; ++j) {
							// Entries shift down one slot and the last slot gets null before the
							// shrink.
							_object.setSpaceDeterminationStateParam((ulong)j, j != length - 1 ? _object.getSpaceDeterminationStateParam((ulong)(j + 1)) : null);
						}
						_object.setSpaceDeterminationStateParamCount((uint)(length - 1));
						// An unchanged count after the shrink signals failure. Entries are written
						// back up, the item is restored at i, and OutOfMemoryException is thrown.
						if((int)_object.getSpaceDeterminationStateParamCount() == length) {
							for(int j = length - 2; j >= i; --j) {
								_object.setSpaceDeterminationStateParam((ulong)(j + 1), _object.getSpaceDeterminationStateParam((ulong)j));
							}
							_object.setSpaceDeterminationStateParam((ulong)i, tmp0);
							throw new System.OutOfMemoryException();
						}
						// Reached only when the count changed after the shrink.
						return true;
					}
				}
				// No slot held this reference, so nothing was changed.
				return false;
			}

			public int Count {
				get { return (int)_object.getSpaceDeterminationStateParamCount(); }
			}
			public bool IsReadOnly {
				get { return false; }
			}

			/// <summary>
			/// Returns the first slot holding the same reference, or -1; a null item matches the
			/// first null slot.
			/// </summary>
			public int IndexOf(WwiseSpaceDeterminationStateParam item) {
				int length = (int)_object.getSpaceDeterminationStateParamCount();
				for(int i = 0; i < length; ++i) {
					if((object)item == (object)_object.getSpaceDeterminationStateParam((ulong)i)) {
						return i;
					}
				}
				return -1;
			}

			/// <summary>
			/// index is not range-checked. Example: [A,B] with Insert(0, C) grows to 3, moves B to
			/// slot 2 and A to slot 1, then writes C to slot 0.
			/// </summary>
			public void Insert(int index, WwiseSpaceDeterminationStateParam item) {
				int length = (int)_object.getSpaceDeterminationStateParamCount();
				_object.setSpaceDeterminationStateParamCount((uint)(length + 1));
				if((int)_object.getSpaceDeterminationStateParamCount() == length) {
					throw new System.OutOfMemoryException();
				}
				// Copying back to front avoids overwriting. Slot length exists only because the
				// grow succeeded.
				for(int i = length - 1; i >= index; --i) {
					_object.setSpaceDeterminationStateParam((ulong)(i + 1), _object.getSpaceDeterminationStateParam((ulong)i));
				}
				_object.setSpaceDeterminationStateParam((ulong)index, item);
			}

			/// <summary>
			/// Shift-then-shrink like Remove, but addressed by position and checked against the
			/// count first.
			/// </summary>
			public void RemoveAt(int index) {
				int length = (int)_object.getSpaceDeterminationStateParamCount();
				if(index < 0 || index >= length) {
					throw new System.ArgumentOutOfRangeException();
				}
				// Removes the slot at index itself, even with an earlier duplicate reference.
				var tmp0 = _object.getSpaceDeterminationStateParam((ulong)index);
				for(int j = index; j < length; ++j) {
					// The last slot is set to null before the count drops.
					_object.setSpaceDeterminationStateParam((ulong)j, j != length - 1 ? _object.getSpaceDeterminationStateParam((ulong)(j + 1)) : null);
				}
				_object.setSpaceDeterminationStateParamCount((uint)(length - 1));
				// An unchanged count means the shrink failed; the slots are shifted back up and
				// the removed item restored at index.
				if((int)_object.getSpaceDeterminationStateParamCount() == length) {
					for(int j = length - 2; j >= index; --j) {
						_object.setSpaceDeterminationStateParam((ulong)(j + 1), _object.getSpaceDeterminationStateParam((ulong)j));
					}
					_object.setSpaceDeterminationStateParam((ulong)index, tmp0);
					throw new System.OutOfMemoryException();
				}
			}

			/// <summary>
			/// Both accessors check index against the live count; valid indexes are 0 to Count - 1.
			/// </summary>
			public WwiseSpaceDeterminationStateParam this[int index] {
				get {
					int length = (int)_object.getSpaceDeterminationStateParamCount();
					if(index < 0 || index >= length) {
						throw new System.ArgumentOutOfRangeException();
					}
					return _object.getSpaceDeterminationStateParam((ulong)(index));
				}
				set {
					int length = (int)_object.getSpaceDeterminationStateParamCount();
					if(index < 0 || index >= length) {
						throw new System.ArgumentOutOfRangeException();
					}
					_object.setSpaceDeterminationStateParam((ulong)(index), value);
				}
			}
		}
	}
}
