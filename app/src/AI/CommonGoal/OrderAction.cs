/*
 * Carries out an "action" order. It takes a snapshot of the order set, then queues an optional
 * approach move and a GameEventActionExecute goal as sub-goals and mirrors their result. When
 * terminated, it reports that result to the order, but only if the order is still the current one.
 */
using via;

namespace app.AI.CommonGoal
{
	/**
	@brief 「アクション」命令に従う
	*/
	public class OrderAction : OrderExecute
	{
		private AIThinkActionOrderSet ActionOrderSet = null;
		private string ActionName = "";

		public override bool precondition()
		{
			// 命令生存チェック
			return Context.thinkActionOrder.isValid;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			ActionOrderSet = Context.thinkActionOrder.getOrderSet();
			ActionName = getEventActionName();
			// A missing or empty action name fails at once, before any sub-goal is added.
			if( string.IsNullOrEmpty( ActionName ) )
			{
				sendFailEvent();
				return;
			}

			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
			// ターゲットに接近したい場合
			if( Context.thinkActionOrder.approachTarget != null )
			{
				var approachGoal = Context.getMoveToGoal();
				approachGoal.aiTarget = Context.thinkActionOrder.approachTarget;
				// The move stops within 0.1 of the approach target and is queued ahead of the
				// execute goal.
				approachGoal.endDistance = 0.1f;
				SubGoalUpdater.addBasicGoal( approachGoal );
			}
			// ゲームイベント側アクション実行
			var gameEventActionExecuteGoal = new GameEventActionExecute();
			gameEventActionExecuteGoal.SuccessHandler += ( ( ) =>
			{
				sendSuccessEvent();
			} );
			gameEventActionExecuteGoal.FailHandler += ( ( ) =>
			{
				sendFailEvent();
			} );
			SubGoalUpdater.addBasicGoal( gameEventActionExecuteGoal );
		}

		/// <summary>
		/// The goal ends on the first tick after a sub-goal has forwarded success or fail.
		/// </summary>
		protected override bool processOwn()
		{
			// 結果が出たか
			if( isSuccess || isFail )
			{
				// 終了
				return true;
			}
			return false;
		}

		protected override void terminateOwn()
		{
			// コマンドの答えを送る
			if( isSuccess )
			{
				sendOrderResult( true );
			}
			else if( isFail )
			{
				sendOrderResult( false );
			}

			base.terminateOwn();
		}

		protected override void sendOrderResult( bool result )
		{
			// コマンドが継続していたら
			if( Context.thinkActionOrder.isSameOrder( ActionOrderSet ) )
			{
				Context.thinkActionOrder.sendResult( Context.GameObject, result );
			}
		}

		private string getEventActionName()
		{
			if( Context.thinkActionOrder.isValid )
			{
				return Context.thinkActionOrder.getActionParam().EventActionName;
			}
			return null;
		}
	}
}
