/*
 * Wraps a set of variables held on the runtime side: the findVariable overloads look one up by
 * string name, uint hash or Guid, and getVariable with getVariableCount gives indexed access.
 * Trigger-number, reset and type-name calls are also extern with no managed body. The nested
 * WrappedArrayContainer_Variable is a read-only IList view that keeps a reference to its owning
 * instance. On each member call it reads that owner's current count and fetches entries by index,
 * and every change operation throws NotSupportedException.
 */
using via.attribute;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
#pragma warning disable 0108 // Member hides inherited member

namespace via.userdata {
	[NativeType]
	public class UserVariables {
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void clearManualTriggerNo(uint no);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Variable findVariable(string name_str);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Variable findVariable(uint name_hash);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Variable findVariable(System.Guid guid);

		[MethodImpl(MethodImplOptions.InternalCall), Obsolete("method via::userdata::UserVariables::getVariable() is deprecated. use wrapped property via::userdata.UserVariables.Variable instead.")]
		public extern Variable getVariable(uint index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern uint getVariableCount();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setManualTriggerNo(uint no);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setManualTriggerNo(uint frame_counter, uint no);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setVariableTypeNameHash(string name_str);

		public extern string Name { get; }

		public extern uint HashName { get; }

		public extern System.Guid Guid { get; }


		/// <summary>
		/// Each read builds a new view bound to this instance, so views from different
		/// UserVariables objects read different counts and entries.
		/// </summary>
		public WrappedArrayContainer_Variable Variable { get { return new WrappedArrayContainer_Variable(this); } }

		public class WrappedArrayContainer_Variable : IList<Variable> {
			/// <summary>
			/// The owner that backs every member of the view; it is set once in the constructor and
			/// never replaced.
			/// </summary>
			private UserVariables _object;

			public WrappedArrayContainer_Variable(UserVariables v) {
				_object = v;
			}

			public IEnumerator<Variable> GetEnumerator() {
				// The count is read once, when enumeration starts, and each int index is converted
				// to uint for getVariable.
				int ArrayLength = (int)_object.getVariableCount();

				for (int i = 0; i < ArrayLength; ++i) {
					yield return _object.getVariable((uint)i);
				}
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
				return GetEnumerator();
			}

			public void Add(Variable item) {
				throw new NotSupportedException();
			}

			public void Clear() {
				throw new NotSupportedException();
			}

			public bool Contains(Variable item) {
				return IndexOf(item) != -1;
			}

			/// <summary>
			/// Writes Count variables starting at dst[arrayIndex]. If dst is too short,
			/// IndexOutOfRangeException is thrown after the earlier slots are already written.
			/// </summary>
			public void CopyTo(Variable[] dst, int arrayIndex) {
				int index = 0;
				int ArrayLength = (int)_object.getVariableCount();

				for (int i = 0; i < ArrayLength; ++i) {
					dst[arrayIndex + index] = _object.getVariable((uint)i);
					++index;
				}
			}

			public bool Remove(Variable item) {
				throw new NotSupportedException();
			}

			public int Count { get { return (int)_object.getVariableCount(); } }

			public bool IsReadOnly { get { return true; } }

			public int IndexOf(Variable item) {
				int ArrayLength = (int)_object.getVariableCount();
				for (int i = 0; i < ArrayLength; ++i) {
					// Only the identical Variable object matches, so a handle with equal contents
					// is not found.
					if (ReferenceEquals(item, _object.getVariable((uint)i))) return i;
				}

				return -1;
			}

			public void Insert(int index, Variable item) {
				throw new NotSupportedException();
			}

			public void RemoveAt(int index) {
				throw new NotSupportedException();
			}

			public Variable this[int index] {
				get {
					int ArrayLength = (int)_object.getVariableCount();
					// Example: with 4 variables, index 3 reaches getVariable(3u), while 4 or -1
					// throws ArgumentOutOfRangeException before any native call.
					if (index < 0 || index >= ArrayLength) throw new ArgumentOutOfRangeException();

					return _object.getVariable((uint)index);
				}

				set {
					throw new NotSupportedException();
				}

			}
		}
	}
} // via.userdata
