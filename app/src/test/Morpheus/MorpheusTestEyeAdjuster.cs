/*
 * Once, at Morpheus start, sets each eye camera's local position to the position the device
 * reports for that eye. A missing eye camera is skipped, and the positions are not set again
 * afterwards.
 */
using via;
using via.hid.hmd;
using via.render;

namespace app.Test.Morpheus
{
    /// <summary>
    /// カメラ位置制御（眼調整）
    /// </summary>
    internal class MorpheusTestEyeAdjuster : MorpheusTestBehavior
	{
		protected override void morpheusStart()
		{
			base.morpheusStart();

			MorpheusDevice morpheus = Morpheus;
			if (morpheus == null)
			{
				return;
			}

			adjustEyePosition(morpheus);
		}

		private void adjustEyePosition(MorpheusDevice morpheus)
		{
			// 左
			if (LeftCamera != null)
			{
				LeftCamera.GameObject.Transform.LocalPosition = morpheus.getEyePosition(MorpheusDevice.StereoEye.Left);
			}

			// 右
			if (RightCamera != null)
			{
				RightCamera.GameObject.Transform.LocalPosition = morpheus.getEyePosition(MorpheusDevice.StereoEye.Right);
			}
		}
	}
}
