/*
 * Wraps a native mesh shape and presents two of its native arrays, the triangles and the mask
 * bits, as read-only IList views. Each view holds only a reference to its MeshShape. Every read
 * goes to the indexed native getter and its matching count method, so nothing is copied and each
 * call sees what the native side reports at that moment. IList members that would change the list
 * throw NotSupportedException. TriangleArray and TriangleMaskBitsArray build a fresh view on every
 * access.
 */
using System;

namespace via.physics {
	[via.attribute.NativeType]
	public class MeshShape : via.physics.Shape
	{
		/// <summary>
		/// Native override of the virtual Shape.getMaterialInfo, so a call through a Shape
		/// reference to a mesh reaches this one.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern override public MaterialInfo getMaterialInfo(global::System.UInt32 index);
		
		/// <summary>
		/// Looks up a triangle by shape_key, a separate entry point from the index-based
		/// getTriangleArray that the TriangleArray view uses.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public via.physics.Triangle getTriangle(global::System.UInt32 shape_key);
		
		/// <summary>
		/// Obsolete in favor of TriangleArray, yet that view calls this method for every element it
		/// reads, so the view depends on it.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ObsoleteAttribute("method via::physics::MeshShape::getTriangleArray() is deprecated. use wrapped property via::physics.MeshShape.TriangleArray instead.")]
		extern public via.physics.Triangle getTriangleArray(global::System.UInt32 index);
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public global::System.UInt32 getTriangleArrayCount();
		
		/// <summary>
		/// Keyed by shape_key like getTriangle. The index-based getTriangleMaskBitsArray below is
		/// what the TriangleMaskBitsArray view reads.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public global::System.UInt32 getTriangleMaskBits(global::System.UInt32 shape_key);
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ObsoleteAttribute("method via::physics::MeshShape::getTriangleMaskBitsArray() is deprecated. use wrapped property via::physics.MeshShape.TriangleMaskBitsArray instead.")]
		extern public global::System.UInt32 getTriangleMaskBitsArray(global::System.UInt32 index);
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public global::System.UInt32 getTriangleMaskBitsArrayCount();
		
		/// <summary>via::physics::MeshShape::get_NumVertices()</summary>
		/// <returns>system::UInt32&#xA;</returns>
		extern public global::System.UInt32 NumVertices {
			/* Native method */
			get;
		}
		
		/// <summary>via::physics::MeshShape::get_NumTriangles()</summary>
		/// <returns>system::UInt32&#xA;</returns>
		extern public global::System.UInt32 NumTriangles {
			/* Native method */
			get;
		}
		
		/// <summary>via::physics::MeshShape::get_ResourcePath()</summary>
		/// <returns>Ch char16_t* / system::String&#xA;</returns>
		extern public global::System.String ResourcePath {
			/* Native method */
			get;
		}
		
		/// <summary>via::physics::MeshShape::get_TransformMatrix()</summary>
		/// <returns>via::mat4&#xA;</returns>
		extern public via.mat4 TransformMatrix {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::MeshShape::WrappedArrayContainer_TriangleArray</summary>
		public via.physics.MeshShape.WrappedArrayContainer_TriangleArray TriangleArray {
			// A new wrapper is allocated on each get, but it holds only a reference, so two
			// wrappers over the same mesh read the same native data.
			get {
				return new via.physics.MeshShape.WrappedArrayContainer_TriangleArray(this);
			}
		}
		
		/// <summary>via::physics::MeshShape::WrappedArrayContainer_TriangleMaskBitsArray</summary>
		public via.physics.MeshShape.WrappedArrayContainer_TriangleMaskBitsArray TriangleMaskBitsArray {
			get {
				return new via.physics.MeshShape.WrappedArrayContainer_TriangleMaskBitsArray(this);
			}
		}
		
		/// <summary>via::physics::MeshShape::WrappedArrayContainer_TriangleArray</summary>
		public class WrappedArrayContainer_TriangleArray : global::System.Collections.Generic.IList<via.physics.Triangle>
		{
			/// <summary>
			/// The owning shape. Every member below re-reads from it, so the view never caches a
			/// count or an element.
			/// </summary>
			private via.physics.MeshShape _object;
			public WrappedArrayContainer_TriangleArray(via.physics.MeshShape v)
			{
				this._object = v;
			}
			public global::System.Collections.Generic.IEnumerator<via.physics.Triangle> GetEnumerator()
			{
				// Because this is an iterator, the count is read when enumeration first advances,
				// not when GetEnumerator is called. It is read once for the whole loop.
				var count = this._object.getTriangleArrayCount();
				for (var i = 0; i < count; ++i)
				{
					yield return this._object.getTriangleArray((UInt32)i);
				}
			}
			global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
			{
				return this.GetEnumerator();
			}
			/// <summary>
			/// Add, Clear, Remove, Insert, RemoveAt and the indexer setter all throw
			/// NotSupportedException, matching IsReadOnly returning true.
			/// </summary>
			public void Add(via.physics.Triangle item)
			{
				throw new global::System.NotSupportedException();
			}
			public void Clear()
			{
				throw new global::System.NotSupportedException();
			}
			/// <summary>
			/// Delegates to the linear search in IndexOf, so it makes one native read per triangle
			/// until a match.
			/// </summary>
			public bool Contains(via.physics.Triangle item)
			{
				return this.IndexOf(item) != -1;
			}
			public void CopyTo(via.physics.Triangle[] dst, int arrayIndex)
			{
				// Writes each triangle from dst[arrayIndex] onward. With 4 triangles and
				// arrayIndex 2, dst needs a length of at least 6, or the array store throws
				// IndexOutOfRangeException.
				var j = 0;
				var count = this._object.getTriangleArrayCount();
				for (var i = 0; i < count; ++i)
				{
					dst[arrayIndex + j] = this._object.getTriangleArray((UInt32)i);
					++j;
				}
			}
			public bool Remove(via.physics.Triangle item)
			{
				throw new global::System.NotSupportedException();
			}
			public int Count
			{
				get
				{
					return (int)this._object.getTriangleArrayCount();
				}
			}
			public bool IsReadOnly
			{
				get
				{
					return true;
				}
			}
			public int IndexOf(via.physics.Triangle item)
			{
				var count = this._object.getTriangleArrayCount();
				for (var i = 0; i < count; ++i)
				{
					// Uses Triangle's == and returns the first matching index. It returns -1 when
					// nothing matches or the mesh has no triangles.
					if (item == this._object.getTriangleArray((UInt32)i))
					{
						return i;
					}
				}
				return -1;
			}
			public void Insert(int index, via.physics.Triangle item)
			{
				throw new global::System.NotSupportedException();
			}
			public void RemoveAt(int index)
			{
				throw new global::System.NotSupportedException();
			}
			public via.physics.Triangle this[int index]
			{
				get
				{
					var count = this._object.getTriangleArrayCount();
					// Rejects negative indices and any index at or past the current count, before
					// any native element read. With a count of 3, indices 0 to 2 succeed and index
					// 3 throws ArgumentOutOfRangeException.
					if (index < 0 || index >= count)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}
					return this._object.getTriangleArray((UInt32)index);
				}
				set
				{
					throw new global::System.NotSupportedException();
				}
			}
			
		}
		
		/// <summary>via::physics::MeshShape::WrappedArrayContainer_TriangleMaskBitsArray</summary>
		public class WrappedArrayContainer_TriangleMaskBitsArray : global::System.Collections.Generic.IList<global::System.UInt32>
		{
			/// <summary>
			/// Mirrors the triangle view member for member, but reads UInt32 elements through
			/// getTriangleMaskBitsArrayCount and getTriangleMaskBitsArray.
			/// </summary>
			private via.physics.MeshShape _object;
			public WrappedArrayContainer_TriangleMaskBitsArray(via.physics.MeshShape v)
			{
				this._object = v;
			}
			public global::System.Collections.Generic.IEnumerator<global::System.UInt32> GetEnumerator()
			{
				var count = this._object.getTriangleMaskBitsArrayCount();
				for (var i = 0; i < count; ++i)
				{
					yield return this._object.getTriangleMaskBitsArray((UInt32)i);
				}
			}
			global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
			{
				return this.GetEnumerator();
			}
			public void Add(global::System.UInt32 item)
			{
				throw new global::System.NotSupportedException();
			}
			public void Clear()
			{
				throw new global::System.NotSupportedException();
			}
			public bool Contains(global::System.UInt32 item)
			{
				return this.IndexOf(item) != -1;
			}
			public void CopyTo(global::System.UInt32[] dst, int arrayIndex)
			{
				var j = 0;
				var count = this._object.getTriangleMaskBitsArrayCount();
				for (var i = 0; i < count; ++i)
				{
					dst[arrayIndex + j] = this._object.getTriangleMaskBitsArray((UInt32)i);
					++j;
				}
			}
			public bool Remove(global::System.UInt32 item)
			{
				throw new global::System.NotSupportedException();
			}
			public int Count
			{
				get
				{
					return (int)this._object.getTriangleMaskBitsArrayCount();
				}
			}
			public bool IsReadOnly
			{
				get
				{
					return true;
				}
			}
			public int IndexOf(global::System.UInt32 item)
			{
				var count = this._object.getTriangleMaskBitsArrayCount();
				for (var i = 0; i < count; ++i)
				{
					// UInt32 values compare by value, so the first equal mask wins. For example,
					// stored masks 5, 8, 5 searched for 5 give 0.
					if (item == this._object.getTriangleMaskBitsArray((UInt32)i))
					{
						return i;
					}
				}
				return -1;
			}
			public void Insert(int index, global::System.UInt32 item)
			{
				throw new global::System.NotSupportedException();
			}
			public void RemoveAt(int index)
			{
				throw new global::System.NotSupportedException();
			}
			public global::System.UInt32 this[int index]
			{
				get
				{
					var count = this._object.getTriangleMaskBitsArrayCount();
					// Same bounds rule as the triangle indexer: the count is fetched fresh, and
					// any index outside 0 to count minus one throws.
					if (index < 0 || index >= count)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}
					return this._object.getTriangleMaskBitsArray((UInt32)index);
				}
				set
				{
					throw new global::System.NotSupportedException();
				}
			}
			
		}
		
		/// <summary>via::physics::MeshShape::MeshShape()</summary>
		public MeshShape()
		{
			/* Native method */
		}
	}
}
