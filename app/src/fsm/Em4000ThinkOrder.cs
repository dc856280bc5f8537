/*
 * Binds the generic enemy think-order FSM action to Em4000's order set under EnemyID.Em4000.
 */
using app.AI;
using app.Em4000;
using via.attribute;

namespace app.fsm
{
	[DisplayName("NpcThink.Em4000ThinkOrder")]
	public class Em4000ThinkOrder : EnemyThinkOrder<app.Em4000.ThinkOrderSet>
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
