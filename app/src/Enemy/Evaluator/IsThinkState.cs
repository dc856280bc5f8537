/*
 * Compares the think component's current state with the value given at construction, using the
 * state holder's isState for type T.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	public class IsThinkState<T> : EnemyConditionBase where T : System.IComparable
	{
		private T specifiedThinkType = default( T );

		public IsThinkState (T type)
		{
			specifiedThinkType = type;
		}

		protected override bool condition()
		{
			if( enemyThink == null ) return false;

			return enemyThink.thinkState.isState<T>( specifiedThinkType );
		}
	}
}
