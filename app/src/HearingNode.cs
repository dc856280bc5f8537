/*
 * Record of a heard audio event posted through Wwise. Nodes count as the same when their request
 * ids match, and a smaller SensedTimerSec counts as newer.
 */
using via;

namespace app
{

namespace AI
{

	[System.Serializable]
public class HearingNode
{
	public via.wwise.PostedEventInfo	PostedEventInfo;

	public float						DistanceSq;
	public vec3							SensedPosition;
	public float						SensedTimerSec;

	public bool isSame( HearingNode node )
	{
		if ( this == node ) { return true; }

		if ( node.PostedEventInfo.RequestId == this.PostedEventInfo.RequestId ) { return true; }
		return false;
	}

	public bool isSame( via.wwise.PostedEventInfo postedEventInfo )
	{
		if ( this.PostedEventInfo == postedEventInfo ) { return true; }
		if ( this.PostedEventInfo.RequestId == postedEventInfo.RequestId ) { return true; }
		return false;
	}

	public bool isNewerThan( HearingNode node )
	{
		return this.SensedTimerSec < node.SensedTimerSec;
	}
}
}
}
