/*
 * Base for evaluators that need a typed context behavior and a typed memory object.
 * transferContext and transferMemory receive these as plain objects, cast them to T and M, and
 * store them in Context and Memory for subclasses to read.
 */
namespace app.AI
{

	//-----------------------------------------------------------
	/// <summary>
	/// AI関連Evaluator テンプレート
	/// </summary>
	public abstract class AIEvaluator<T, M> : Evaluator, IHasContext, IHasMemory where T : via.Behavior
	{
		public T Context { get; protected set; }

		//-----------------------------------------------------------
		/// <summary>
		/// 指定Contextの登録
		/// </summary>
		/// <param name="context">指定Context</param>
		public void transferContext(System.Object context)
		{
			this.Context = (T)context;
		}

		public M Memory { get; protected set; }

		//-----------------------------------------------------------
		/// <summary>
		/// 指定Memoryの登録
		/// </summary>
		/// <param name="memory"></param>
		public void transferMemory(System.Object memory)
		{
			this.Memory = (M)memory;
		}
	}
}
