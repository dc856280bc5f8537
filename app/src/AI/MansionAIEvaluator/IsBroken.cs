/*
 * Looks up the target by ID and then its MotionDestruct component lazily, retrying each update
 * until both are found and caching them afterwards. It passes when that component reports broken.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	// 防衛設置が壊れていること
	public class IsBroken : PointConditionBase
	{
		private GameObject						Target;
		private MotionDestruct					MotionDestruct;

		public ObjectID							TargetID						{ get; set; }

		protected override bool condition()
		{
			if (Target == null)
			{
				GameManager.getCharacter(TargetID, ref Target);
				if (Target == null)
				{
					return false;
				}
			}

			if (MotionDestruct == null)
			{
				MotionDestruct = Util.getComponentInGameObjectOrChildren<MotionDestruct>(Target);
				if (MotionDestruct == null)
				{
					return false;
				}
			}

			return MotionDestruct.isBroken;
		}
	}
}
