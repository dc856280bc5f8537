/*
 * When Morpheus mode holds at start, switches off the CameraControlSample and E3DebugCameraMove
 * components on this same GameObject if they are present. This happens once, at start, and does
 * nothing outside Morpheus mode.
 */
using via;
using via.hid.hmd;
using via.render;

namespace app.Test.Morpheus
{
    /// <summary>
    /// Morpheusと競合する可能性があるコンポーネントを落とすクラス
    /// C++側でも1回落とす仕様だけれど、コンポーネントのインスタンスは生成している問題があるので
    /// インスタンス生成自体を抑止するためにこのクラスを作成
    /// </summary>
    internal class MorpheusExternalComponentRemover : MorpheusTestBehavior
	{
		protected override void morpheusStart()
		{
			base.morpheusStart();

			// 競合コンポーネント
			CameraControlSample cameraControlSample = this.GameObject.getComponent<CameraControlSample>();
			if (cameraControlSample != null)
			{
				// falseにして無効化
				cameraControlSample.Enabled = false;
			}

			// コンポーネント
			AppE3.E3DebugCameraMove debugCameraMove = this.GameObject.getComponent<AppE3.E3DebugCameraMove>();
			if (debugCameraMove != null)
			{
				// falseにして無効化
				debugCameraMove.Enabled = false;
			}
		}
	}
}
