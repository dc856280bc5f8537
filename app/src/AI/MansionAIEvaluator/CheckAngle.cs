/*
 * Point condition base carrying a target, a Y angle range and a yaw offset for front checks.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	public abstract class CheckAngle : PointConditionBase
	{
		#region プロパティ

		public GameObject Target { get; protected set; }

		public float RangeY { get; set; }

		public float AngleY { get; set; } = 0f;

		#endregion
	}
}
