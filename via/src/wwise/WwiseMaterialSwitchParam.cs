/*
 * Exposes a runtime-backed material switch parameter whose two native arrays, joint params and
 * material switch elements, are reached through IList wrappers rather than the obsolete index
 * accessors. Each wrapper holds only a reference to its owner and forwards every read and write to
 * the owner's count and index internal calls. Because nothing is cached, a wrapper sees changes
 * made by any other path immediately. Count changes go through the set...Count calls, and a
 * wrapper treats an unchanged count afterwards as an allocation failure and throws
 * OutOfMemoryException. The remaining extern properties and getSwitchId are implemented by the
 * runtime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.wwise {

	[via.attribute.NativeType]
	public class WwiseMaterialSwitchParam {

		/// <summary>
		/// Method for accessing <code>JointParam</code>
		/// <br/>
		///
		/// Property: JointParam
		/// <br/>
		/// See: via.wwise.WwiseMaterialSwitchParam.getJointParam
		/// </summary>
		public WrappedArrayContainer_JointParam JointParam {
			// Builds a new wrapper on every read, so two reads give distinct objects over the same
			// native array, sharing nothing but the owner.
			get {
				return new WrappedArrayContainer_JointParam(this);
			}
		}

		/// <summary>
		/// IList view over the joint param array. Indices are int here and cast to ulong for the
		/// native calls, and counts come back as ulong and are narrowed to int.
		/// </summary>
		public class WrappedArrayContainer_JointParam : IList<via.wwise.WwiseJointParam> {
			/// <summary>
			/// The owner that every call forwards to; set once in the constructor and never
			/// replaced.
			/// </summary>
			WwiseMaterialSwitchParam _object;
			public WrappedArrayContainer_JointParam(WwiseMaterialSwitchParam v) {
				this._object = v;
			}

			/// <summary>
			/// Reads the count once before looping, so the loop bound is the size at the start and
			/// later size changes do not alter it.
			/// </summary>
			public IEnumerator<via.wwise.WwiseJointParam> GetEnumerator() {
				int count = (int)_object.getJointParamCount();
				for (int i = 0; i < count; ++i) {
					yield return _object.getJointParam((ulong)i);
				}
			}

			IEnumerator IEnumerable.GetEnumerator() {
				return this.GetEnumerator();
			}

			/// <summary>
			/// Grows the array by one, then writes item into the new last slot. The count is read
			/// back first, so if the native resize left it unchanged nothing is written and
			/// OutOfMemoryException is thrown. Example: count 2 becomes 3 and item goes to index 2.
			/// </summary>
			public void Add(via.wwise.WwiseJointParam item) {
				int oldCount = (int)_object.getJointParamCount();
				_object.setJointParamCount((ulong)(oldCount+1));
				if ((int)_object.getJointParamCount() == oldCount)
					throw new OutOfMemoryException();
				_object.setJointParam((ulong)oldCount, item);
			}

			/// <summary>
			/// The oldCount != 0 test keeps an already empty array from being reported as a failed
			/// resize, since a count of 0 would otherwise equal oldCount.
			/// </summary>
			public void Clear() {
				int oldCount = (int)_object.getJointParamCount();
				_object.setJointParamCount(0);
				if (oldCount != 0 && (int)_object.getJointParamCount() == oldCount)
					throw new OutOfMemoryException();
			}

			/// <summary>
			/// Linear search through IndexOf, so it matches with the same == test.
			/// </summary>
			public bool Contains(via.wwise.WwiseJointParam item) {
				return IndexOf(item) != -1;
			}

			/// <summary>
			/// Writes every entry into dst starting at arrayIndex. There is no size check beyond
			/// the array's own, so a short dst throws IndexOutOfRangeException partway, after the
			/// earlier slots are already written.
			/// </summary>
			public void CopyTo(via.wwise.WwiseJointParam[] dst, int arrayIndex) {
				int j = 0;
				int count = (int)_object.getJointParamCount();
				for (int i = 0; i < count; ++i) {
					dst[arrayIndex+j] = _object.getJointParam((ulong)i);
					++j;
				}
			}

			/// <summary>
			/// Removes only the first entry equal to item under ==, shifting later entries left,
			/// nulling the last slot and then shrinking the count. Returns false when no entry
			/// matches.
			/// </summary>
			public bool Remove(via.wwise.WwiseJointParam item) {
				// This might be computationally expensive, but try remove the item or
				// element. Returns true when succesful. must shift indices!
				int count = (int)_object.getJointParamCount();
				for (int i = 0; i < count; ++i) {
					if (item == _object.getJointParam((ulong)i)) {
						// Now shift
						var item_ = item;
						// Example with count 4 and a match at 1: slot 1 gets 2, slot 2 gets 3, and
						// slot 3 gets null.
						for (int j = i; j < count; ++j) {
							_object.setJointParam((ulong)j, ((j == count-1) ? (null) : (_object.getJointParam((ulong)j+1))));
						}
						// Shrinking comes after the shift, so the slot being dropped is already
						// the null tail when the count goes down.
						_object.setJointParamCount((ulong)(count-1));
						// Check if setJointParamCount has executed properly
						if ((int)_object.getJointParamCount() == count) {
							// Reshifting the array if not
							for (int j = count - 2; j >= i; --j) {
								// If the count did not drop, the shift is undone from the back.
								// For count 4 and i 1, slot 3 gets 2 and slot 2 gets 1, then item
								// goes back into slot 1.
								_object.setJointParam((ulong)j+1, _object.getJointParam((ulong)j));
							}
							_object.setJointParam((ulong)i, item_);
							throw new OutOfMemoryException();
						}
						return true;
					}
				}
				return false;
			}

			/// <summary>
			/// Live count read from the native array on every access and narrowed from ulong to
			/// int.
			/// </summary>
			public int Count {
				get {
					return (int)_object.getJointParamCount();
				}
			}

			/// <summary>
			/// Always false, because every mutator forwards to the native setters.
			/// </summary>
			public bool IsReadOnly {
				get {
					return false;
				}
			}

			/// <summary>
			/// Returns the first index whose entry equals item under ==, or -1. Each probe is a
			/// separate getJointParam call.
			/// </summary>
			public int IndexOf(via.wwise.WwiseJointParam item) {
				int count = (int)_object.getJointParamCount();
				for (int i = 0; i < count; ++i) {
					if (item == _object.getJointParam((ulong)i)) {
						return i;
					}
				}
				return -1;
			}

			/// <summary>
			/// Grows the count first so the native array has room at the end, then shifts from the
			/// back so no entry is overwritten before it is copied, and finally writes item at
			/// index. Example: count 3 and index 1 give count 4; slot 3 gets 2, slot 2 gets 1, and
			/// slot 1 gets item. When index equals count, the shift loop does not run and this acts
			/// like Add.
			/// </summary>
			public void Insert(int index, via.wwise.WwiseJointParam item) {
				int count = (int)_object.getJointParamCount();
				_object.setJointParamCount((ulong)(count+1));
				if ((int)_object.getJointParamCount() == count)
					throw new OutOfMemoryException();

				// Now shift
				for (int j = count - 1; j >= index; --j) {
					_object.setJointParam((ulong)j+1, _object.getJointParam((ulong)j));
				}
				_object.setJointParam((ulong)index, item);
			}

			/// <summary>
			/// Checked against the live count, then follows the same shift, shrink and rollback
			/// steps as Remove. It keeps the stored entry in item_, so a failed shrink puts back
			/// exactly what was there.
			/// </summary>
			public void RemoveAt(int index) {
				// This might be computationally expensive, might have to shift indices
				// as well!
				int count = (int)_object.getJointParamCount();
				if (index < 0 || index >= count)
					throw new ArgumentOutOfRangeException();

				// Removes by position, so the element at index goes even when an equal element
				// comes before it.
				var item_ = _object.getJointParam((ulong)index);
				for (int j = index; j < count; ++j) {
					_object.setJointParam((ulong)j, ((j == count-1) ? (null) : (_object.getJointParam((ulong)j+1))));
				}
				_object.setJointParamCount((ulong)(count-1));
				if ((int)_object.getJointParamCount() == count) {
					for (int j = count - 2; j >= index; --j) {
						_object.setJointParam((ulong)j+1, _object.getJointParam((ulong)j));
					}
					_object.setJointParam((ulong)index, item_);
					throw new OutOfMemoryException();
				}
			}

			/// <summary>
			/// Both accessors check index against the live count and throw
			/// ArgumentOutOfRangeException outside 0 to count-1. The setter never changes the
			/// count.
			/// </summary>
			public via.wwise.WwiseJointParam this[int index] {
				get {
					int count = (int)_object.getJointParamCount();
					if (index < 0 || index >= count)
						throw new ArgumentOutOfRangeException();

					return _object.getJointParam((ulong)index);
				}

				set {
					int count = (int)_object.getJointParamCount();
					if (index < 0 || index >= count)
						throw new ArgumentOutOfRangeException();

					_object.setJointParam((ulong)index, value);
				}
			}
		}

		/// <summary>
		/// Method for accessing <code>MaterialSwitchElement</code>
		/// <br/>
		///
		/// Property: MaterialSwitchElement
		/// <br/>
		/// See: via.wwise.WwiseMaterialSwitchParam.getMaterialSwitchElement
		/// </summary>
		public WrappedArrayContainer_MaterialSwitchElement MaterialSwitchElement {
			get {
				// Returns a fresh wrapper each time; all state stays in the native element array.
				return new WrappedArrayContainer_MaterialSwitchElement(this);
			}
		}

		/// <summary>
		/// Same forwarding IList pattern as the joint param wrapper, over getMaterialSwitchElement,
		/// setMaterialSwitchElement and their count calls.
		/// </summary>
		public class WrappedArrayContainer_MaterialSwitchElement : IList<via.wwise.WwiseMaterialSwitchElement> {
			WwiseMaterialSwitchParam _object;
			public WrappedArrayContainer_MaterialSwitchElement(WwiseMaterialSwitchParam v) {
				this._object = v;
			}

			/// <summary>
			/// The loop bound is fixed by the count read before the first yield.
			/// </summary>
			public IEnumerator<via.wwise.WwiseMaterialSwitchElement> GetEnumerator() {
				int count = (int)_object.getMaterialSwitchElementCount();
				for (int i = 0; i < count; ++i) {
					yield return _object.getMaterialSwitchElement((ulong)i);
				}
			}

			IEnumerator IEnumerable.GetEnumerator() {
				return this.GetEnumerator();
			}

			/// <summary>
			/// Example: with 5 elements the count is set to 6, read back, and the item is written
			/// to index 5 only if the count actually changed.
			/// </summary>
			public void Add(via.wwise.WwiseMaterialSwitchElement item) {
				int oldCount = (int)_object.getMaterialSwitchElementCount();
				_object.setMaterialSwitchElementCount((ulong)(oldCount+1));
				if ((int)_object.getMaterialSwitchElementCount() == oldCount)
					throw new OutOfMemoryException();
				_object.setMaterialSwitchElement((ulong)oldCount, item);
			}

			/// <summary>
			/// An empty array skips the failure test, since its count stays 0 either way.
			/// </summary>
			public void Clear() {
				int oldCount = (int)_object.getMaterialSwitchElementCount();
				_object.setMaterialSwitchElementCount(0);
				if (oldCount != 0 && (int)_object.getMaterialSwitchElementCount() == oldCount)
					throw new OutOfMemoryException();
			}

			public bool Contains(via.wwise.WwiseMaterialSwitchElement item) {
				return IndexOf(item) != -1;
			}

			public void CopyTo(via.wwise.WwiseMaterialSwitchElement[] dst, int arrayIndex) {
				int j = 0;
				int count = (int)_object.getMaterialSwitchElementCount();
				for (int i = 0; i < count; ++i) {
					dst[arrayIndex+j] = _object.getMaterialSwitchElement((ulong)i);
					++j;
				}
			}

			/// <summary>
			/// Only the first element matching under == is removed; later duplicates stay in place.
			/// </summary>
			public bool Remove(via.wwise.WwiseMaterialSwitchElement item) {
				// This might be computationally expensive, but try remove the item or
				// element. Returns true when succesful. must shift indices!
				int count = (int)_object.getMaterialSwitchElementCount();
				for (int i = 0; i < count; ++i) {
					if (item == _object.getMaterialSwitchElement((ulong)i)) {
						// Now shift
						var item_ = item;
						// Moves each later element down one slot and nulls the last, so the tail
						// is empty before the count shrinks.
						for (int j = i; j < count; ++j) {
							_object.setMaterialSwitchElement((ulong)j, ((j == count-1) ? (null) : (_object.getMaterialSwitchElement((ulong)j+1))));
						}
						// The read-back that follows decides between success and rollback.
						_object.setMaterialSwitchElementCount((ulong)(count-1));
						// Check if setMaterialSwitchElementCount has executed properly
						if ((int)_object.getMaterialSwitchElementCount() == count) {
							// Reshifting the array if not
							for (int j = count - 2; j >= i; --j) {
								// The rollback walks backwards so each element is copied up before
								// its own slot is overwritten, and then item is put back at i.
								_object.setMaterialSwitchElement((ulong)j+1, _object.getMaterialSwitchElement((ulong)j));
							}
							_object.setMaterialSwitchElement((ulong)i, item_);
							throw new OutOfMemoryException();
						}
						return true;
					}
				}
				return false;
			}

			public int Count {
				get {
					return (int)_object.getMaterialSwitchElementCount();
				}
			}

			public bool IsReadOnly {
				get {
					return false;
				}
			}

			/// <summary>
			/// Each step is one native get call, so a search costs up to Count calls.
			/// </summary>
			public int IndexOf(via.wwise.WwiseMaterialSwitchElement item) {
				int count = (int)_object.getMaterialSwitchElementCount();
				for (int i = 0; i < count; ++i) {
					if (item == _object.getMaterialSwitchElement((ulong)i)) {
						return i;
					}
				}
				return -1;
			}

			/// <summary>
			/// Example: count 2 and index 0 give count 3; slot 2 gets 1, slot 1 gets 0, and slot 0
			/// gets item.
			/// </summary>
			public void Insert(int index, via.wwise.WwiseMaterialSwitchElement item) {
				int count = (int)_object.getMaterialSwitchElementCount();
				_object.setMaterialSwitchElementCount((ulong)(count+1));
				if ((int)_object.getMaterialSwitchElementCount() == count)
					throw new OutOfMemoryException();

				// Now shift
				for (int j = count - 1; j >= index; --j) {
					_object.setMaterialSwitchElement((ulong)j+1, _object.getMaterialSwitchElement((ulong)j));
				}
				_object.setMaterialSwitchElement((ulong)index, item);
			}

			/// <summary>
			/// Same bounds check, shift and rollback as the joint param RemoveAt, keeping the
			/// stored element so a failed shrink restores it.
			/// </summary>
			public void RemoveAt(int index) {
				// This might be computationally expensive, might have to shift indices
				// as well!
				int count = (int)_object.getMaterialSwitchElementCount();
				if (index < 0 || index >= count)
					throw new ArgumentOutOfRangeException();

				// Removal is by position, so the element at index goes even when an equal element
				// comes before it.
				var item_ = _object.getMaterialSwitchElement((ulong)index);
				for (int j = index; j < count; ++j) {
					_object.setMaterialSwitchElement((ulong)j, ((j == count-1) ? (null) : (_object.getMaterialSwitchElement((ulong)j+1))));
				}
				_object.setMaterialSwitchElementCount((ulong)(count-1));
				if ((int)_object.getMaterialSwitchElementCount() == count) {
					for (int j = count - 2; j >= index; --j) {
						_object.setMaterialSwitchElement((ulong)j+1, _object.getMaterialSwitchElement((ulong)j));
					}
					_object.setMaterialSwitchElement((ulong)index, item_);
					throw new OutOfMemoryException();
				}
			}

			/// <summary>
			/// Index is validated against the live count on both get and set.
			/// </summary>
			public via.wwise.WwiseMaterialSwitchElement this[int index] {
				get {
					int count = (int)_object.getMaterialSwitchElementCount();
					if (index < 0 || index >= count)
						throw new ArgumentOutOfRangeException();

					return _object.getMaterialSwitchElement((ulong)index);
				}

				set {
					int count = (int)_object.getMaterialSwitchElementCount();
					if (index < 0 || index >= count)
						throw new ArgumentOutOfRangeException();

					_object.setMaterialSwitchElement((ulong)index, value);
				}
			}
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[Obsolete("method via::wwise::WwiseMaterialSwitchParam::getJointParam() is deprecated. use wrapped property via::wwise.WwiseMaterialSwitchParam.JointParam instead.")]
		public extern via.wwise.WwiseJointParam getJointParam(ulong index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern ulong getJointParamCount();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[Obsolete("method via::wwise::WwiseMaterialSwitchParam::getMaterialSwitchElement() is deprecated. use wrapped property via::wwise.WwiseMaterialSwitchParam.MaterialSwitchElement instead.")]
		public extern via.wwise.WwiseMaterialSwitchElement getMaterialSwitchElement(ulong index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern ulong getMaterialSwitchElementCount();
		/// <summary>
		/// Returns a bool and writes switch_id through ref; as C# requires for ref arguments, the
		/// variable must be assigned before the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern bool getSwitchId(uint material_id, ref uint switch_id);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[Obsolete("method via::wwise::WwiseMaterialSwitchParam::setJointParam() is deprecated. use wrapped property via::wwise.WwiseMaterialSwitchParam.JointParam instead.")]
		public extern void setJointParam(ulong index, via.wwise.WwiseJointParam joint_param_ptr);
		/// <summary>
		/// The wrappers detect a failed resize only by reading the count back after this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setJointParamCount(ulong count);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[Obsolete("method via::wwise::WwiseMaterialSwitchParam::setMaterialSwitchElement() is deprecated. use wrapped property via::wwise.WwiseMaterialSwitchParam.MaterialSwitchElement instead.")]
		public extern void setMaterialSwitchElement(ulong index, via.wwise.WwiseMaterialSwitchElement element_ptr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setMaterialSwitchElementCount(ulong count);

		public extern bool AllJoint {
			get;
			set;
		}

		public extern bool Anytime {
			get;
			set;
		}

		public extern Component InstancePtr {
			get;
			set;
		}

		public virtual extern string Namespace {
			get;
			set;
		}

		public extern ulong Index {
			get;
			set;
		}

		public virtual extern string Array {
			get;
			set;
		}

		public virtual extern string Component {
			get;
			set;
		}

		public virtual extern string Property {
			get;
			set;
		}

		public extern uint SwitchGroupId {
			get;
			set;
		}

		public extern string SwitchGroupIdName {
			get;
			set;
		}

		public extern string CurrentValue {
			get;
			set;
		}

		public extern bool Initialized {
			get;
			set;
		}

		public extern bool Released {
			get;
			set;
		}
	}
}
