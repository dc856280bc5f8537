/*
 * Carries VR adjustments for a sequence: camera-motion rotation, a motion blackout with its fade
 * time, a fade at the limit angle, an optional camera offset override, 2D VR mode and player-body
 * visibility.
 */
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// VR用補正
	/// </summary>
	public class VrTrack : SequenceController.TrackObject
	{
		[Description("モーションのカメラ回転を反映させる")]
		public bool EnableCameraMotionRotation;

		[Description("暗転させるか")]
		public bool IsBlackOutForMotion;
		/// <summary>
		/// The default of 0.5 seconds matches the value that onInitialize restores.
		/// </summary>
		[Description("暗転のフェード時間(秒)")]
		public float BlackOutFadeTime = 0.5f;

		[Description("限界角度での暗転を有効にするか")]
		public bool EnableLimitAngleFade;

		[Description("カメラのオフセットを変更するか")]
		public bool IsOverrideCameraOffset;
		/// <summary>
		/// Paired with IsOverrideCameraOffset, which according to its description decides whether
		/// the offset is changed.
		/// </summary>
		[Description("変更するカメラのオフセット値")]
		public vec3 CameraOffset = vec3.Zero;

		[Description("2DVRにするか")]
		public bool Is2DVRMode;

		[Description("プレイヤーの体を表示するか")]
		public bool PlayerBodyVisible;

		/// <summary>
		/// Resets every field, which sets BlackOutFadeTime back to 0.5 and CameraOffset back to
		/// zero.
		/// </summary>
		protected override void onInitialize()
		{
			IsOverrideCameraOffset = false;
			CameraOffset = vec3.Zero;
			Is2DVRMode = false;

			EnableCameraMotionRotation = false;

			IsBlackOutForMotion = false;
			BlackOutFadeTime = 0.5F;
			EnableLimitAngleFade = false;

			PlayerBodyVisible = false;
}
	}
}
}
