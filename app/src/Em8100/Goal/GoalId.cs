/*
 * Numbers Em8100 goal IDs, with _None last at four.
 */
namespace app.Em8100.Goal
{
	public enum GoalId
	{
		Idle,
		Discovery,
		UnDiscovery,
		Battle,
		_None,
	}
}
