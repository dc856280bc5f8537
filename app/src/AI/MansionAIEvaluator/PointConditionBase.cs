/*
 * Condition bases bound to a MansionAIPoint context. transferMemory casts the memory to M,
 * throwing on a mismatch, and the plain variant uses the point's working memory.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	// MansionAIPoint用の条件基底(メモリ型指定)
	public class PointConditionBase<M> : app.AI.CommonEvaluator.ConditionBase<MansionAIPoint>, IHasMemory
	{
		#region プロパティ

		public M Memory { get; protected set; }

		#endregion

		#region IHasMemory

		public void transferMemory(object memory)
		{
			Memory = (M)memory;
		}

		#endregion
	}

	// MansionAIPoint用の条件基底
	public class PointConditionBase : PointConditionBase<MansionAIPoint.WorkingMemory>
	{
	}
}
