/*
 * In Morpheus mode, overwrites the field of view of both eye cameras with _OverwriteFOV, once in
 * update and again in late update, so the value is set twice per frame. An eye camera that was not
 * found is skipped.
 */
using via;
using via.attribute;
using via.hid.hmd;
using via.render;

using MorpheusDevice = via.hid.hmd.MorpheusDevice;

namespace app.Test.Morpheus
{
    /// <summary>
    /// Morpheus制御
    /// </summary>
    internal class MorpheusCameraParameterController : MorpheusTestBehavior
	{
		[Description("上書きするFOV値")]
		[DataMember()]
		[Slider(1, 180)]
		private float _OverwriteFOV = 87.5f;

		protected override void morpheusUpdate()
		{
			base.morpheusUpdate();
			apply();
		}

		protected override void morpheusLateUpdate()
		{
			base.morpheusLateUpdate();
			apply();
		}

		/// <summary>
		/// パラメータを適用する
		/// </summary>
		private void apply()
		{
			// 左
			if (LeftCamera != null)
			{
				LeftCamera.FOV = _OverwriteFOV;
			}

			// 右
			if (RightCamera != null)
			{
				RightCamera.FOV = _OverwriteFOV;
			}
		}
	}
}
