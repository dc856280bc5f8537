/*
 * Runs a player-search move order for this enemy. It builds its own MoveToTarget with a run or
 * walk action code instead of OrderGoto's shared move goal. During patrol think states, while the
 * player is within 10 units, it plays a random patrol message at random intervals of 15 to 30. It
 * fails as soon as the think gains a target. OrderGoto's terminateOwn still reports the order
 * result.
 */
using app.AI;
using app.AI.CommonGoal;
using app.Command;
using via;

namespace app
{
	namespace Em3100
	{
		namespace Goal
		{
		
			/// <summary>
			/// 巡回中に発見したプレイヤーの方向に向かう
			/// </summary>
			public class OrderSearchPLGotoTarget : OrderGoto
			{
				/// <summary>
				/// Hides OrderGoto's constant of the same name and value.
				/// </summary>
				const float GotoEndDistance = 0.5f;

				private Em3100Think MyThink;
				private Em3100Order MyOrder;
				private Em3100ActionController MyAction;
				private System.Collections.Generic.List<Message.TagMessage> UseTagMessageList = new System.Collections.Generic.List<Message.TagMessage>();


				/// 認識メッセージを再生距離
				static readonly float CheckRadius = 10f;
				/// 認識メッセージの再生最短間隔
				static readonly float MessageIntervalMin = 15f;
				/// 認識メッセージの再生最長間隔
				static readonly float MessageIntervalMax = 30f;

				///テンポラリ用のタイマー
				TinyTimer MessageTimer = new TinyTimer();


				protected override void doSetup()
				{
					base.doSetup();

					MyThink = (Em3100Think)Context;
					MyOrder = Context.GameObject.getComponent<Em3100Order>();
					MyAction = Context.GameObject.getComponent<Em3100ActionController>();

					// Replaces the initial empty list with the PatrolCommon group's tags.
					// setMessage removes each tag as it plays, so each is played once.
					UseTagMessageList = Message.Em3100MessageData.getTagListFromRandomGroup(Message.TagRandomMessageGroup.PatrolCommon);
				}


				public override bool precondition()
				{
					return Context.thinkOrder.isValid && Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.PLSearchGoTo);
				}

				protected override void activateOwn()
				{
					// Arming the timer at activation makes the first message wait a full random
					// interval. base.activateOwn is not called here.
					setTimer();

					OrderSet = Context.thinkOrder.getOrderSet();
					// Navigation is stopped before the new move goal takes over.
					Context.navigation.stop();

					//移動系コマンドの発行
					var param = MyOrder.getPLSearchGotoParam();
					if(param == null) {
						// Without parameters the order fails at once and no move goal is
						// registered.
						sendFailEvent();
						return;
					}

					var target = param.getTarget();

					//移動モード
					ActionCode code;
					if(param.isRun) {
						code = new ActionCode((int)Action.ActionNo.Run, 0);
					} else {
						code = new ActionCode((int)Action.ActionNo.Walk, (int)param.walkType);
					}
					SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
					var goal = new MoveToTarget();
					goal.aiTarget = target;
					goal.moveActionCode = code;
					goal.endDistance = GotoEndDistance;
					goal.SuccessHandler += () => { sendSuccessEvent(); };
					goal.FailHandler += () => { sendFailEvent(); };
					SubGoalUpdater.addBasicGoal(goal);
				}

				protected override bool processOwn()
				{
					if(MyThink.currentThinkType==ThinkState.Patrol || MyThink.currentThinkType == ThinkState.Birthday_Patrol) {
						var player = GameManager.getPlayer();
						var nowDist = MathEx.distanceSq(player, Context.GameObject);
						// Squared distances are compared, so the radius of 10 becomes 100.
						if(nowDist < MathEx.sq(CheckRadius)) {
							if(MessageTimer.checkUpdate(false)) {
								// On expiry the timer is re-armed with a new random interval
								// before the message is chosen.
								setTimer();
								setMessage();
							}
						}
					}

					// A target appearing aborts the search with failure.
					if(MyThink.Target != null) {
						sendFailEvent();
						return true;
					}

					return false;
				}

				private void setTimer()
				{
					MessageTimer.set(Util.getRandF(MessageIntervalMin, MessageIntervalMax));
				}

				private void setMessage()
				{
					// Does nothing once every tag in the pool has been used.
					if(UseTagMessageList.Count==0) {
						return;
					}

					//ランダムでメッセージを決める
					int index = Util.getRandI(0, UseTagMessageList.Count-1);

					MyAction.MessageStatus = UseTagMessageList[index];
					UseTagMessageList.RemoveAt(index);
				}
			}
		}
	}
}
