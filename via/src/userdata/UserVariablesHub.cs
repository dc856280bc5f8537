/*
 * Groups several UserVariables sets behind one hub. They are reached by index through
 * getUserVariables and getUserVariablesCount, or by string, uint hash or Guid through
 * findUserVariables. The findVariable overloads search variables across the hub by the same three
 * keys, and getVariableFromID and getVariableFromIndex address them by number. Other hubs can be
 * attached through registerReferenceHub and unregisterReferenceHub. Every native member is extern
 * with no managed body. The nested WrappedArrayContainer_UserVariables is a read-only IList view
 * bound to one hub; it rereads that hub's current count on each call, and every change operation
 * throws NotSupportedException.
 */
using via;
using via.attribute;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
#pragma warning disable 0108 // Member hides inherited member

namespace via.userdata {
	[NativeType]
	public class UserVariablesHub {
		[Obsolete("this function legacy")]
		public extern bool Pack { get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void clearCallback();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void clearManualTrigger(uint no);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void clearReferenceHub();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern UserVariables findUserVariables(string name_str);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern UserVariables findUserVariables(uint name_hash);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern UserVariables findUserVariables(System.Guid guid);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Variable findVariable(string name_str);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Variable findVariable(uint name_hash);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Variable findVariable(System.Guid guid);

		[MethodImpl(MethodImplOptions.InternalCall), Obsolete("method via::userdata::UserVariablesHub::getUserVariables() is deprecated. use wrapped property via::userdata.UserVariablesHub.UserVariables instead.")]
		public extern UserVariables getUserVariables(uint index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern uint getUserVariablesCount();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Variable getVariableFromID(int id);

		/// <summary>
		/// The one-argument overload takes a single index, while the two-argument overload takes
		/// list_index and node_index separately.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Variable getVariableFromIndex(uint index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Variable getVariableFromIndex(uint list_index, uint node_index);

		/// <summary>
		/// The returned uint comes from the runtime side, which decides how list_no and property_no
		/// are combined.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern uint makePropertyID(uint list_no, uint property_no);

		/// <summary>
		/// Both register and unregister take another hub object, not an index or ID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void registerReferenceHub(UserVariablesHub hub_ptr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setManualTriggerNo(uint no);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void unregisterReferenceHub(UserVariablesHub hub_ptr);

		public extern uint VariableSum { get; }


		/// <summary>
		/// Each read builds a new view over this hub; the view holds no copy of the sets.
		/// </summary>
		public WrappedArrayContainer_UserVariables UserVariables { get { return new WrappedArrayContainer_UserVariables(this); } }

		public class WrappedArrayContainer_UserVariables : IList<UserVariables> {
			/// <summary>
			/// The hub whose getUserVariablesCount and getUserVariables back every member; it is
			/// assigned only in the constructor.
			/// </summary>
			private UserVariablesHub _object;

			public WrappedArrayContainer_UserVariables(UserVariablesHub v) {
				_object = v;
			}

			public IEnumerator<UserVariables> GetEnumerator() {
				// The count is read once, at the start of enumeration, and each int index becomes
				// a uint for the getter.
				int ArrayLength = (int)_object.getUserVariablesCount();

				for (int i = 0; i < ArrayLength; ++i) {
					yield return _object.getUserVariables((uint)i);
				}
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
				return GetEnumerator();
			}

			public void Add(UserVariables item) {
				throw new NotSupportedException();
			}

			public void Clear() {
				throw new NotSupportedException();
			}

			public bool Contains(UserVariables item) {
				return IndexOf(item) != -1;
			}

			/// <summary>
			/// Writes Count sets starting at dst[arrayIndex]. A destination that is too short fails
			/// partway, with the earlier slots already filled.
			/// </summary>
			public void CopyTo(UserVariables[] dst, int arrayIndex) {
				int index = 0;
				int ArrayLength = (int)_object.getUserVariablesCount();

				for (int i = 0; i < ArrayLength; ++i) {
					dst[arrayIndex + index] = _object.getUserVariables((uint)i);
					++index;
				}
			}

			public bool Remove(UserVariables item) {
				throw new NotSupportedException();
			}

			public int Count { get { return (int)_object.getUserVariablesCount(); } }

			public bool IsReadOnly { get { return true; } }

			public int IndexOf(UserVariables item) {
				int ArrayLength = (int)_object.getUserVariablesCount();
				for (int i = 0; i < ArrayLength; ++i) {
					// Matches the same UserVariables object only; a null item matches only an
					// index whose getter returns null.
					if (ReferenceEquals(item, _object.getUserVariables((uint)i))) return i;
				}

				return -1;
			}

			public void Insert(int index, UserVariables item) {
				throw new NotSupportedException();
			}

			public void RemoveAt(int index) {
				throw new NotSupportedException();
			}

			public UserVariables this[int index] {
				get {
					int ArrayLength = (int)_object.getUserVariablesCount();
					// Example: with 2 sets, index 1 returns getUserVariables(1u), and index 2
					// throws ArgumentOutOfRangeException.
					if (index < 0 || index >= ArrayLength) throw new ArgumentOutOfRangeException();

					return _object.getUserVariables((uint)index);
				}

				set {
					throw new NotSupportedException();
				}

			}
		}
	}
} // via.userdata
