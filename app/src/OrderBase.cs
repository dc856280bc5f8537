/*
 * Holds the shared behaviour of scripted order goals for an enemy AI, plus a set of concrete
 * orders built on it. doSetup fetches the think and action components and then lets each subclass
 * fill its list of tag messages. A subclass's precondition accepts the goal only while the think
 * order is valid and names that subclass's order. Most activations may pick one random message,
 * switch sub-goal selection to FirstScore and add Action sub-goals whose success sends the success
 * event. Meanwhile processOwn fails the order once a Player target is seen, and terminateOwn
 * reports the result and clears the order, so doSetup has to run before activation or the update.
 */
using app.AI;
using app.AI.CommonGoal;
using app.Command;
using app.Em3100.Evaluator;
using app.Em3100.Message;
using System;
using System.Collections.Generic;
using via;

namespace app
{
	namespace Em3100
	{
		namespace Goal
		{
			/// <summary>
			/// ゴールオーダー系の共通事項
			/// </summary>
			public abstract class OrderBase : app.AI.CommonGoal.OrderExecute
			{
				/// <summary>
				/// Both components come from the context's GameObject in doSetup, and every later
				/// method reads them without a null check, so they assume setup has already run.
				/// </summary>
				protected Em3100Think MyThink;
				protected Em3100ActionController MyAction;
				/// <summary>
				/// Starts empty. Orders with a voice line replace it in setupMessageList, and
				/// setMessage uses it up one entry at a time.
				/// </summary>
				protected System.Collections.Generic.List<Message.TagMessage> UseTagMessageList = new System.Collections.Generic.List<Message.TagMessage>();

				protected override void doSetup()
				{
					base.doSetup();

					// The components are looked up before setupMessageList runs, so an override
					// may use them.
					MyThink = Context.GameObject.getComponent<Em3100Think>();
					MyAction = Context.GameObject.getComponent<Em3100ActionController>();

					// setupMessageList is called after the components are fetched, so overrides
					// can rely on them.
					setupMessageList();
				}

				/// <summary>
				/// Hook for subclasses. Left empty, UseTagMessageList stays empty and setMessage
				/// returns without touching the action controller.
				/// </summary>
				protected virtual void setupMessageList()
				{
				}

				protected void setMessage()
				{
					// With no message left, the current MessageStatus is kept rather than indexing
					// an empty list.
					if(UseTagMessageList.Count==0) {
						return;
					}

					//ランダムでメッセージを決める
					int index = Util.getRandI(0, UseTagMessageList.Count-1);

					// The chosen message is handed to the action controller and then removed.
					// Repeated calls on the same list therefore never repeat a message: with three
					// entries, the fourth call finds the list empty and returns.
					MyAction.MessageStatus = UseTagMessageList[index];
					UseTagMessageList.RemoveAt(index);
				}

				/// <summary>
				/// Checked on each update of the order; it returns true only right after the fail
				/// event has been sent.
				/// </summary>
				protected override bool processOwn()
				{
					// Spotting the player fails the order, except when the sensor is off. A target
					// without the Player tag does not interrupt.
					if(MyThink.Target != null && MyThink.Target.Tag == "Player" && MyThink.currentThinkType != ThinkState.DLC_SensorOFF) {
						sendFailEvent();
						return true;
					}

					return false;
				}

				protected override void terminateOwn()
				{
					// The base termination runs first, and then this order's own result is
					// reported.
					base.terminateOwn();

					// Every termination reports a result, with anything other than success counted
					// as failure, and then clears the order. This stops the same order from being
					// reselected.
					if(isSuccess) {
						Context.thinkOrder.sendResult(Context.GameObject, true);
					} else {
						Context.thinkOrder.sendResult(Context.GameObject, false);
					}

					// The order is cleared after every termination, whether it succeeded or
					// failed.
					Context.thinkOrder.clearOrder();
				}
			}

			///＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
			/// 違和感行動系の発令系ゴール群
			/// 
			/// <summary>
			/// 見回し行動
			/// </summary>
			public class OverLook : OrderBase
			{
				protected override void setupMessageList()
				{
					base.setupMessageList();
					// Same random message group as the walk look orders and WalkLookBackTurn, so
					// they all draw from the same kind of lines.
					UseTagMessageList = Message.Em3100MessageData.getTagListFromRandomGroup(TagRandomMessageGroup.PatrolDiscoveryMiss);
				}

				public override bool precondition()
				{
					// Either side is accepted here. Which way the enemy actually looks is left to
					// the evaluators on the two sub-goals below.
					return Context.thinkOrder.isValid && (Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.OverLook_L) || Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.OverLook_R));
				}

				protected override void activateOwn()
				{
					base.activateOwn();
					// A voice line plays on activation only in the two patrol states.
					if(MyThink.currentThinkType == ThinkState.Patrol || MyThink.currentThinkType == ThinkState.Birthday_Patrol ) {
						setMessage();
					}
					// Set before any sub-goal is added, so the arbitration mode is already in
					// place for the goals registered below.
					SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

					//左を見始める
					{
						var goal = new app.AI.CommonGoal.Action();
						// The second argument picks the variant: 0 for the left look here, and 1
						// for the right look in the goal below.
						goal.ActionCode = new ActionCode((int)Action.ActionNo.OverLook, 0);
						// Only the variant whose evaluator matches the ordered side can score.
						// Under FirstScore exactly one look direction runs.
						goal.evaluation.addEvaluator(new app.Em3100.Evaluator.IsOverLook_L_Order());
						// Success of either sub-goal ends the whole order as a success, and
						// terminateOwn then reports true to the think order.
						goal.SuccessHandler += () => {
							sendSuccessEvent();
						};
						SubGoalUpdater.addBasicGoal(goal);
					}

					//右を見始める
					{
						var goal = new app.AI.CommonGoal.Action();
						goal.ActionCode = new ActionCode((int)Action.ActionNo.OverLook, 1);
						// Mirrors the left goal, with variant 1 and the right-side evaluator.
						goal.evaluation.addEvaluator(new app.Em3100.Evaluator.IsOverLook_R_Order());
						goal.SuccessHandler += () => {
							sendSuccessEvent();
						};
						SubGoalUpdater.addBasicGoal(goal);
					}
				}
			}

			/// <summary>
			/// 歩き回ってると違和感を感じた左を見る
			/// </summary>
			public class WalkOverLook_L : OrderBase
			{
				protected override void setupMessageList()
				{
					base.setupMessageList();
					UseTagMessageList = Message.Em3100MessageData.getTagListFromRandomGroup(TagRandomMessageGroup.PatrolDiscoveryMiss);
				}

				public override bool precondition()
				{
					// Unlike OverLook, this order matches a single side, so its one sub-goal
					// carries no evaluator.
					return Context.thinkOrder.isValid && Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.WalkOverLook_L);
				}

				protected override void activateOwn()
				{
					base.activateOwn();
					// Birthday_Patrol is treated like Patrol for playing the voice line. In any
					// other think state, no message is taken from the list.
					if(MyThink.currentThinkType == ThinkState.Patrol || MyThink.currentThinkType == ThinkState.Birthday_Patrol) {
						setMessage();
					}
					SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

					//左を見始める
					{
						var goal = new app.AI.CommonGoal.Action();
						// Variant 0 selects the left-hand walk look, and WalkOverLook_R uses
						// variant 1 of the same action.
						goal.ActionCode = new ActionCode((int)Action.ActionNo.WalkOverLook, 0);
						goal.SuccessHandler += () => {
							sendSuccessEvent();
						};
						SubGoalUpdater.addBasicGoal(goal);
					}
				}
			}

			/// <summary>
			/// 歩き回ってると違和感を感じた右を見る
			/// </summary>
			public class WalkOverLook_R : OrderBase
			{
				protected override void setupMessageList()
				{
					base.setupMessageList();
					UseTagMessageList = Message.Em3100MessageData.getTagListFromRandomGroup(TagRandomMessageGroup.PatrolDiscoveryMiss);
				}

				public override bool precondition()
				{
					return Context.thinkOrder.isValid && Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.WalkOverLook_R);
				}

				protected override void activateOwn()
				{
					base.activateOwn();
					if(MyThink.currentThinkType == ThinkState.Patrol || MyThink.currentThinkType == ThinkState.Birthday_Patrol) {
						setMessage();
					}
					SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

					//右を見始める
					{
						var goal = new app.AI.CommonGoal.Action();
						// Variant 1 of the same walk look action used by WalkOverLook_L.
						goal.ActionCode = new ActionCode((int)Action.ActionNo.WalkOverLook, 1);
						goal.SuccessHandler += () => {
							sendSuccessEvent();
						};
						SubGoalUpdater.addBasicGoal(goal);
					}
				}
			}

			/// <summary>
			/// 左足で回ってる所から前を振り返る
			/// </summary>
			public class WalkLookBack_L : OrderBase
			{
				protected override void setupMessageList()
				{
					base.setupMessageList();
					UseTagMessageList = Message.Em3100MessageData.getTagListFromRandomGroup(TagRandomMessageGroup.PatrolDiscoveryMiss);
				}

				public override bool precondition()
				{
					return Context.thinkOrder.isValid && Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.WalkLookBack_L);
				}

				protected override void activateOwn()
				{
					base.activateOwn();
					if(MyThink.currentThinkType == ThinkState.Patrol || MyThink.currentThinkType == ThinkState.Birthday_Patrol) {
						setMessage();
					}
					SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

					//左を見始める
					{
						var goal = new app.AI.CommonGoal.Action();
						// Variant 0 of the look-back action, paired with variant 1 in
						// WalkLookBack_R.
						goal.ActionCode = new ActionCode((int)Action.ActionNo.WalkLookBack, 0);
						goal.SuccessHandler += () => {
							sendSuccessEvent();
						};
						SubGoalUpdater.addBasicGoal(goal);
					}
				}
			}

			/// <summary>
			/// 右足で回ってる所から前を振り返る
			/// </summary>
			public class WalkLookBack_R : OrderBase
			{
				protected override void setupMessageList()
				{
					base.setupMessageList();
					UseTagMessageList = Message.Em3100MessageData.getTagListFromRandomGroup(TagRandomMessageGroup.PatrolDiscoveryMiss);
				}

				public override bool precondition()
				{
					return Context.thinkOrder.isValid && Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.WalkLookBack_R);
				}

				protected override void activateOwn()
				{
					base.activateOwn();
					if(MyThink.currentThinkType == ThinkState.Patrol || MyThink.currentThinkType == ThinkState.Birthday_Patrol) {
						setMessage();
					}
					SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

					//右を見始める
					{
						var goal = new app.AI.CommonGoal.Action();
						// Variant 1 of the look-back action used by WalkLookBack_L.
						goal.ActionCode = new ActionCode((int)Action.ActionNo.WalkLookBack, 1);
						goal.SuccessHandler += () => {
							sendSuccessEvent();
						};
						SubGoalUpdater.addBasicGoal(goal);
					}
				}
			}


			/// <summary>
			/// 咳払いする
			/// </summary>
			public class Cough : OrderBase
			{
				public override bool precondition()
				{
					return Context.thinkOrder.isValid && Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.Cough);
				}

				/// <summary>
				/// Cough, SetHair, Fret and WalkFret keep the empty message list and never call
				/// setMessage, so activation only queues the action.
				/// </summary>
				protected override void activateOwn()
				{
					base.activateOwn();

					SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

					//咳き込む
					{
						var goal = new app.AI.CommonGoal.Action();
						// Built without a variant argument, since this action has no left or right
						// form.
						goal.ActionCode = new ActionCode((int)Action.ActionNo.Cough);
						goal.SuccessHandler += () => {
							sendSuccessEvent();
						};
						SubGoalUpdater.addBasicGoal(goal);
					}
				}
			}


			/// <summary>
			/// 髪をセットする。イベントT02_0125で使用（極限状態で使われる）
			/// </summary>
			public class SetHair : OrderBase
			{
				public override bool precondition()
				{
					// Same pattern as Cough: the order must be valid and must name SetHair.
					return Context.thinkOrder.isValid && Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.SetHair);
				}

				protected override void activateOwn()
				{
					base.activateOwn();

					SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

					//髪をセットし直
					{
						var goal = new app.AI.CommonGoal.Action();
						goal.ActionCode = new ActionCode((int)Action.ActionNo.SetHair);
						goal.SuccessHandler += () => {
							sendSuccessEvent();
						};
						SubGoalUpdater.addBasicGoal(goal);
					}
				}
			}



			/// <summary>
			/// 肘まわす。イベントT02_0125で使用（極限状態で使われる）
			/// </summary>
			public class Fret  : OrderBase
			{
				public override bool precondition()
				{
					// Matches only the Fret order, which is separate from the walking WalkFret
					// below.
					return Context.thinkOrder.isValid && Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.Fret);
				}

				protected override void activateOwn()
				{
					base.activateOwn();

					SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

					//肘まわす
					{
						var goal = new app.AI.CommonGoal.Action();
						goal.ActionCode = new ActionCode((int)Action.ActionNo.Fret);
						goal.SuccessHandler += () => {
							sendSuccessEvent();
						};
						SubGoalUpdater.addBasicGoal(goal);
					}
				}
			}




			/// <summary>
			/// 歩きながら肘回す
			/// </summary>
			public class WalkFret  : OrderBase
			{
				public override bool precondition()
				{
					// Matches only WalkFret, the walking form of Fret.
					return Context.thinkOrder.isValid && Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.WalkFret);
				}

				protected override void activateOwn()
				{
					base.activateOwn();

					SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

					//歩きながら肘回す
					{
						var goal = new app.AI.CommonGoal.Action();
						goal.ActionCode = new ActionCode((int)Action.ActionNo.WalkFret);
						goal.SuccessHandler += () => {
							sendSuccessEvent();
						};
						SubGoalUpdater.addBasicGoal(goal);
					}
				}
			}


			/// <summary>
			/// ドアを開いて振り返る
			/// </summary>
			public class DoorOpenLookBack : OrderBase
			{
				public override bool precondition()
				{
					// Either door side satisfies the precondition. activateOwn then tells the two
					// apart.
					return Context.thinkOrder.isValid && (Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.DoorOpenLookBack_L) ||
							Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.DoorOpenLookBack_R) ) ;
				}

				protected override void activateOwn()
				{
					// No sub-goal is added here, so success is sent in the same call that
					// activates the goal.
					base.activateOwn();

					// Only the motion variable is set. The left side wins if both sides are
					// ordered.
					if(Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.DoorOpenLookBack_L)) {
						MyAction.myMotionManager.setBoolToMotionFsmVariable(Em3100Hash.Variables.bLeft, true);
					} else {
						// Only one of bLeft and bRight is set to true per activation, and this
						// goal never sets either of them to false.
						MyAction.myMotionManager.setBoolToMotionFsmVariable(Em3100Hash.Variables.bRight, true);

					}

					//GOAL自体は終了するように。それ以降の制御の分岐はVariableで行う。
					sendSuccessEvent();
				}
			}

			/// <summary>
			/// プレイヤーが見えないドア付近を曲がった時に
			/// </summary>
            public class WalkLookBackTurn : OrderBase
            {
				protected override void setupMessageList()
				{
					base.setupMessageList();
					// Uses the same message group as the other look orders, so it shares their
					// voice line rule.
					UseTagMessageList = Message.Em3100MessageData.getTagListFromRandomGroup(TagRandomMessageGroup.PatrolDiscoveryMiss);
				}


				public override bool precondition()
				{
					// Matches only the WalkLookBackTurn order.
					return Context.thinkOrder.isValid && Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.WalkLookBackTurn);
				}

				protected override void activateOwn()
				{
					base.activateOwn();
					if(MyThink.currentThinkType == ThinkState.Patrol || MyThink.currentThinkType == ThinkState.Birthday_Patrol) {
						setMessage();
					}
					SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

					//右を見始める
					{
						var goal = new app.AI.CommonGoal.Action();
						// A single sub-goal with no variant argument, unlike the paired left and
						// right orders above.
						goal.ActionCode = new ActionCode((int)Action.ActionNo.WalkLookBackTurn);
						goal.SuccessHandler += () => {
							sendSuccessEvent();
						};
						SubGoalUpdater.addBasicGoal(goal);
					}
				}
			}


		}
	}
}
