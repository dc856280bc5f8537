/*
 * Exposes two arrays held by the engine, one of physics parameters and one of body-material
 * parameters, through native getter, setter and count calls, and puts a standard IList view over
 * each. The BodyMaterial and PhysicsParam properties return a new wrapper on every access, and
 * each wrapper holds only a reference to the owning list. Every wrapper call therefore reads the
 * live native count and slots rather than a copy. Size changes go through the count setters. After
 * each one the wrapper reads the count again to see whether the resize took effect, and throws
 * OutOfMemoryException when it did not.
 */
namespace via.wwise {
	[via.attribute.NativeType]
	public class WwisePhysicsParamList {
		[System.Obsolete("method via::wwise::WwisePhysicsParamList::getBodyMaterial() is deprecated. use wrapped property via::wwise.WwisePhysicsParamList.BodyMaterial instead.")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern WwiseBodyMaterialParam getBodyMaterial(ulong index);

		/// <summary>
		/// A fresh wrapper is built on each access, and wrappers keep no state beyond the owner, so
		/// two of them over the same list always see the same elements.
		/// </summary>
		public WrappedArrayContainer_BodyMaterial BodyMaterial {
			get { return new WrappedArrayContainer_BodyMaterial(this); }
		}

		/// <summary>
		/// The body-material count is a ulong while the physics-parameter count is a uint; the
		/// wrappers cast both to int for their loops and Count.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern ulong getBodyMaterialCount();

		[System.Obsolete("method via::wwise::WwisePhysicsParamList::getPhysicsParam() is deprecated. use wrapped property via::wwise.WwisePhysicsParamList.PhysicsParam instead.")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern WwisePhysicsParam getPhysicsParam(ulong index);

		public WrappedArrayContainer_PhysicsParam PhysicsParam {
			get { return new WrappedArrayContainer_PhysicsParam(this); }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern uint getPhysicsParamCount();

		[System.Obsolete("method via::wwise::WwisePhysicsParamList::setBodyMaterial() is deprecated. use wrapped property via::wwise.WwisePhysicsParamList.BodyMaterial instead.")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setBodyMaterial(ulong index, WwiseBodyMaterialParam physics_param_ptr);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setBodyMaterialCount(ulong count);

		[System.Obsolete("method via::wwise::WwisePhysicsParamList::setPhysicsParam() is deprecated. use wrapped property via::wwise.WwisePhysicsParamList.PhysicsParam instead.")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setPhysicsParam(ulong index, WwisePhysicsParam data);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setPhysicsParamCount(uint count);

		/// <summary>
		/// Contains, IndexOf and Remove compare by reference only, through casts to object, so any
		/// Equals override on the element type plays no part and only the same instance matches.
		/// </summary>
		public class WrappedArrayContainer_PhysicsParam : System.Collections.Generic.IList<WwisePhysicsParam> {
			WwisePhysicsParamList _object;
			public WrappedArrayContainer_PhysicsParam(WwisePhysicsParamList v) {
				_object = v;
			}

			public System.Collections.Generic.IEnumerator<WwisePhysicsParam> GetEnumerator() {
				// The count is read once when enumeration starts, so elements added while
				// enumerating are not visited.
				int length = (int)_object.getPhysicsParamCount();
				for(int i = 0; i < length; ++i) {
					yield return _object.getPhysicsParam((ulong)i);
				}
			}
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
				return GetEnumerator();
			}

			/// <summary>
			/// Grows the list first and then writes into the new last slot, so the item lands at
			/// the old count. For a list of 2 the count goes to 3 and the item is stored at index
			/// 2; if the count stays at 2, nothing is written.
			/// </summary>
			public void Add(WwisePhysicsParam item) {
				int length = (int)_object.getPhysicsParamCount();
				_object.setPhysicsParamCount((uint)(length + 1));
				// allocation failure
				if((int)_object.getPhysicsParamCount() == length) {
					throw new System.OutOfMemoryException();
				}
				_object.setPhysicsParam((ulong)length, item);
			}

			public void Clear() {
				int length = (int)_object.getPhysicsParamCount();
				_object.setPhysicsParamCount(0);
				// The length test stops an already empty list from throwing, because its count
				// reads 0 both before and after the call.
				if(length != 0 && (int)_object.getPhysicsParamCount() == length) {
					throw new System.OutOfMemoryException();
				}
			}

			public bool Contains(WwisePhysicsParam item) {
				return IndexOf(item) != -1;
			}

			/// <summary>
			/// Nothing is range-checked up front: if dst is too short from arrayIndex, the array
			/// write throws after the earlier slots have already been copied.
			/// </summary>
			public void CopyTo(WwisePhysicsParam[] dst, int arrayIndex) {
				int dstIndex = 0;
				int length = (int)_object.getPhysicsParamCount();
				for(int i = 0; i < length; ++i) {
					dst[arrayIndex + dstIndex] = _object.getPhysicsParam((ulong)i);
					++dstIndex;
				}
			}

			/// <summary>
			/// Finds the first slot holding the same reference, moves each later entry down one
			/// slot, nulls the old last slot and then shrinks the count. For [A, B, C], removing B
			/// puts C in slot 1, sets slot 2 to null and brings the count to 2.
			/// </summary>
			public bool Remove(WwisePhysicsParam item) {
				int length = (int)_object.getPhysicsParamCount();
				for(int i = 0; i < length; ++i) {
					if((object)item == (object)_object.getPhysicsParam((ulong)i)) {
						// Because the match is by reference, item is exactly what the matched slot
						// held, so it can restore that slot if the shrink fails.
						var tmp0 = item;
						for(int j = i; j < length; ++j) {
							_object.setPhysicsParam((ulong)j, j != length - 1 ? _object.getPhysicsParam((ulong)(j + 1)) : null);
						}
						_object.setPhysicsParamCount((uint)(length - 1));
						// A count still equal to length means the shrink did not take. The shift
						// is then undone from the top down and the item is written back, so [A, C,
						// null] becomes [A, B, C] again before the exception.
						if((int)_object.getPhysicsParamCount() == length) {
							for(int j = length - 2; j >= i; --j) {
								_object.setPhysicsParam((ulong)(j + 1), _object.getPhysicsParam((ulong)j));
							}
							_object.setPhysicsParam((ulong)i, tmp0);
							throw new System.OutOfMemoryException();
						}
						return true;
					}
				}
				return false;
			}

			public int Count {
				get { return (int)_object.getPhysicsParamCount(); }
			}
			public bool IsReadOnly {
				get { return false; }
			}

			public int IndexOf(WwisePhysicsParam item) {
				int length = (int)_object.getPhysicsParamCount();
				for(int i = 0; i < length; ++i) {
					if((object)item == (object)_object.getPhysicsParam((ulong)i)) {
						return i;
					}
				}
				return -1;
			}

			/// <summary>
			/// The count grows before any shifting, so that the slot at the old length exists to
			/// receive the last element.
			/// </summary>
			public void Insert(int index, WwisePhysicsParam item) {
				int length = (int)_object.getPhysicsParamCount();
				_object.setPhysicsParamCount((uint)(length + 1));
				if((int)_object.getPhysicsParamCount() == length) {
					throw new System.OutOfMemoryException();
				}
				// Entries are moved from the end downward so none is overwritten before it is
				// copied. For [A, B] with X at index 0, slot 2 gets B, slot 1 gets A, and then
				// slot 0 gets X.
				for(int i = length - 1; i >= index; --i) {
					_object.setPhysicsParam((ulong)(i + 1), _object.getPhysicsParam((ulong)i));
				}
				_object.setPhysicsParam((ulong)index, item);
			}

			public void RemoveAt(int index) {
				int length = (int)_object.getPhysicsParamCount();
				if(index < 0 || index >= length) {
					throw new System.ArgumentOutOfRangeException();
				}
				// The slot at index itself is removed, even if the same instance also sits at a
				// lower index. Later entries move down one slot, as in Remove.
				var tmp0 = _object.getPhysicsParam((ulong)index);
				// The element at index was saved before this shift overwrites its slot, so a
				// failed shrink can put it back.
				for(int j = index; j < length; ++j) {
					_object.setPhysicsParam((ulong)j, j != length - 1 ? _object.getPhysicsParam((ulong)(j + 1)) : null);
				}
				_object.setPhysicsParamCount((uint)(length - 1));
				// Same rollback as in Remove: later entries move back up one slot and the saved
				// element returns to index.
				if((int)_object.getPhysicsParamCount() == length) {
					for(int j = length - 2; j >= index; --j) {
						_object.setPhysicsParam((ulong)(j + 1), _object.getPhysicsParam((ulong)j));
					}
					_object.setPhysicsParam((ulong)index, tmp0);
					throw new System.OutOfMemoryException();
				}
			}

			/// <summary>
			/// Both accessors check index against the live count, so the valid range is 0 to Count
			/// - 1 at the moment of the call.
			/// </summary>
			public WwisePhysicsParam this[int index] {
				get {
					int length = (int)_object.getPhysicsParamCount();
					if(index < 0 || index >= length) {
						throw new System.ArgumentOutOfRangeException();
					}
					return _object.getPhysicsParam((ulong)(index));
				}
				set {
					int length = (int)_object.getPhysicsParamCount();
					if(index < 0 || index >= length) {
						throw new System.ArgumentOutOfRangeException();
					}
					_object.setPhysicsParam((ulong)(index), value);
				}
			}
		}
		/// <summary>
		/// Mirrors the physics-parameter wrapper over the body-material slots, with the same
		/// reference matching and resize checks, but passes counts to the native side as ulong.
		/// </summary>
		public class WrappedArrayContainer_BodyMaterial : System.Collections.Generic.IList<WwiseBodyMaterialParam> {
			WwisePhysicsParamList _object;
			public WrappedArrayContainer_BodyMaterial(WwisePhysicsParamList v) {
				_object = v;
			}

			public System.Collections.Generic.IEnumerator<WwiseBodyMaterialParam> GetEnumerator() {
				int length = (int)_object.getBodyMaterialCount();
				for(int i = 0; i < length; ++i) {
					yield return _object.getBodyMaterial((ulong)i);
				}
			}
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
				return GetEnumerator();
			}

			public void Add(WwiseBodyMaterialParam item) {
				int length = (int)_object.getBodyMaterialCount();
				// After this call the count is read back; if it is unchanged, the item is not
				// stored.
				_object.setBodyMaterialCount((ulong)(length + 1));
				// allocation failure
				if((int)_object.getBodyMaterialCount() == length) {
					throw new System.OutOfMemoryException();
				}
				_object.setBodyMaterial((ulong)length, item);
			}

			public void Clear() {
				int length = (int)_object.getBodyMaterialCount();
				_object.setBodyMaterialCount(0);
				// A list that was already empty reads 0 before and after, so the length test keeps
				// Clear from throwing for it.
				if(length != 0 && (int)_object.getBodyMaterialCount() == length) {
					throw new System.OutOfMemoryException();
				}
			}

			public bool Contains(WwiseBodyMaterialParam item) {
				return IndexOf(item) != -1;
			}

			public void CopyTo(WwiseBodyMaterialParam[] dst, int arrayIndex) {
				int dstIndex = 0;
				int length = (int)_object.getBodyMaterialCount();
				for(int i = 0; i < length; ++i) {
					dst[arrayIndex + dstIndex] = _object.getBodyMaterial((ulong)i);
					++dstIndex;
				}
			}

			/// <summary>
			/// Only the first slot holding the same instance is removed; any later duplicates stay.
			/// </summary>
			public bool Remove(WwiseBodyMaterialParam item) {
				int length = (int)_object.getBodyMaterialCount();
				for(int i = 0; i < length; ++i) {
					if((object)item == (object)_object.getBodyMaterial((ulong)i)) {
						var tmp0 = item;
						for(int j = i; j < length; ++j) {
							_object.setBodyMaterial((ulong)j, j != length - 1 ? _object.getBodyMaterial((ulong)(j + 1)) : null);
						}
						_object.setBodyMaterialCount((ulong)(length - 1));
						// If the shrink did not take, the entries are shifted back up and item
						// returns to slot i, leaving the list as it was before the exception.
						if((int)_object.getBodyMaterialCount() == length) {
							for(int j = length - 2; j >= i; --j) {
								_object.setBodyMaterial((ulong)(j + 1), _object.getBodyMaterial((ulong)j));
							}
							_object.setBodyMaterial((ulong)i, tmp0);
							throw new System.OutOfMemoryException();
						}
						return true;
					}
				}
				return false;
			}

			public int Count {
				get { return (int)_object.getBodyMaterialCount(); }
			}
			public bool IsReadOnly {
				get { return false; }
			}

			public int IndexOf(WwiseBodyMaterialParam item) {
				int length = (int)_object.getBodyMaterialCount();
				for(int i = 0; i < length; ++i) {
					if((object)item == (object)_object.getBodyMaterial((ulong)i)) {
						return i;
					}
				}
				return -1;
			}

			public void Insert(int index, WwiseBodyMaterialParam item) {
				int length = (int)_object.getBodyMaterialCount();
				_object.setBodyMaterialCount((ulong)(length + 1));
				if((int)_object.getBodyMaterialCount() == length) {
					throw new System.OutOfMemoryException();
				}
				// The count already grew by one, so slot length is valid as the target when the
				// last element is copied up.
				for(int i = length - 1; i >= index; --i) {
					_object.setBodyMaterial((ulong)(i + 1), _object.getBodyMaterial((ulong)i));
				}
				_object.setBodyMaterial((ulong)index, item);
			}

			public void RemoveAt(int index) {
				int length = (int)_object.getBodyMaterialCount();
				if(index < 0 || index >= length) {
					throw new System.ArgumentOutOfRangeException();
				}
				var tmp0 = _object.getBodyMaterial((ulong)index);
				// The element at index was saved first, because this loop overwrites its slot
				// before the count is reduced.
				for(int j = index; j < length; ++j) {
					_object.setBodyMaterial((ulong)j, j != length - 1 ? _object.getBodyMaterial((ulong)(j + 1)) : null);
				}
				_object.setBodyMaterialCount((ulong)(length - 1));
				if((int)_object.getBodyMaterialCount() == length) {
					for(int j = length - 2; j >= index; --j) {
						_object.setBodyMaterial((ulong)(j + 1), _object.getBodyMaterial((ulong)j));
					}
					_object.setBodyMaterial((ulong)index, tmp0);
					throw new System.OutOfMemoryException();
				}
			}

			/// <summary>
			/// Index checks use the count read at the time of the call, not a cached value.
			/// </summary>
			public WwiseBodyMaterialParam this[int index] {
				get {
					int length = (int)_object.getBodyMaterialCount();
					if(index < 0 || index >= length) {
						throw new System.ArgumentOutOfRangeException();
					}
					return _object.getBodyMaterial((ulong)(index));
				}
				set {
					int length = (int)_object.getBodyMaterialCount();
					if(index < 0 || index >= length) {
						throw new System.ArgumentOutOfRangeException();
					}
					_object.setBodyMaterial((ulong)(index), value);
				}
			}
		}
	}
}
