/*
 * Declares a runtime-backed twist angle parameter and the trigger entries it keeps in a native
 * array. WwiseTwistAngleTriggerParam is a plain set of extern properties. WwiseTwistAngleParam
 * exposes its entries through an IList wrapper that forwards each read and write to
 * getTriggerParam, setTriggerParam and the count calls, and throws OutOfMemoryException when a
 * resize leaves the count unchanged. sort is a runtime call with no arguments, and the wrapper
 * never calls it itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.wwise {

	[via.attribute.NativeType]
	public class WwiseTwistAngleTriggerParam {

		public extern GameObject GameObjectPtr {
			get;
			set;
		}

		public extern string TriggerIdName {
			get;
			set;
		}

		public extern float Threshold {
			get;
			set;
		}

		public extern uint TriggerId {
			get;
			set;
		}
	}

	[via.attribute.NativeType]
	public class WwiseTwistAngleParam {

		/// <summary>
		/// Method for accessing <code>TriggerParam</code>
		/// <br/>
		///
		/// Property: TriggerParam
		/// <br/>
		/// See: via.wwise.WwiseTwistAngleParam.getTriggerParam
		/// </summary>
		public WrappedArrayContainer_TriggerParam TriggerParam {
			// Returns a new wrapper per read. The wrapper caches nothing, so it always reflects
			// the current native array.
			get {
				return new WrappedArrayContainer_TriggerParam(this);
			}
		}

		/// <summary>
		/// IList view over the trigger param array, casting int indices to ulong and ulong counts
		/// to int.
		/// </summary>
		public class WrappedArrayContainer_TriggerParam : IList<via.wwise.WwiseTwistAngleTriggerParam> {
			WwiseTwistAngleParam _object;
			public WrappedArrayContainer_TriggerParam(WwiseTwistAngleParam v) {
				this._object = v;
			}

			/// <summary>
			/// The count is captured once, so the loop runs that many times regardless of later
			/// edits.
			/// </summary>
			public IEnumerator<via.wwise.WwiseTwistAngleTriggerParam> GetEnumerator() {
				int count = (int)_object.getTriggerParamCount();
				for (int i = 0; i < count; ++i) {
					yield return _object.getTriggerParam((ulong)i);
				}
			}

			IEnumerator IEnumerable.GetEnumerator() {
				return this.GetEnumerator();
			}

			/// <summary>
			/// The count is grown first and read back; only a changed count lets the item be
			/// written to the old count's index, for example slot 3 when there were 3 entries.
			/// </summary>
			public void Add(via.wwise.WwiseTwistAngleTriggerParam item) {
				int oldCount = (int)_object.getTriggerParamCount();
				_object.setTriggerParamCount((ulong)(oldCount+1));
				if ((int)_object.getTriggerParamCount() == oldCount)
					throw new OutOfMemoryException();
				_object.setTriggerParam((ulong)oldCount, item);
			}

			/// <summary>
			/// The oldCount != 0 guard stops an already empty array from looking like a failed
			/// resize.
			/// </summary>
			public void Clear() {
				int oldCount = (int)_object.getTriggerParamCount();
				_object.setTriggerParamCount(0);
				if (oldCount != 0 && (int)_object.getTriggerParamCount() == oldCount)
					throw new OutOfMemoryException();
			}

			public bool Contains(via.wwise.WwiseTwistAngleTriggerParam item) {
				return IndexOf(item) != -1;
			}

			/// <summary>
			/// Copies entries in index order starting at dst[arrayIndex]. A short dst throws
			/// IndexOutOfRangeException after some slots are already filled.
			/// </summary>
			public void CopyTo(via.wwise.WwiseTwistAngleTriggerParam[] dst, int arrayIndex) {
				int j = 0;
				int count = (int)_object.getTriggerParamCount();
				for (int i = 0; i < count; ++i) {
					dst[arrayIndex+j] = _object.getTriggerParam((ulong)i);
					++j;
				}
			}

			/// <summary>
			/// Finds the first entry equal to item under ==, closes the gap, then shrinks. Returns
			/// false without any write when nothing matches.
			/// </summary>
			public bool Remove(via.wwise.WwiseTwistAngleTriggerParam item) {
				// This might be computationally expensive, but try remove the item or
				// element. Returns true when succesful. must shift indices!
				int count = (int)_object.getTriggerParamCount();
				for (int i = 0; i < count; ++i) {
					if (item == _object.getTriggerParam((ulong)i)) {
						// Now shift
						var item_ = item;
						// Example with count 3 and a match at 0: slot 0 gets 1, slot 1 gets 2, and
						// slot 2 gets null.
						for (int j = i; j < count; ++j) {
							_object.setTriggerParam((ulong)j, ((j == count-1) ? (null) : (_object.getTriggerParam((ulong)j+1))));
						}
						// Shrinking only after the shift means the slot dropped is the null tail.
						_object.setTriggerParamCount((ulong)(count-1));
						// Check if setTriggerParamCount has executed properly
						if ((int)_object.getTriggerParamCount() == count) {
							// Reshifting the array if not
							for (int j = count - 2; j >= i; --j) {
								// On a failed shrink, entries are moved back up from the end, and
								// item then refills slot i, restoring the earlier order.
								_object.setTriggerParam((ulong)j+1, _object.getTriggerParam((ulong)j));
							}
							_object.setTriggerParam((ulong)i, item_);
							throw new OutOfMemoryException();
						}
						return true;
					}
				}
				return false;
			}

			public int Count {
				get {
					return (int)_object.getTriggerParamCount();
				}
			}

			public bool IsReadOnly {
				get {
					return false;
				}
			}

			/// <summary>
			/// Sequential == comparison; returns -1 when no entry matches.
			/// </summary>
			public int IndexOf(via.wwise.WwiseTwistAngleTriggerParam item) {
				int count = (int)_object.getTriggerParamCount();
				for (int i = 0; i < count; ++i) {
					if (item == _object.getTriggerParam((ulong)i)) {
						return i;
					}
				}
				return -1;
			}

			/// <summary>
			/// Grows before shifting so that slot count exists to receive the last entry.
			/// </summary>
			public void Insert(int index, via.wwise.WwiseTwistAngleTriggerParam item) {
				int count = (int)_object.getTriggerParamCount();
				_object.setTriggerParamCount((ulong)(count+1));
				if ((int)_object.getTriggerParamCount() == count)
					throw new OutOfMemoryException();

				// Now shift
				for (int j = count - 1; j >= index; --j) {
					// Runs from the back so each entry is copied up before its own slot is
					// overwritten; the freed slot at index then takes item.
					_object.setTriggerParam((ulong)j+1, _object.getTriggerParam((ulong)j));
				}
				_object.setTriggerParam((ulong)index, item);
			}

			/// <summary>
			/// Rejects indices outside 0 to count-1 before any write, then shifts, shrinks and, on
			/// failure, restores the saved entry at index.
			/// </summary>
			public void RemoveAt(int index) {
				// This might be computationally expensive, might have to shift indices
				// as well!
				int count = (int)_object.getTriggerParamCount();
				if (index < 0 || index >= count)
					throw new ArgumentOutOfRangeException();

				// Removes the entry at index itself, even when an equal entry comes earlier.
				var item_ = _object.getTriggerParam((ulong)index);
				for (int j = index; j < count; ++j) {
					_object.setTriggerParam((ulong)j, ((j == count-1) ? (null) : (_object.getTriggerParam((ulong)j+1))));
				}
				_object.setTriggerParamCount((ulong)(count-1));
				if ((int)_object.getTriggerParamCount() == count) {
					for (int j = count - 2; j >= index; --j) {
						_object.setTriggerParam((ulong)j+1, _object.getTriggerParam((ulong)j));
					}
					_object.setTriggerParam((ulong)index, item_);
					throw new OutOfMemoryException();
				}
			}

			/// <summary>
			/// Get and set both check index against the live count; set replaces one entry and
			/// leaves the count alone.
			/// </summary>
			public via.wwise.WwiseTwistAngleTriggerParam this[int index] {
				get {
					int count = (int)_object.getTriggerParamCount();
					if (index < 0 || index >= count)
						throw new ArgumentOutOfRangeException();

					return _object.getTriggerParam((ulong)index);
				}

				set {
					int count = (int)_object.getTriggerParamCount();
					if (index < 0 || index >= count)
						throw new ArgumentOutOfRangeException();

					_object.setTriggerParam((ulong)index, value);
				}
			}
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[Obsolete("method via::wwise::WwiseTwistAngleParam::getTriggerParam() is deprecated. use wrapped property via::wwise.WwiseTwistAngleParam.TriggerParam instead.")]
		public extern via.wwise.WwiseTwistAngleTriggerParam getTriggerParam(ulong index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern ulong getTriggerParamCount();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[Obsolete("method via::wwise::WwiseTwistAngleParam::setTriggerParam() is deprecated. use wrapped property via::wwise.WwiseTwistAngleParam.TriggerParam instead.")]
		public extern void setTriggerParam(ulong index, via.wwise.WwiseTwistAngleTriggerParam trigger_ptr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setTriggerParamCount(ulong count);
		/// <summary>
		/// Runtime-implemented; the wrapper methods above never call it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void sort();

		public extern string JointAName {
			get;
			set;
		}

		public extern string JointBName {
			get;
			set;
		}

		public extern uint JointAHash {
			get;
			set;
		}

		public extern uint JointBHash {
			get;
			set;
		}

		public extern float AntiRepeatingTimer {
			get;
			set;
		}

		public extern bool WholeTrigger {
			get;
			set;
		}

		public extern bool Absolute {
			get;
			set;
		}

		public extern float Angle {
			get;
			set;
		}

		public extern float AngleVelocity {
			get;
			set;
		}

		public extern bool IsValid {
			get;
			set;
		}

		public extern bool IsEnable {
			get;
			set;
		}

		public extern bool Posted {
			get;
			set;
		}

		public extern float ElapsedTime {
			get;
			set;
		}
	}
}
