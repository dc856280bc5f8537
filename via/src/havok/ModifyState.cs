/*
 * Holds an Enabled flag, a StateName string and a native array of ModifierSelector entries, all
 * behind extern members. The raw methods address that array by index and count. The Modifier
 * property wraps them in a writable IList view. Each mutation in the view changes the count
 * through setModifierCount and then reads it back. An unchanged count is treated as a failed
 * resize and raises OutOfMemoryException.
 */
namespace via.havok {

[via.attribute.NativeType]
public class ModifyState
{
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[global::System.Obsolete("method via::havok::ModifyState::getModifier() is deprecated. use wrapped property via::havok.ModifyState.Modifier instead.")]
	public extern ModifierSelector getModifier(uint idx);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern uint getModifierCount();

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[global::System.Obsolete("method via::havok::ModifyState::setModifier() is deprecated. use wrapped property via::havok.ModifyState.Modifier instead.")]
	public extern void setModifier(uint idx, ModifierSelector mod);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void setModifierCount(uint size);

	public extern bool Enabled { get; set; }

	public extern string StateName { get; set; }

	
	/// <summary>
	/// Returns a new view on every access. The view keeps only a reference to this object, so every
	/// call reads or writes the live native array.
	/// </summary>
	public WrappedArrayContainer_Modifier Modifier
	{
		get
		{
			return new WrappedArrayContainer_Modifier(this);
		}
	}
	

	public class WrappedArrayContainer_Modifier : global::System.Collections.Generic.IList<ModifierSelector>
	{
		/// <summary>
		/// The owning ModifyState. If it is null, the first member call throws
		/// NullReferenceException.
		/// </summary>
		ModifyState _object;
		public WrappedArrayContainer_Modifier(ModifyState v) {_object = v;}

			
			/// <summary>
			/// The count is read once when enumeration starts, so entries appended later are not
			/// visited. Each item is fetched lazily as MoveNext runs.
			/// </summary>
			public global::System.Collections.Generic.IEnumerator<ModifierSelector> GetEnumerator()
			{
				var length = (int)_object.getModifierCount();
				for (int i = 0; i < length; i++)
				{
					yield return _object.getModifier((uint)i);
				}
			}

			// System.Collections.Generic.IEnumerable.GetEnumerator
			global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
			{
				// Call generic version.
				return GetEnumerator();
			}

			// System.Collections.Generic.ICollection.Add
			public void Add(ModifierSelector item)
			{
				// Grows by one and reads the count back. If the count is unchanged, it throws
				// before writing anything. Otherwise the item goes into the new last slot: for
				// example, count 2 becomes 3 and slot 2 is set.
				var oldSize = _object.getModifierCount();
				_object.setModifierCount(oldSize + 1);
				if (_object.getModifierCount() == oldSize)
				{
					throw new global::System.OutOfMemoryException();
				}
				_object.setModifier(oldSize, item);
			}

			// System.Collections.Generic.ICollection.Clear
			public void Clear()
			{
				var oldSize = _object.getModifierCount();
				_object.setModifierCount(0);
				// An already empty array also keeps its count at zero, which is not a failure.
				if (oldSize != 0 && _object.getModifierCount() == oldSize)
				{
					throw new global::System.OutOfMemoryException();
				}
			}

			// System.Collections.Generic.ICollection.Contains
			public bool Contains(ModifierSelector item)
			{
				// Membership is by reference identity, because IndexOf compares through object
				// casts.
				return (IndexOf(item) != -1);
			}

			// System.Collections.Generic.ICollection.CopyTo
			public void CopyTo(ModifierSelector[] dst, int arrayIndex)
			{
				// Copies every entry starting at dst[arrayIndex]. Nothing is checked up front, so
				// a too-short dst throws IndexOutOfRangeException after the earlier slots are
				// filled.
				int i = 0;
				int count = (int)_object.getModifierCount();
				for (uint j = 0; j < count; j++)
				{
					dst[arrayIndex + i] = _object.getModifier(j);
					i++;
				}
			}

			// System.Collections.Generic.ICollection.Remove
			public bool Remove(ModifierSelector item)
			{
				var oldSize = (int)_object.getModifierCount();
				for (int i = 0; i < oldSize; i++)
				{
					// Casting to object makes this a reference comparison that ignores any
					// equality operator on ModifierSelector. Only the first match is removed.
					if ((object)item == (object)_object.getModifier((uint)i))
					{
						var valueToRemove = item;
						// Shifts later entries left and nulls the old last slot. For example,
						// removing B from [A,B,C] gives [A,C,null], and the count then drops to 2.
						for (int j = i; j < oldSize; j++)
						{
							_object.setModifier((uint)j, ((j == (oldSize - 1)) ? null : _object.getModifier((uint)(j + 1))));
						}
						_object.setModifierCount((uint)(oldSize - 1));
						// If the shrink failed, the entries shift back right and the item returns
						// to slot i, so [A,C,null] becomes [A,B,C] again before the throw.
						if ((int)_object.getModifierCount() == oldSize)
						{
							for (int j = oldSize - 2; j >= i; j--)
							{
								_object.setModifier((uint)(j + 1), _object.getModifier((uint)j));
							}
							_object.setModifier((uint)i, valueToRemove);
							throw new global::System.OutOfMemoryException();
						}
						return true;
					}
				}
				return false;
			}
			// System.Collections.Generic.ICollection.Count
			public int Count
			{
				get
				{
					return (int)_object.getModifierCount();
				}
			}

			// System.Collections.Generic.ICollection.IsReadOnly
			public bool IsReadOnly { get { return false; } }

			// System.Collections.Generic.IList.IndexOf
			public int IndexOf(ModifierSelector item)
			{
				// A linear scan for the first slot holding this exact reference, returning -1 if
				// none does. A null item matches the first null slot.
				int size = (int)_object.getModifierCount();
				for (int i = 0; i < size; i++)
				{
					if ((object)item == (object)_object.getModifier((uint)i))
					{
						return i;
					}
				}
				return -1;
			}

			// System.Collections.Generic.IList.Insert
			public void Insert(int index, ModifierSelector item)
			{
				var oldSize = (int)_object.getModifierCount();
				_object.setModifierCount((uint)(oldSize + 1));
				if ((int)_object.getModifierCount() == oldSize)
				{
					throw new global::System.OutOfMemoryException();
				}

				// Moves entries right from the end. For example, inserting X at 1 into [A,B,C]
				// gives slot 3 C and slot 2 B, then slot 1 X. An index equal to the old count
				// skips the loop and appends.
				for (int i = oldSize - 1; i >= index; i--)
				{
					_object.setModifier((uint)(i + 1), _object.getModifier((uint)i));
				}
				_object.setModifier((uint)index, item);
			}

			// System.Collections.Generic.IList.RemoveAt
			public void RemoveAt(int index)
			{
				int c = (int)_object.getModifierCount();
				// Valid indexes run from 0 to count-1, so any index on an empty array throws
				// before anything changes.
				if (index < 0 || c <= index)
				{
					throw new global::System.ArgumentOutOfRangeException();
				}

				// Removes the entry at index itself, even if the same selector occurs earlier.
				var valueToRemove = _object.getModifier((uint)index);
				for (int j = index; j < c; j++)
				{
					_object.setModifier((uint)j, ((j == (c - 1)) ? null : _object.getModifier((uint)(j + 1))));
				}
				_object.setModifierCount((uint)(c - 1));
				// If the count is unchanged, entries shift back right and the saved entry returns
				// to index before OutOfMemoryException.
				if ((int)_object.getModifierCount() == c)
				{
					for (int j = c - 2; j >= index; j--)
					{
						_object.setModifier((uint)(j + 1), _object.getModifier((uint)j));
					}
					_object.setModifier((uint)index, valueToRemove);
					throw new global::System.OutOfMemoryException();
				}
			}

			// System.Collections.Generic.IList.Item
			public ModifierSelector this[int index] 
			{ 
				get { 
					int c = (int)_object.getModifierCount();
					// Both accessors check the index against the count on every call, so the view
					// never caches a length.
					if (index < 0 || c <= index)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}
					return _object.getModifier((uint)index);
				} 
				set {
					int c = (int)_object.getModifierCount();
					if (index < 0 || c <= index)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}
					_object.setModifier((uint)index, value);
				} 
			}
	}
}

}
