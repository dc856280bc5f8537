/*
 * Abstract native base for shape classes such as ConvexShape, MeshShape and StaticCompoundShape.
 * It carries a read-only ShapeType, a UserData slot and a virtual getMaterialInfo that MeshShape
 * and StaticCompoundShape override natively.
 */
namespace via.physics {
	[via.attribute.NativeType]
	public abstract class Shape
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern virtual public MaterialInfo getMaterialInfo(global::System.UInt32 index);

		/// <summary>via::physics::Shape::get_ShapeType()</summary>
		/// <returns>via::physics::ShapeType&#xA;</returns>
		extern public via.physics.ShapeType ShapeType {
			/* Native method */
			get;
		}
		
		/// <summary>via::physics::Shape::get_UserData()</summary>
		/// <returns>via::UserData&#xA;</returns>
		extern public via.UserData UserData {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::Shape::Shape()</summary>
		protected Shape()
		{
			/* Native method */
		}
		/// <summary>
		/// Enabled is 0 and Max is 1, one past the last named value.
		/// </summary>
		[via.attribute.NativeType]
		public enum State
		{
			Enabled = 0x00000000,
			Max = 0x00000001
		}

	}
}
