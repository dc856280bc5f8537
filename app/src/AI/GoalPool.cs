/*
 * Keeps goals in a dictionary keyed by int id. fetch by id throws if the id is absent, while the
 * generic forms return null on a type mismatch or when nothing matches. clearFetch calls clear()
 * on the found goal before handing it back.
 */
using System.Collections.Generic;

namespace app.AI
{
	public class GoalPool
	{
		public Goal this[ int idx ] { get { return fetch( idx ); } }

		public void pull( int id, Goal goal )
		{
			// Adding an id that is already present throws, as Dictionary.Add does.
			Goals.Add( id, goal );
		}

		public Goal fetch( int id )
		{
			return Goals[ id ];
		}

		public T fetch<T>( int id ) where T : Goal
		{
            return fetch( id ) as T;
		}

		public T fetch<T>() where T : Goal
		{
			// Returns whichever matching goal the dictionary enumerates first.
			foreach( var goal in Goals.Values )
			{
				var ret = goal as T;
				if( ret != null )
				{
					return ret;
				}
			}
			return null;
		}

		/**
		@brief リリース対象のGoalをリリースする際の処理は事前に行う
		   リリースと同時に、Goal内で使用されているリソースを解放する処理を呼び出す。
		*/
		public Goal clearFetch( int id )
		{
			return tryClearGoal( fetch( id ) );
		}

		public T clearFetch<T>( int id ) where T : Goal
		{
			return tryClearGoal( fetch<T>( id ) );
		}

		public T clearFetch<T>() where T : Goal
		{
			return tryClearGoal( fetch<T>() );
		}

		private T tryClearGoal<T>( T goal ) where T : Goal
		{// リリース対象Goalの解放
			if( goal != null )
				goal.clear();
			return goal;
		}

		private Dictionary<int, Goal> Goals = new Dictionary<int, Goal>();
	}
}
