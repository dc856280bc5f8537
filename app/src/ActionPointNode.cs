/*
 * Sensing record for one target and beacon pair, holding the distance, the sensed and in-sight
 * flags and their elapsed timers that AIActionPointSensor advances.
 */
using via;

namespace app
{

namespace AI
{

public class ActionPointNode
{
	public GameObject			Target;
	public AIActionPointBeacon	Beacon;

	public float				DistanceSq;

	public bool					IsSensed;

	public bool					IsInsight;
	public float				InsightElapsedSec;

	public float				OutsightElapsedSec;

	public float				SensedElapsedSec;

	public float				LastSensedElapsedSec;


	public bool isSame( ActionPointNode node )
	{
		if ( this == node ) { return true; }

		return this.isSame( node.Target, node.Beacon );
	}
	public bool isSame( GameObject target, AIChildBeacon beacon )
	{
		// Requires non-null fields, so a node with a missing target or beacon matches nothing.
		if ( this.Target != null && this.Target == target && this.Beacon != null && this.Beacon == beacon ) { return true; }
		return false;
	}

	/// <summary>
	/// Returns false across beacon types. Any sensed node beats an unsensed one. Otherwise the
	/// smaller elapsed time wins: the sensed timer when both are sensed, and the since-last-sensed
	/// timer when both are not.
	/// </summary>
	public bool isNewerThan( ActionPointNode node )
	{
		if ( node.Beacon.type != this.Beacon.type ) { return false; }

		if ( this.IsSensed )
		{
			if ( !node.IsSensed ) { return true; }
			return this.SensedElapsedSec < node.SensedElapsedSec;
		}

		if ( node.IsSensed ) { return false; }

		return this.LastSensedElapsedSec < node.LastSensedElapsedSec;
	}
}


}
}
