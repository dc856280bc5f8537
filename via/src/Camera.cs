/*
 * Exposes a runtime-owned camera component. Projection parameters such as FOV, the clip planes,
 * aspect ratio and projection type are read and written through the host. The world, view,
 * projection and view-projection matrices and the look-at position are read-only values supplied
 * by the runtime.
 */
namespace via
{
	[via.attribute.NativeType]
	public class Camera : Component
	{
		#region parameter
		public extern float FOV { get; set; }
		public extern float NearClipPlane { get; set; }
		public extern float FarClipPlane { get; set; }
		public extern bool VerticalEnable { get; set; }
		#endregion

		#region matrix
		public extern mat4 WorldMatrix { get; }
		public extern mat4 ViewMatrix { get; }
		public extern mat4 ProjectionMatrix { get; }
		public extern mat4 ViewProjMatrix { get; }
		public extern float AspectRatio { get; set; }
		public extern float LookAtDistance { get; set; }
		public extern vec3 LookAtPosition { get; }
		public extern ProjectionType ProjectionType { get; set; }
		public extern CameraType CameraType { get; set; }
		public extern bool DebugCamera { get; set; }
		#endregion
	}
}
