/*
 * Goal holding a typed context and memory: each transfer casts the object to T or M, which throws
 * on a mismatch, and forwards it to the evaluation method.
 */
namespace app.AI
{
	using via;

	// コンテキストとメモリを持つゴール
	public class AIGoal<T, M> : Goal, IHasContext, IHasMemory where T : Behavior
	{
		#region プロパティ

		public T Context { get; protected set; }

		public M Memory { get; protected set; }

		#endregion

		#region IHasContext

		public void transferContext(object context)
		{
			Context = (T)context;
			evaluation.transferContext(context);
		}

		#endregion

		#region IHasMemory

		public void transferMemory(object memory)
		{
			Memory = (M)memory;
			evaluation.transferMemory(memory);
		}

		#endregion
	}
}
