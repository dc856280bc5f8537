/*
 * Goal for the moment a target is found. Activation may show either a one-time Chapter3Battle1
 * message or a distance-based appearance message, raises the anger rate, and adds one pooled
 * sub-goal chosen by battle mode, with sub-goals re-chosen every frame by first score. The update
 * sends a fail event once the target is gone.
 */
using via;
using app.Em3000.Evaluator;
using app.AI.CommonEvaluator;
using app.AI;

namespace app.Em3000.Goal
{
	/// <summary>
	/// 発見ゴールクラス
	/// </summary>
	public class Discovery : Base
	{
		private System.Guid MessageID;
		private bool _IsMessageEnd;

		public override bool precondition()
		{
			return hasTarget();
		}

		/// <summary>
		/// 有効化時に呼ばれる関数
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();

			AITarget target = new AITarget();
			target.TargetObj = Context.Target;

			// This message is shown only in Chapter3Battle1 and only once, because IsMessageEnd is
			// set right after; the delay is taken from that chapter's directive.
			if (false == MyAction.IsMessageEnd && Em3000Think.Mode.Chapter3Battle1 == MyThink.BattleMode )
			{
				MessageID = via.gui.MsgID.c31_em3050_0225;
				DrawMessageParam prm = new DrawMessageParam(GameObject , null);
				MyAction.MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(MessageID, prm);
				MyAction.MessageDelay = MyThink.BattleDirective.chapter3Battle1.MessageDelay;
				MyAction.IsMessageDelayTimerSetEnd = false;
				MyAction.IsMessageEnd = true;
			}
			else if (MyAction.IsWanderEnd)
			{
				// The distance is compared with the chapter3Battle2 short threshold: at or below
				// it the short discovery message is chosen, beyond it the middle one.
				if(MyAction.DistanceEMPL <= MyThink.BattleDirective.chapter3Battle2.MessageDistanceShort)
				{
					_IsMessageEnd = MyAction.setAppearMessage(AppearMessageStatus.DiscoveryShort);
				}
				else
				{
					_IsMessageEnd = MyAction.setAppearMessage(AppearMessageStatus.DiscoveryMiddle);
				}

				// 登場メッセージ表示でメッセージデバイスのディレイ時間が作られたので、ディレイ終了フラグをたてる
				if(_IsMessageEnd)
				{
					MyAction.IsMessageDelayTimerSetEnd = false;
				}
				// Clearing IsWanderEnd makes later activations skip this branch until the flag is
				// set again.
				MyAction.IsWanderEnd = false;
			}

			// The anger rate grows by the Discovery amount on each activation, but only when anger
			// parameters exist.
			if (null != MyThink.AngerParam)
			{
				MyStatus.AngerRate += MyThink.AngerParam.Discovery;
			}

			SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.basicGoalSelectCycle = AI.GoalArbitrator.Cycle.EveryFrame;

			// Chapter3Battle1 also sets IsArriveTableEnd. DebugWalk, the retired mode and any
			// unlisted mode add no sub-goal.
			switch (MyThink.BattleMode)
			{
				case Em3000Think.Mode.Chapter3Battle1:
					SubGoalUpdater.addBasicGoal(Pool.fetch((int)GoalId.Chapter3Battle1));
					MyAction.IsArriveTableEnd = true;
					break;
				case Em3000Think.Mode.Chapter3Battle1Final:
					SubGoalUpdater.addBasicGoal(Pool.fetch((int)GoalId.Chapter3Battle1Final));
					break;
				case Em3000Think.Mode.Chapter3Battle2:
					SubGoalUpdater.addBasicGoal(Pool.fetch((int)GoalId.Chapter3Battle2));
					break;
				case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
					// ChapterBattle2Finalは廃止
					via.debug.errorLine("[" + (this.ToString() + "]Old ThinkMode Seted !!"));
					break;
				case Em3000Think.Mode.DebugWalk:
					break;
				case Em3000Think.Mode.Em8000Hand:
				case Em3000Think.Mode.Em8000Axe:
				case Em3000Think.Mode.Em8000Scissors:
					SubGoalUpdater.addBasicGoal(Pool.fetch((int)GoalId.Em8000));
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// A lost target sends a fail event; the method returns true in both branches.
		/// </summary>
		protected override bool processOwn()
		{
			if (hasTarget() == false)
			{
				sendFailEvent();
				return true;
			}

			return true;
		}
	}
}
