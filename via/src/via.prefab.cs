/*
 * Wraps a prefab whose members marked extern are implemented by the runtime, while the C# side
 * defines identity. The instantiate overloads return a GameObject from a position, optionally with
 * a rotation and a Folder. Equals, GetHashCode and == all compare the private Path string, so
 * separate wrappers with the same path count as equal.
 */
namespace via {
	[via.attribute.NativeType]
	public class Prefab {
		/// <summary>At the origin.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern GameObject instantiate();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern GameObject instantiate( vec3 position );
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern GameObject instantiate( vec3 position, Quaternion rotation );
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern GameObject instantiate( vec3 position, Folder folderPtr );
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern GameObject instantiate( vec3 position, Quaternion rotation, Folder folderPtr );
		public extern bool Valid { get; }
		public extern bool Standby { get; set; }
		private extern string Path { get; set; }
		public extern bool Ready { get; }

		/// <summary>
		/// Get the prefab resource path
		/// </summary>
		public string ResourcePath {
			get { return Path; }
		}

		/// <summary>
		/// Hashing Path matches Equals, so equal prefabs share a hash code.
		/// </summary>
		public override int GetHashCode() { return Path.GetHashCode(); }
		public override bool Equals( object obj ) {
			Prefab prefab = obj as Prefab;
			if ( prefab == null ) { return false; }
			return prefab.Path == Path;
		}

		public static bool operator ==( Prefab a, Prefab b ) {
			// Checking references first makes two nulls equal.
			if ( object.ReferenceEquals( a, b ) ) { return true; }
			// Casting to object avoids calling this operator recursively.
			if ( (object)a == null || (object)b == null ) { return false; }
			return a.Path == b.Path;
		}
		public static bool operator !=( Prefab a, Prefab b ) {
			return !( a == b );
		}
	}
}
