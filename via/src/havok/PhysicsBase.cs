/*
 * Abstract component over Havok physics bodies. Almost all of its members are InternalCalls or
 * extern properties, so its state lives natively. It exposes two indexed native arrays,
 * ModifyState entries and layer-name strings, each through obsolete index accessors plus a count.
 * The Modifier and LayerName properties wrap them in IList views. The Modifier view is read-only.
 * The LayerName view is writable: each resize is read back, an unchanged count raises
 * OutOfMemoryException, and a failed removal is undone first.
 */
namespace via.havok {

[via.attribute.NativeType]
public abstract class PhysicsBase : Component
{
	/// <summary>
	/// Empty nested type with no members declared here.
	/// </summary>
	[via.attribute.NativeType]
	public class UserData
	{
	}

	/// <summary>
	/// Implicit values 0, 1 and 2 in declared order. getDebugDrawText and setDebugDrawText exchange
	/// this type.
	/// </summary>
	[via.attribute.NativeType]
	public enum DebugDrawText
	{
		BodyName,
		Mass,
		FrictionFactor,
	}

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void addTaskModifier(PhysicsModifier modifier);

	/// <summary>
	/// Passes a HavokTracks instance to native code. removeTrack takes the same type.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void addTrack(HavokTracks track);

	/// <summary>
	/// The three callbacks are virtual externs, so their base behaviour is native and subclasses
	/// may override them. Each receives an event object of its own type.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void callbackContact(HavokContactEvent ev);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void callbackContactSolve(HavokContactSolveEvent ev);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void callbackOverlapping(HavokOverlappingEvent ev);

	/// <summary>
	/// Per-body queries take an unsigned body index, like getMass and isStatic. All four are
	/// virtual.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern vec3 getBodyAngularVelocity(uint index);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern vec3 getBodyLinearVelocity(uint index);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern DebugDrawText getDebugDrawText();

	/// <summary>
	/// Obsolete index access to the layer-name array. The LayerName view combines it with
	/// getLayerNameCount and setLayerNameCount.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[global::System.Obsolete("method via::havok::PhysicsBase::getLayerName() is deprecated. use wrapped property via::havok.PhysicsBase.LayerName instead.")]
	public extern string getLayerName(uint idx);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern uint getLayerNameCount();

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern float getMass(uint index);

	/// <summary>
	/// Obsolete index getter for the ModifyState array. The read-only Modifier view reads through
	/// it and getModifierCount.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[global::System.Obsolete("method via::havok::PhysicsBase::getModifier() is deprecated. use wrapped property via::havok.PhysicsBase.Modifier instead.")]
	public extern ModifyState getModifier(uint i);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern uint getModifierCount();

	/// <summary>
	/// Static, so it needs no component instance.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public static extern int getNameMeshParts(string name);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern bool isStatic(uint idx);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void removeTrack(HavokTracks track);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void setDebugDrawText(DebugDrawText value);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[global::System.Obsolete("method via::havok::PhysicsBase::setLayerName() is deprecated. use wrapped property via::havok.PhysicsBase.LayerName instead.")]
	public extern void setLayerName(uint idx, string name);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void setLayerNameCount(uint count);

	/// <summary>
	/// Unlike getModifier, this is not obsolete. The Modifier view's setter throws instead of
	/// calling it.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void setModifier(uint idx, ModifyState mod);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void unloaded();

	/// <summary>
	/// State is held only in extern accessors. PhysicsActive and BodyNum are virtual, and
	/// PhysicsValid is get-only.
	/// </summary>
	public extern bool Enabled { get; set; }

	public virtual extern bool PhysicsActive { get; set; }

	public extern bool DebugDraw { get; set; }

	public extern bool PhysicsValid { get; }
	
	public virtual extern uint BodyNum { get; }

	public extern float PhysicsBlend { get; set; }

	public extern bool CallbackContactEnable { get; set; }

	public extern bool CallbackOverlappingEnable { get; set; }

	public extern bool CallbackContactSolveEnable { get; set; }

	public extern bool CallbackUpdateBeforeHavokEnable { get; set; }

	/// <summary>
	/// Read-only IList view of the ModifyState array. Reads go live to getModifierCount and
	/// getModifier. Add, Clear, Remove, Insert, RemoveAt and the indexer setter all throw
	/// NotSupportedException.
	/// </summary>
	public class WrappedArrayContainer_Modifier : global::System.Collections.Generic.IList<ModifyState>
	{
		PhysicsBase _object;
		public WrappedArrayContainer_Modifier(PhysicsBase v) {_object = v;}

			
			/// <summary>
			/// The count is read once at the start, so entries added during enumeration are not
			/// visited.
			/// </summary>
			public global::System.Collections.Generic.IEnumerator<ModifyState> GetEnumerator()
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
			public void Add(ModifyState item)
			{
				throw new global::System.NotSupportedException();
			}

			// System.Collections.Generic.ICollection.Clear
			public void Clear()
			{
				throw new global::System.NotSupportedException();
			}

			// System.Collections.Generic.ICollection.Contains
			public bool Contains(ModifyState item)
			{
				// Reference identity, through the object casts in IndexOf.
				return (IndexOf(item) != -1);
			}

			// System.Collections.Generic.ICollection.CopyTo
			public void CopyTo(ModifyState[] dst, int arrayIndex)
			{
				// No up-front size check, so a short dst throws partway through the copy.
				int i = 0;
				int count = (int)_object.getModifierCount();
				for (uint j = 0; j < count; j++)
				{
					dst[arrayIndex + i] = _object.getModifier(j);
					i++;
				}
			}

			// System.Collections.Generic.ICollection.Remove
			public bool Remove(ModifyState item)
			{
				throw new global::System.NotSupportedException();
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
			public bool IsReadOnly { get { return true; } }

			// System.Collections.Generic.IList.IndexOf
			public int IndexOf(ModifyState item)
			{
				// Returns the first slot holding this exact reference, or -1. A null item matches
				// a null slot.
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
			public void Insert(int index, ModifyState item)
			{
				throw new global::System.NotSupportedException();
			}

			// System.Collections.Generic.IList.RemoveAt
			public void RemoveAt(int index)
			{
				throw new global::System.NotSupportedException();
			}

			// System.Collections.Generic.IList.Item
			public ModifyState this[int index] 
			{ 
				get { 
					// Indexes outside 0 to count-1 throw ArgumentOutOfRangeException.
					int c = (int)_object.getModifierCount();
					if (index < 0 || c <= index)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}
					return _object.getModifier((uint)index);
				} 
				set {
					throw new global::System.NotSupportedException();
				} 
			}
	}

	/// <summary>
	/// Writable IList view of the layer names. Strings are compared with ==, which matches by
	/// ordinal content rather than by reference.
	/// </summary>
	public class WrappedArrayContainer_LayerName : global::System.Collections.Generic.IList<string>
	{
		PhysicsBase _object;
		public WrappedArrayContainer_LayerName(PhysicsBase v) {_object = v;}

			
			public global::System.Collections.Generic.IEnumerator<string> GetEnumerator()
			{
				var length = (int)_object.getLayerNameCount();
				for (int i = 0; i < length; i++)
				{
					yield return _object.getLayerName((uint)i);
				}
			}

			// System.Collections.Generic.IEnumerable.GetEnumerator
			global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
			{
				// Call generic version.
				return GetEnumerator();
			}

			// System.Collections.Generic.ICollection.Add
			public void Add(string item)
			{
				// Grows the list by one. If the count is unchanged, it throws before writing.
				// Otherwise the new last slot at index oldSize gets item.
				var oldSize = _object.getLayerNameCount();
				_object.setLayerNameCount(oldSize + 1);
				if (_object.getLayerNameCount() == oldSize)
				{
					throw new global::System.OutOfMemoryException();
				}
				_object.setLayerName(oldSize, item);
			}

			// System.Collections.Generic.ICollection.Clear
			public void Clear()
			{
				// The old count lets an empty list, which stays at zero, be told apart from a
				// failed clear.
				var oldSize = _object.getLayerNameCount();
				_object.setLayerNameCount(0);
				// An already empty list stays at zero, which is not taken as a failure.
				if (oldSize != 0 && _object.getLayerNameCount() == oldSize)
				{
					throw new global::System.OutOfMemoryException();
				}
			}

			// System.Collections.Generic.ICollection.Contains
			public bool Contains(string item)
			{
				// An equal string from any source counts as present.
				return (IndexOf(item) != -1);
			}

			// System.Collections.Generic.ICollection.CopyTo
			public void CopyTo(string[] dst, int arrayIndex)
			{
				// Copies every name into dst from arrayIndex on, with no size check first.
				int i = 0;
				int count = (int)_object.getLayerNameCount();
				for (uint j = 0; j < count; j++)
				{
					dst[arrayIndex + i] = _object.getLayerName(j);
					i++;
				}
			}

			// System.Collections.Generic.ICollection.Remove
			public bool Remove(string item)
			{
				var oldSize = (int)_object.getLayerNameCount();
				for (int i = 0; i < oldSize; i++)
				{
					// Removes the first slot whose text equals item. On rollback, item itself is
					// written back, which is an equal string but not necessarily the same
					// instance.
					if (item == _object.getLayerName((uint)i))
					{
						var valueToRemove = item;
						// For example, removing "b" from ["a","b","c"] gives ["a","c",null], and
						// the count then drops to 2.
						for (int j = i; j < oldSize; j++)
						{
							_object.setLayerName((uint)j, ((j == (oldSize - 1)) ? null : _object.getLayerName((uint)(j + 1))));
						}
						_object.setLayerNameCount((uint)(oldSize - 1));
						// If the count is unchanged, the names shift back right and item returns
						// to slot i before the throw.
						if ((int)_object.getLayerNameCount() == oldSize)
						{
							for (int j = oldSize - 2; j >= i; j--)
							{
								_object.setLayerName((uint)(j + 1), _object.getLayerName((uint)j));
							}
							_object.setLayerName((uint)i, valueToRemove);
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
					return (int)_object.getLayerNameCount();
				}
			}

			// System.Collections.Generic.ICollection.IsReadOnly
			public bool IsReadOnly { get { return false; } }

			// System.Collections.Generic.IList.IndexOf
			public int IndexOf(string item)
			{
				// Returns the first index with equal text, or -1. A null item matches a null
				// entry.
				int size = (int)_object.getLayerNameCount();
				for (int i = 0; i < size; i++)
				{
					if (item == _object.getLayerName((uint)i))
					{
						return i;
					}
				}
				return -1;
			}

			// System.Collections.Generic.IList.Insert
			public void Insert(int index, string item)
			{
				// Grows before shifting, so a failed resize throws with the list untouched.
				var oldSize = (int)_object.getLayerNameCount();
				_object.setLayerNameCount((uint)(oldSize + 1));
				if ((int)_object.getLayerNameCount() == oldSize)
				{
					throw new global::System.OutOfMemoryException();
				}

				// For example, inserting "x" at 0 into ["a","b"] gives slot 2 "b", then slot 1
				// "a", then slot 0 "x". An index equal to the old count just appends.
				for (int i = oldSize - 1; i >= index; i--)
				{
					_object.setLayerName((uint)(i + 1), _object.getLayerName((uint)i));
				}
				_object.setLayerName((uint)index, item);
			}

			// System.Collections.Generic.IList.RemoveAt
			public void RemoveAt(int index)
			{
				// Any index outside 0 to count-1, or any index on an empty list, throws before any
				// change.
				int c = (int)_object.getLayerNameCount();
				if (index < 0 || c <= index)
				{
					throw new global::System.ArgumentOutOfRangeException();
				}

				// Saves the stored instance itself, so a failed shrink restores exactly what was
				// there.
				var removed = _object.getLayerName((uint)(index));
				for (int j = index; j < c; j++)
					_object.setLayerName((uint)(j), j == c - 1 ? null : _object.getLayerName((uint)(j + 1)));
				_object.setLayerNameCount((uint)(c - 1));
				// If the shrink failed, the names move back right and removed returns to index
				// before the throw.
				if ((int)_object.getLayerNameCount() == c)
				{
					for (int j = c - 2; j >= index; j--)
						_object.setLayerName((uint)(j + 1), _object.getLayerName((uint)(j)));
					_object.setLayerName((uint)(index), removed);
					throw new global::System.OutOfMemoryException();
				}
			}

			// System.Collections.Generic.IList.Item
			public string this[int index] 
			{ 
				get { 
					int c = (int)_object.getLayerNameCount();
					if (index < 0 || c <= index)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}
					return _object.getLayerName((uint)index);
				} 
				set {
					// Only replaces an existing slot and never grows the list, so an index equal
					// to Count throws.
					int c = (int)_object.getLayerNameCount();
					if (index < 0 || c <= index)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}
					_object.setLayerName((uint)index, value);
				} 
			}
	}

	
	/// <summary>
	/// A new read-only view on each access. It holds only this component, so its reads always
	/// reflect the current native array.
	/// </summary>
	public WrappedArrayContainer_Modifier Modifier
	{
		get
		{
			return new WrappedArrayContainer_Modifier(this);
		}
	}
	
	
	/// <summary>
	/// A new writable view on each access. Views taken at different times all edit the same native
	/// layer-name array.
	/// </summary>
	public WrappedArrayContainer_LayerName LayerName
	{
		get
		{
			return new WrappedArrayContainer_LayerName(this);
		}
	}
	
}

}
