/*
 * Binds the generic enemy think-order FSM state to Em4100's order set and reports Em4100 as the
 * enemy.
 */
namespace app.fsm
{
	using app.AI;
	using via.attribute;

	[DisplayName("NpcThink.Em4100ThinkOrder")]
	public class Em4100ThinkOrder : EnemyThinkOrder<Em4100.ThinkOrderSet>
	{
		protected override EnemyID enemyID
		{
			get
			{
				return EnemyID.Em4100;
			}
		}
	}
}
