/*
 * Binds the Em4200 order and state sets to the generic enemy think order and state nodes. Both
 * nodes report EnemyID.Em4200.
 */
using via.attribute;
using app.Em4200;

#region Em4200
namespace app.fsm
{
	[DisplayName("NpcThink.Em4200ThinkOrder")]
	public class Em4200ThinkOrder : EnemyThinkOrder<ThinkOrderSet>
	{
		protected override EnemyID enemyID { get { return EnemyID.Em4200; } }
	}
}

namespace app.fsm
{
	[DisplayName("NpcThink.Em4200ThinkState")]
	public class Em4200ThinkState : EnemyThinkState<ThinkStateSet, ThinkAppearSet>
	{
		protected override EnemyID enemyID { get { return EnemyID.Em4200; } }
	}
}
#endregion
