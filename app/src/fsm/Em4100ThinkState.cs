/*
 * Binds the generic enemy think-state FSM state to Em4100's state and appear sets and reports
 * Em4100 as the enemy.
 */
namespace app.fsm
{
	using app.AI;
	using app.Em4100;
	using via.attribute;

	[DisplayName("NpcThink.Em4100ThinkState")]
	public class Em4100ThinkState : EnemyThinkState<ThinkStateSet, ThinkAppearSet>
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
