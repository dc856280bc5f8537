/*
 * Exposes a native compound shape built from instances of other shapes, each with mask bits and an
 * additive or subtractive type. Instances are added with addInstance and removed with
 * removeInstance by passing the same shape. The Instances property presents them as a read-only
 * IList view that forwards every read to getInstances and getInstancesCount. The getInstance and
 * getInstanceCount accessors are obsolete, and their attribute points to Instances.
 */
using System;

namespace via.physics {
	[via.attribute.NativeType]
	public class StaticCompoundShape : via.physics.Shape
	{
		public const global::System.UInt32 UsedBvhThreshold = 10;
		/// <summary>
		/// Registers shapePtr with the given mask bits and returns a UInt32 from native code. Note
		/// that removeInstance takes the shape, not this return value.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public global::System.UInt32 addInstance(via.physics.Shape shapePtr, global::System.UInt32 mask_bits);
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ObsoleteAttribute("Instancesを使用してください")]
		extern public via.physics.StaticCompoundShape.Instance getInstance(global::System.UInt32 index);
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ObsoleteAttribute("Instancesを使用してください")]
		extern public global::System.UInt32 getInstanceCount();
		
		/// <summary>
		/// Obsolete, yet the Instances view calls it for every element it reads, so the view
		/// depends on it.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ObsoleteAttribute("method via::physics::StaticCompoundShape::getInstances() is deprecated. use wrapped property via::physics.StaticCompoundShape.Instances instead.")]
		extern public via.physics.StaticCompoundShape.Instance getInstances(global::System.UInt32 index);
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public global::System.UInt32 getInstancesCount();
		
		/// <summary>
		/// Native override of Shape.getMaterialInfo, reached through any Shape reference to this
		/// object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern override public MaterialInfo getMaterialInfo(global::System.UInt32 index);
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public void removeInstance(via.physics.Shape shapePtr);
		
		/// <summary>via::physics::StaticCompoundShape::get_NumInstances()</summary>
		/// <returns>system::UInt32&#xA;</returns>
		extern public global::System.UInt32 NumInstances {
			/* Native method */
			get;
		}
		
		/// <summary>via::physics::StaticCompoundShape::WrappedArrayContainer_Instances</summary>
		public via.physics.StaticCompoundShape.WrappedArrayContainer_Instances Instances {
			// Builds a new view on each get. The view holds only a reference to this shape, so
			// nothing is copied.
			get {
				return new via.physics.StaticCompoundShape.WrappedArrayContainer_Instances(this);
			}
		}
		
		/// <summary>via::physics::StaticCompoundShape::StaticCompoundShape()</summary>
		public StaticCompoundShape()
		{
			/* Native method */
		}
		
		/// <summary>via::physics::StaticCompoundShape::WrappedArrayContainer_Instances</summary>
		public class WrappedArrayContainer_Instances : global::System.Collections.Generic.IList<via.physics.StaticCompoundShape.Instance>
		{
			private via.physics.StaticCompoundShape _object;
			public WrappedArrayContainer_Instances(via.physics.StaticCompoundShape v)
			{
				this._object = v;
			}
			public global::System.Collections.Generic.IEnumerator<via.physics.StaticCompoundShape.Instance> GetEnumerator()
			{
				// Iterator body, so the count is read once, when enumeration first advances, and
				// each element is then fetched by index.
				var count = this._object.getInstancesCount();
				for (var i = 0; i < count; ++i)
				{
					yield return this._object.getInstances((UInt32)i);
				}
			}
			global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
			{
				return this.GetEnumerator();
			}
			/// <summary>
			/// Every mutating member throws NotSupportedException. Change the instance set through
			/// addInstance and removeInstance on the shape instead.
			/// </summary>
			public void Add(via.physics.StaticCompoundShape.Instance item)
			{
				throw new global::System.NotSupportedException();
			}
			public void Clear()
			{
				throw new global::System.NotSupportedException();
			}
			public bool Contains(via.physics.StaticCompoundShape.Instance item)
			{
				return this.IndexOf(item) != -1;
			}
			public void CopyTo(via.physics.StaticCompoundShape.Instance[] dst, int arrayIndex)
			{
				// Writes each instance from dst[arrayIndex] onward. With 3 instances and
				// arrayIndex 1, slots 1 to 3 are filled, so dst needs a length of at least 4.
				var j = 0;
				var count = this._object.getInstancesCount();
				for (var i = 0; i < count; ++i)
				{
					dst[arrayIndex + j] = this._object.getInstances((UInt32)i);
					++j;
				}
			}
			public bool Remove(via.physics.StaticCompoundShape.Instance item)
			{
				throw new global::System.NotSupportedException();
			}
			public int Count
			{
				get
				{
					return (int)this._object.getInstancesCount();
				}
			}
			public bool IsReadOnly
			{
				get
				{
					return true;
				}
			}
			public int IndexOf(via.physics.StaticCompoundShape.Instance item)
			{
				var count = this._object.getInstancesCount();
				for (var i = 0; i < count; ++i)
				{
					// Both sides are cast to object, so this tests reference identity. An Instance
					// matches only if it is the very object getInstances returned, not one with
					// equal Shape, MaskBits and type.
					if ((object)item == (object)this._object.getInstances((UInt32)i))
					{
						return i;
					}
				}
				return -1;
			}
			public void Insert(int index, via.physics.StaticCompoundShape.Instance item)
			{
				throw new global::System.NotSupportedException();
			}
			public void RemoveAt(int index)
			{
				throw new global::System.NotSupportedException();
			}
			public via.physics.StaticCompoundShape.Instance this[int index]
			{
				get
				{
					// Fetches the count fresh and throws ArgumentOutOfRangeException for a
					// negative index or one at or past the count, before any native element read.
					var count = this._object.getInstancesCount();
					if (index < 0 || index >= count)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}
					return this._object.getInstances((UInt32)index);
				}
				set
				{
					throw new global::System.NotSupportedException();
				}
			}
			
		}
		/// <summary>
		/// One entry of the compound: a Shape and MaskBits, plus a Type read and written through
		/// getType and setType.
		/// </summary>
		[via.attribute.NativeType]
		public class Instance
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			extern public via.physics.StaticCompoundShape.Instance.Type getType();
			
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			extern public void setType(via.physics.StaticCompoundShape.Instance.Type value);
			
			/// <summary>via::physics::StaticCompoundShape::Instance::get_Shape()</summary>
			/// <returns>via::physics::Shape&#xA;</returns>
			extern public via.physics.Shape Shape {
				/* Native method */
				get;
				/* Native method */
				set;
			}
			
			/// <summary>via::physics::StaticCompoundShape::Instance::get_MaskBits()</summary>
			/// <returns>system::UInt32&#xA;</returns>
			extern public global::System.UInt32 MaskBits {
				/* Native method */
				get;
				/* Native method */
				set;
			}
			
			/// <summary>via::physics::StaticCompoundShape::Instance::Instance()</summary>
			public Instance()
			{
				/* Native method */
			}
			/// <summary>
			/// Additive is 0 and Subtractive is 1; these are the two named instance types.
			/// </summary>
			[via.attribute.NativeType]
			public enum Type
			{
				Additive = 0x00000000,
				Subtractive = 0x00000001
			}

		}
	}
}
