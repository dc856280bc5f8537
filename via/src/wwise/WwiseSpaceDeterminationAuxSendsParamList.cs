/*
 * Wraps an engine-held array of aux-send parameters, reached through native get, set and count
 * calls, in an IList view. The SpaceDeterminationAuxSendsParam property builds a new wrapper on
 * each access, and that wrapper reads the live count and slots through the owner on every call.
 * Resizing goes through the count setter. After each resize the wrapper reads the count back, and
 * an unchanged value is turned into OutOfMemoryException, with Remove and RemoveAt first restoring
 * the element order.
 */
namespace via.wwise {
	[via.attribute.NativeType]
	public class WwiseSpaceDeterminationAuxSendsParamList {
		[System.Obsolete("method via::wwise::WwiseSpaceDeterminationAuxSendsParamList::getSpaceDeterminationAuxSendsParam() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationAuxSendsParamList.SpaceDeterminationAuxSendsParam instead.")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern WwiseSpaceDeterminationAuxSendsParam getSpaceDeterminationAuxSendsParam(ulong index);

		public WrappedArrayContainer_SpaceDeterminationAuxSendsParam SpaceDeterminationAuxSendsParam {
			get { return new WrappedArrayContainer_SpaceDeterminationAuxSendsParam(this); }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern uint getSpaceDeterminationAuxSendsParamCount();

		[System.Obsolete("method via::wwise::WwiseSpaceDeterminationAuxSendsParamList::setSpaceDeterminationAuxSendsParam() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationAuxSendsParamList.SpaceDeterminationAuxSendsParam instead.")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setSpaceDeterminationAuxSendsParam(ulong index, WwiseSpaceDeterminationAuxSendsParam data);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setSpaceDeterminationAuxSendsParamCount(uint count);

		/// <summary>
		/// Equality here is reference identity through object casts, so only the same instance
		/// counts as present in Contains, IndexOf and Remove.
		/// </summary>
		public class WrappedArrayContainer_SpaceDeterminationAuxSendsParam : System.Collections.Generic.IList<WwiseSpaceDeterminationAuxSendsParam> {
			WwiseSpaceDeterminationAuxSendsParamList _object;
			public WrappedArrayContainer_SpaceDeterminationAuxSendsParam(WwiseSpaceDeterminationAuxSendsParamList v) {
				_object = v;
			}

			public System.Collections.Generic.IEnumerator<WwiseSpaceDeterminationAuxSendsParam> GetEnumerator() {
				// The loop bound is fixed at the count seen when enumeration begins.
				int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
				for(int i = 0; i < length; ++i) {
					yield return _object.getSpaceDeterminationAuxSendsParam((ulong)i);
				}
			}
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
				return GetEnumerator();
			}

			public void Add(WwiseSpaceDeterminationAuxSendsParam item) {
				int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
				// Growing first makes slot length writable; for 3 elements the count becomes 4 and
				// the item goes to index 3.
				_object.setSpaceDeterminationAuxSendsParamCount((uint)(length + 1));
				// allocation failure
				if((int)_object.getSpaceDeterminationAuxSendsParamCount() == length) {
					throw new System.OutOfMemoryException();
				}
				_object.setSpaceDeterminationAuxSendsParam((ulong)length, item);
			}

			public void Clear() {
				int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
				_object.setSpaceDeterminationAuxSendsParamCount(0);
				// The length test is needed because an empty list reads 0 after the call as well
				// and would otherwise throw.
				if(length != 0 && (int)_object.getSpaceDeterminationAuxSendsParamCount() == length) {
					throw new System.OutOfMemoryException();
				}
			}

			public bool Contains(WwiseSpaceDeterminationAuxSendsParam item) {
				return IndexOf(item) != -1;
			}

			/// <summary>
			/// dst must have room from arrayIndex for Count elements; a short array throws partway
			/// through, with earlier slots already written.
			/// </summary>
			public void CopyTo(WwiseSpaceDeterminationAuxSendsParam[] dst, int arrayIndex) {
				int dstIndex = 0;
				int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
				for(int i = 0; i < length; ++i) {
					dst[arrayIndex + dstIndex] = _object.getSpaceDeterminationAuxSendsParam((ulong)i);
					++dstIndex;
				}
			}

			public bool Remove(WwiseSpaceDeterminationAuxSendsParam item) {
				int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
				for(int i = 0; i < length; ++i) {
					// The first slot holding this exact instance is chosen. Later entries then
					// shift down, the last slot is nulled, and the count drops by one.
					if((object)item == (object)_object.getSpaceDeterminationAuxSendsParam((ulong)i)) {
						var tmp0 = item;
						for(int j = i; j < length; ++j) {
							_object.setSpaceDeterminationAuxSendsParam((ulong)j, j != length - 1 ? _object.getSpaceDeterminationAuxSendsParam((ulong)(j + 1)) : null);
						}
						_object.setSpaceDeterminationAuxSendsParamCount((uint)(length - 1));
						// An unchanged count means the shrink failed. For [A, B, C] with B
						// removed, slot 2 takes C back and slot 1 takes B, restoring the order
						// before throwing.
						if((int)_object.getSpaceDeterminationAuxSendsParamCount() == length) {
							for(int j = length - 2; j >= i; --j) {
								_object.setSpaceDeterminationAuxSendsParam((ulong)(j + 1), _object.getSpaceDeterminationAuxSendsParam((ulong)j));
							}
							_object.setSpaceDeterminationAuxSendsParam((ulong)i, tmp0);
							throw new System.OutOfMemoryException();
						}
						return true;
					}
				}
				return false;
			}

			public int Count {
				get { return (int)_object.getSpaceDeterminationAuxSendsParamCount(); }
			}
			public bool IsReadOnly {
				get { return false; }
			}

			public int IndexOf(WwiseSpaceDeterminationAuxSendsParam item) {
				int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
				for(int i = 0; i < length; ++i) {
					if((object)item == (object)_object.getSpaceDeterminationAuxSendsParam((ulong)i)) {
						return i;
					}
				}
				return -1;
			}

			/// <summary>
			/// The count grows first so the shift has a slot at the old length to move into.
			/// Entries move from the end down so none is overwritten before it is copied; inserting
			/// X at 1 in [A, B] gives slot 2 = B, then slot 1 = X.
			/// </summary>
			public void Insert(int index, WwiseSpaceDeterminationAuxSendsParam item) {
				int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
				_object.setSpaceDeterminationAuxSendsParamCount((uint)(length + 1));
				if((int)_object.getSpaceDeterminationAuxSendsParamCount() == length) {
					throw new System.OutOfMemoryException();
				}
				for(int i = length - 1; i >= index; --i) {
					_object.setSpaceDeterminationAuxSendsParam((ulong)(i + 1), _object.getSpaceDeterminationAuxSendsParam((ulong)i));
				}
				_object.setSpaceDeterminationAuxSendsParam((ulong)index, item);
			}

			public void RemoveAt(int index) {
				int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
				if(index < 0 || index >= length) {
					throw new System.ArgumentOutOfRangeException();
				}
				// Removes the slot at index itself, even with a duplicate reference at a lower index.
				var tmp0 = _object.getSpaceDeterminationAuxSendsParam((ulong)index);
				// The saved element lets a failed shrink write it back after the later entries are
				// shifted up again.
				for(int j = index; j < length; ++j) {
					_object.setSpaceDeterminationAuxSendsParam((ulong)j, j != length - 1 ? _object.getSpaceDeterminationAuxSendsParam((ulong)(j + 1)) : null);
				}
				_object.setSpaceDeterminationAuxSendsParamCount((uint)(length - 1));
				if((int)_object.getSpaceDeterminationAuxSendsParamCount() == length) {
					for(int j = length - 2; j >= index; --j) {
						_object.setSpaceDeterminationAuxSendsParam((ulong)(j + 1), _object.getSpaceDeterminationAuxSendsParam((ulong)j));
					}
					_object.setSpaceDeterminationAuxSendsParam((ulong)index, tmp0);
					throw new System.OutOfMemoryException();
				}
			}

			/// <summary>
			/// Both accessors check index against the current count, so any index outside 0 to
			/// Count - 1 throws ArgumentOutOfRangeException.
			/// </summary>
			public WwiseSpaceDeterminationAuxSendsParam this[int index] {
				get {
					int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
					if(index < 0 || index >= length) {
						throw new System.ArgumentOutOfRangeException();
					}
					return _object.getSpaceDeterminationAuxSendsParam((ulong)(index));
				}
				set {
					int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
					if(index < 0 || index >= length) {
						throw new System.ArgumentOutOfRangeException();
					}
					_object.setSpaceDeterminationAuxSendsParam((ulong)(index), value);
				}
			}
		}
	}
}
