/*
 * Binds the generic enemy think-state FSM action to Em4000's state and appear sets under
 * EnemyID.Em4000.
 */
using app.AI;
using app.Em4000;
using via.attribute;

namespace app.fsm
{
	[DisplayName("NpcThink.Em4000ThinkState")]
	public class Em4000ThinkState : EnemyThinkState<app.Em4000.ThinkStateSet, app.Em4000.ThinkAppearSet>
	{
		protected override EnemyID enemyID
		{
			get
			{
				return EnemyID.Em4000;
			}
		}
	}
}
