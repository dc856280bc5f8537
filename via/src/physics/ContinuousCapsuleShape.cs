namespace via.physics {
	/// <summary>
	/// Capsule that also keeps the previous capsule; PreviousCapsule can only be read.
	/// </summary>
	[via.attribute.NativeType]
	public class ContinuousCapsuleShape : via.physics.ConvexShape
	{
		/// <summary>
		/// This value is kept by the native side and cannot be set here.
		/// </summary>
		extern public via.Capsule PreviousCapsule {
			/* Native method */
			get;
		}
		
		extern public via.Capsule Capsule {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		public ContinuousCapsuleShape()
		{
			/* Native method */
		}
	}
}
