/*
 * Exposes a stepped, keyable near-clip distance that a sequence can key to control the camera.
 */
using app;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// カメラ操作
	/// </summary>
	public class CameraTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// ニアクリップ距離。
		/// -1にすればカメラのプリセット値に戻る。
		/// </summary>
		[Keyable(via.InterpolationFlag.None, via.InterpolationType.Stepped)]
		[Description("ニアクリップ距離。-1で元に戻す")]
		public float NearClipPlane;

		protected override void onInitialize()
		{
			// Each initialization resets the distance to 0.
			NearClipPlane = 0.0f;
		}
	}
}
}
