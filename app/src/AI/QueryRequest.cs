/*
 * Remembers a path query's start, end, interrupt distance, query info and finish callback so a new
 * request can be matched against it. Both isNearEqual overloads compare only the end-minus-start
 * offset, using a tolerance vector of 0.001 on each axis. A query moved as a whole therefore still
 * matches.
 */
using System.Runtime.CompilerServices;
using via;

namespace app.AI
{
	public class QueryRequest
	{
		private const float ErrorRate = 0.001f;

		public via.vec3 startPos { get; set; }
		public via.vec3 endPos { get; set; }
		public float interruptDist { get; set; }
		public via.navigation.PathQueryInfo pathQueryInfo { get; set; }
		public via.navigation.QueryFinished queryReport { get; set; }

		public bool isNearEqual( via.vec3 startPos, via.vec3 endPos )
		{
			if( vector.isNearEqual( this.endPos - this.startPos, endPos - startPos, ( via.vec3.One * ErrorRate ) ) == false)
			{
				return false;
			}
			return true;
		}

		public bool isNearEqual( via.vec3 startPos, via.vec3 endPos, via.navigation.PathQueryInfo pathQueryInfo )
		{
			// Query info matches when both sides are null, or when both exist with equal
			// FilterTarget, FilterGroup and Rank. If only one side is null, the match fails.
			if( ( this.pathQueryInfo != null ) && ( pathQueryInfo != null ) )
			{
				if ( ( this.pathQueryInfo.FilterTarget != pathQueryInfo.FilterTarget ) ||
					( this.pathQueryInfo.FilterGroup != pathQueryInfo.FilterGroup ) ||
					( this.pathQueryInfo.Rank != pathQueryInfo.Rank )					)
				{
					return false;
				}
			}
			else if( ( this.pathQueryInfo != null ) || ( pathQueryInfo != null ) )
			{
				return false;
			}

			return vector.isNearEqual( this.endPos - this.startPos, endPos - startPos, ( via.vec3.One * ErrorRate ) );
		}
	}
}
