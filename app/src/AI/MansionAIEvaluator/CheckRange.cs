/*
 * Point condition base holding CheckDistance and the squared distance that condition caches for
 * later scoring.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	public abstract class CheckRange : PointConditionBase
	{
		#region メンバ

		protected float DistanceSq;

		#endregion

		#region プロパティ

		public float CheckDistance { get; set; } = 0f;

		#endregion
	}
}
