/*
 * Applies the point's visibility setting. None always passes, Visible needs the camera to see the
 * point, Invisible needs it not to, and any other value fails.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	// 可視判定
	public class VisibleCondition : PointConditionBase
	{
		#region メンバ

		// Y判定無効フラグ
		private bool IsIgnoreCheckRangeY;

		#endregion

		#region プロパティ

		public bool isIgnoreCheckRangeY
		{
			get
			{
				return IsIgnoreCheckRangeY;
			}
			set
			{
				IsIgnoreCheckRangeY = value;
			}
		}

		#endregion

		#region override AIEvaluator

		protected override bool condition()
		{
			if (Context.evaluationParam.VisibleCondition == MansionAIEvaluationParameter.VisibleType.None)
			{
				return true;
			}

			float xzRange = 1.0f;
			// When the Y check is ignored, the Y range is passed as -1 instead of 1, while the XZ
			// range stays 1.
			float yRange = isIgnoreCheckRangeY ? -1.0f : 1.0f;
			bool visible = SingletonBehavior<CameraManager>.Instance.isInCameraView(Context.GameObject.Transform.Position, xzRange, yRange, true);

			if (Context.evaluationParam.VisibleCondition == MansionAIEvaluationParameter.VisibleType.Visible)
			{
				return visible;
			}
			else if (Context.evaluationParam.VisibleCondition == MansionAIEvaluationParameter.VisibleType.Invisible)
			{
				return !visible;
			}

			return false;
		}

		#endregion
	}
}
