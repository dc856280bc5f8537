/*
 * Passes when the camera manager reports the point's position in view.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	// カメラに写しだされていること
	public class InCameraView : PointConditionBase
	{
		protected override bool condition()
		{
			return SingletonBehavior<CameraManager>.Instance.isInCameraView(Context.GameObject.Transform.Position, 1.0f, 1.0f, true);
		}
	}
}
