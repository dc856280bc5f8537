/*
 * Passes when the point reports every appear position for the enemy out of camera view; with no
 * point it fails.
 */
namespace app.AI.MansionAIEvaluator
{
	public class IsAppearPosOutCameraView : SetConditionBase
	{
		public MansionAIPoint Point { get; set; }
		
		protected override bool condition()
		{
			if(Point == null)
			{
				return false;
			}

			return Point.checkAppearPosOutCameraView(Context.enemyObj);
		}
	}
}
