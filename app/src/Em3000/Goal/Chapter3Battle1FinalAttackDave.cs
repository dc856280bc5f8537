/*
 * Plays a scripted interaction while MyAction.IsAttackDave is set. Activation finds a prop by
 * ObjectID and starts its InteractEventAction, with one of two event names chosen by an SKU
 * setting. Termination sets the think target back to the player and clears IsAttackDave, so the
 * precondition fails afterwards.
 */
using via;
using app.Em3000;
using app.Em3000.Goal;
using app.Em3000.Evaluator;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;

namespace app.Em3000.Goal
{
	//----------------------------------------------
	//! @brief Dave 拳でスピーカー攻撃イベント実行
	public class Chapter3Battle1FinalAttackDave : Base
	{
		public override bool precondition()
		{
			return MyAction.IsAttackDave;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			GameObject trg = SingletonBehavior<ObjectManager>.Instance.findObject( new ObjectID( Group.Prop, "AttackDaveEvent" ), null );
			// If the prop or its component is missing, activation returns without starting an
			// event and without a fail event.
			if( trg == null )
			{
				return;
			}
			InteractEventAction iea = trg.getComponent<InteractEventAction>();
			if( iea == null )
			{
				return;
			}

			if( app.sku.SkuSettings.R0312_Dave_Strike )
			{
				iea.startInteract( "em3000_AttackDave" );
			}
			else
			{
				iea.startInteract( "em3000_NoAttackDave" );
			}
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();

			GameObject tgp = SingletonBehavior<ObjectManager>.Instance.getPlayer();
			MyThink.setTarget( tgp, EnemyThinkBase.ReasonType.Outer );
			MyAction.IsAttackDave = false;
		}
	}
}
