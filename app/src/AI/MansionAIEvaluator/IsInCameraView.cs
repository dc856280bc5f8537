/*
 * Unlike ConditionBase evaluators, this samples the camera check on every evaluate call and keeps
 * no timing. isInverse flips the result, which gives 1 or 0.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	// カメラに写しだされていること
	public class IsInCameraView : AIEvaluator<Behavior>
	{
		public AITarget aiTarget { get; private set; }
		public bool isInverse { get; set; }

		public IsInCameraView(AITarget aiTarget)
		{
			this.aiTarget = aiTarget;
		}

		#region override AIEvaluator

		public override float evaluate()
		{
			bool evaluationResult = condition();

			if (isInverse)
			{
				evaluationResult = !evaluationResult;
			}

			if (evaluationResult)
			{
				return 1.0f;
			}

			return 0.0f;
		}

		protected virtual bool condition()
		{
			// The position comes from the AI target at call time.
			return SingletonBehavior<CameraManager>.Instance.isInCameraView(aiTarget.getPosition(), 1.0f, 1.0f, true);
		}

		#endregion
	}
}
