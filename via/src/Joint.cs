/*
 * Exposes a runtime-owned joint. World and local position, rotation and scale are read and written
 * through the host. The hierarchy members report its matrix, axes, Parent, Symmetry and base local
 * pose. Equality follows the same rule as GameObject in this document, so a joint whose Valid is
 * false compares equal to null and converts to false.
 */
using System.Runtime.CompilerServices;

namespace via
{
	[via.attribute.NativeType]
	public class Joint
	{
		#region six
		public extern string Name { get; }
		public extern uint NameHash { get; }
		#endregion

		#region transform
		public extern vec3 Position { get; set; }
		public extern vec3 LocalPosition { get; set; }
		public extern vec3 EulerAngle { get; set; }
		public extern vec3 LocalEulerAngle { get; set; }
		public extern Quaternion Rotation { get; set; }
		public extern Quaternion LocalRotation { get; set; }
		public extern vec3 LocalScale { get; set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void lookAt(vec3 target, vec3 up);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void rotateAxis(vec3 axis, float rad);
		#endregion

		#region hierarchy
		public extern mat4 WorldMatrix { get; }
		public extern vec3 AxisX { get; }
		public extern vec3 AxisY { get; }
		public extern vec3 AxisZ { get; }
		public extern Joint Parent { get; }
		public extern Joint Symmetry { get; }
		public extern vec3 BaseLocalPosition { get; }
		public extern Quaternion BaseLocalRotation { get; }
		public extern vec3 BaseLocalScale { get; }
		#endregion

		#region manage
		public extern bool Valid { get; }
		public extern Transform Owner { get; }

		public static implicit operator bool(Joint obj) { return (obj != null); }
		public static bool operator ==(Joint x, Joint y)
		{
			if (object.ReferenceEquals(x, null))
				return (object.ReferenceEquals(y, null) || !y.Valid);
			if (object.ReferenceEquals(y, null))
				return (object.ReferenceEquals(x, null) || !x.Valid);
			return object.ReferenceEquals(x, y);
		}
		public static bool operator !=(Joint x, Joint y)
		{
			// Against null, returns true only when the other side exists and is still Valid. Two
			// non-null joints differ only when they are different references, whatever their Valid
			// state.
			if (object.ReferenceEquals(x, null))
				return (!object.ReferenceEquals(y, null) && y.Valid);
			if (object.ReferenceEquals(y, null))
				return (!object.ReferenceEquals(x, null) && x.Valid);
			return !object.ReferenceEquals(x, y);
		}
		#endregion
	}
}
