/*
 * Implements a goal tree for one enemy type's AI. The abstract Base caches the status and action
 * controller in doSetup and keeps a pool of tag messages. Two container goals fill their sub-goal
 * updaters with candidate goals, and leaf goals handle turning, moving along navigation, opening
 * doors and grappling. Each goal sets an arbitration mode on SubGoalUpdater and registers
 * sub-goals in activateOwn. Results pass upward when SuccessHandler or FailHandler callbacks call
 * sendSuccessEvent or sendFailEvent on the owning goal. doSetup has to run before the message and
 * status helpers are used, because they read the fields it fills.
 */
using app.AI;
using app.AI.CommonGoal;
using app.Command;
using System.Collections.Generic;
using System.Linq;
using via;
using Vector3 = via.vec3;

namespace app
{
	namespace Em3100
	{
		namespace Goal
		{
			/// <summary>
			/// emで使う目標群ベースになるやつ
			/// </summary>
			public abstract class Base : AIGoal<Em3100Think>
			{
				/// <summary>
				/// Pool of tag messages filled by setupMessageList during doSetup. Both setMessage
				/// overloads remove the entry they hand out, so a message is not chosen again from
				/// this pool.
				/// </summary>
				private List<Message.TagMessage> UseTagMessageList = new List<Message.TagMessage>();

				/// <summary>
				/// Assigned only by Turn's constructors here. Turn falls back to TargetDir when it
				/// is null.
				/// </summary>
				protected via.GameObject Target;

				//自分に必要な情報
				protected IEm3100Status MyStatus;
				protected Em3100ActionController MyAction;


				protected override void doSetup()
				{
					base.doSetup();
					// Both lookups go through the owning game object, so later calls to MyStatus
					// or MyAction depend on this setup having run.
					MyStatus = Util.getCharacterStatus<IEm3100Status>(Context.GameObject);
					MyAction = Context.GameObject.getComponent<Em3100ActionController>();

					// The base override adds nothing, so unless a subclass fills the list,
					// setMessage always returns false.
					setupMessageList(ref UseTagMessageList);
				}

				protected override void activateOwn()
				{
					base.activateOwn();
				}

				/// <summary>
				/// Reads the think context's target, not the Target field of this class.
				/// </summary>
				protected bool hasTarget()
				{
					return Context.Target!=null;
				}

				protected virtual void setupMessageList(ref List<Message.TagMessage> list)
				{ }

				/// <summary>
				/// Picks a random pooled message and assigns it to the action controller. It
				/// returns false without touching MessageStatus when the pool is empty.
				/// </summary>
				protected bool setMessage()
				{
					if(UseTagMessageList.Count==0) {
						return false;
					}
					// The upper bound passed is the last valid index. With 3 messages left, index
					// is drawn with 0 and 2 as bounds.
					int index = Util.getRandI(0, UseTagMessageList.Count-1);

					MyAction.MessageStatus = UseTagMessageList[index];
					UseTagMessageList.RemoveAt(index);
					return true;
				}

				/// <summary>
				/// Assigns a specific tag only if it is still in the pool. It returns false if the
				/// pool is empty or the tag was already used or never added.
				/// </summary>
				protected bool setMessage(Message.TagMessage tag)
				{
					if(UseTagMessageList.Count==0) {
						return false;
					}

					if(! UseTagMessageList.Contains(tag)) {
						return false;
					}

					MyAction.MessageStatus = tag;
					// List.Remove drops only the first matching entry, so a tag listed twice can
					// be handed out once per copy.
					UseTagMessageList.Remove(tag);
					return true;
				}
			}


			/// <summary>
			/// emの未発見状態中のメインゴール
			/// 違和感行動や経路移動などの目標を管理する
			/// </summary>
			public class UnDiscovery : Base
			{
				protected override void activateOwn()
				{
					base.activateOwn();

					// Mode and cycle are set before any candidate is added. The cycle makes the
					// arbitrator re-run selection every frame.
					SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
					SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

					{
						var goal = new UnDiscoveryFF();
						SubGoalUpdater.addBasicGoal(goal);
					}

					{
						var goal = new UnDiscoveryFFLast();
						SubGoalUpdater.addBasicGoal(goal);
					}
					{
						var goal = new UnDiscoveryPatrol();
						SubGoalUpdater.addBasicGoal(goal);
					}
					{
						var goal = new UnDiscoveryDLC();
						SubGoalUpdater.addBasicGoal(goal);
					}
				}

				/// <summary>
				/// Does no per-frame work of its own; all behavior comes from the registered
				/// sub-goals.
				/// </summary>
				protected override bool processOwn()
				{
					return true;
				}
			}


			/// <summary>
			/// emの発見状態中のメインゴール
			/// 攻撃や威嚇、索敵、納刀、攻撃パターン制御、などの目標を管理する
			/// </summary>
			public class Discovery : Base
			{
				public override bool precondition()
				{
					// Runs only while the think context holds a target.
					return hasTarget();
				}

				protected override void activateOwn()
				{
					base.activateOwn();

					// This AITarget captures Context.Target at activation and is shared by the
					// Turn goal and its Back evaluator below. Unlike UnDiscovery, no select cycle
					// is set here.
					var target = new app.AI.AITarget();
					target.TargetObj = Context.Target;

					SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

					{
						var goal = new BattleFF();
						SubGoalUpdater.addBasicGoal(goal);
					}

					{
						var goal = new BattleFFLast();
						SubGoalUpdater.addBasicGoal(goal);
					}

					{
						var goal = new BattlePatrol();
						// The closure captures this patrol goal instance, so on failure
						// toSleep(3f) applies to the patrol goal itself, not to Discovery.
						goal.FailHandler += () => {
							goal.toSleep(3f);
						};
						SubGoalUpdater.addBasicGoal(goal);
					}

					{
						var goal = new BattleDLC();
						SubGoalUpdater.addBasicGoal(goal);
					}

					{
						// A full-rate turn toward the target, scored by the Back evaluator built
						// on the shared target with 60f.
						var goal = new Turn(target.TargetObj, 1f);
						goal.evaluation.addEvaluator(new app.AI.CommonEvaluator.Back(target, 60f));
						SubGoalUpdater.addBasicGoal(goal);
					}
				}

				protected override bool processOwn()
				{
					return true;
				}

			}


			///////////////////////////////////////////////////
			///移動系
			/// 
			/// <summary>
			/// emの振り返りゴール
			/// </summary>
			public class Turn : Base
			{
				/// <summary>
				/// 指定対象に対しての向く割合　1で即座に指定対象へ振り返る
				/// </summary>
				protected float _TurnRate;

				/// <summary>
				/// 任意方向を向く場合の方向位置
				/// </summary>
				protected Vector3 TargetDir;


				/// <summary>
				/// 任意対象に振り返るゴール
				/// </summary>
				/// <param name="target"></param>
				/// <param name="turnRate"></param>
				public Turn(via.GameObject target) : this(target, 1f)
				{ }

				/// <summary>
				/// 任意対象に振り返るゴール
				/// </summary>
				/// <param name="target"></param>
				/// <param name="turnRate"></param>
				public Turn(via.GameObject target, float turnRate)
				{
					Target = target;
					// clamp01 keeps the rate within 0..1. For example, 1.5 becomes 1 and -0.2
					// becomes 0.
					_TurnRate = MathEx.clamp01(turnRate);
				}

				/// <summary>
				/// 任意方向に振り返るゴール
				/// </summary>
				/// <param name="target"></param>
				public Turn(Vector3 dir)
				{
					// _TurnRate is not set here and keeps its default of 0, so
					// getTargetDirectionEx goes through adjustTurnRate with a zero rate.
					this.Target = null;
					this.TargetDir = dir;
				}

				/// <summary>
				/// Leaves Target null and TargetDir at its default value.
				/// </summary>
				public Turn()
				{
				}

				public override bool precondition()
				{
					// The goal is selectable only when the status allows the Turn action next.
					if(MyStatus.IsActionPermittedToNext((int)Action.ActionNo.Turn) == true) {
						return true;
					}
					return false;
				}

				protected override void activateOwn()
				{
					base.activateOwn();

					SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
					//targetがnullの場合はTargetDirを参照する
					var action = new ActionWithStick();
					action.ActionCode = new ActionCode((int)Action.ActionNo.Turn);
					action.StickValue = 1f;
					// The initial stick angle, in degrees on the xz plane, is computed once at
					// activation.
					action.StickDirection = getTargetDirectionEx();

					// Each time the action executes, a fresh move-direction request is issued. It
					// uses the target's current position when Target tests true, otherwise the
					// fixed TargetDir.
					action.ExecuteHandler += (ActionCode code) => {
						if(Target) {
							MyAction.myCommandRequester.addRequestWithStickTargetPos(CommonID.MoveDirection, 1f, Target.Transform.Position);
						} else {
							MyAction.myCommandRequester.addRequestWithStickTargetDir(CommonID.MoveDirection, 1f, TargetDir);
						}
					};

					// アクションキャンセルを設定
					action.SuccessHandler += () => {
						// The turn action's success ends this goal with success.
						sendSuccessEvent();
					};

					SubGoalUpdater.addBasicGoal(action);
				}

				protected override bool processOwn()
				{
					// Never finishes by itself; completion comes only through the action's success
					// event.
					return false;
				}

				protected float getTargetDirectionEx()
				{
					var targetAngle = getTargetDirection();
					// Rates above 0.95 snap straight to the target angle. With rate 1, as
					// Discovery uses, the rotation math below is skipped.
					if(_TurnRate > 0.95f) {
						return targetAngle;
					}

					return adjustTurnRate(targetAngle);
				}

				protected float getTargetDirection()
				{
					// Starts from TargetDir and replaces it with the vector from self to the
					// target object when one is set.
					var tp = TargetDir;
					if(Target != null) {
						tp = Target.Transform.Position - Context.GameObject.Transform.Position;
					}

					return (MathEx.xzAngleDeg(tp));
				}

				private float adjustTurnRate(float targetAngle)
				{
					// Takes the current facing from AxisZ and finds the angle difference to the
					// target. It then rotates the forward axis about Y by that difference times
					// the rate. For example, a 90° difference at rate 0.5 rotates the axis by 45°
					// before the new angle is read back.
					var nowAngle = MathEx.xzAngleDeg(Context.GameObject.Transform.AxisZ);
					var diffAngle = MathEx.diffAngleDeg(nowAngle, targetAngle);

					var axisY = Vector3.AxisY;
					var rot = matrix.makeRotateAxis(axisY, math.deg2rad(diffAngle * _TurnRate));

					var rotateVec = vector.transformCoord(Context.GameObject.Transform.AxisZ, rot);
					return MathEx.xzAngleDeg(rotateVec);
				}



			}


			///////////////////////////////////////////////////
			///移動系
			/// 
			/// <summary>
			/// サポート側で定義されているCommonGoal.CommonMoveToの遅延ロードを書いている
			/// あとは処置を挟むように少しカスタマイズ
			/// </summary>
			public abstract class MoveToBase : AI.CommonGoal.MoveToTarget
			{
				/// <summary>
				/// Optional predicate checked before the base end test. When it returns true, the
				/// move ends with success.
				/// </summary>
				public System.Func<AI.CommonGoal.MoveToTarget.MoveInfo, bool> EndHandler;
				protected CommandRequester CommandRequester;

				private ActionCode MoveActionCode;

				/// <summary>
				/// Action code sent with each stick request in moveProcess. OrderSearchPLGotoTarget
				/// sets it to Run or Walk before registering the goal.
				/// </summary>
				public ActionCode moveActionCode { get { return MoveActionCode; } set { MoveActionCode = value; } }

				private IEm3100Status MyStatus;
				private Em3100Think MyThink;
				private MovementController MyMovement;

				protected override void doSetup()
				{
					base.doSetup();

					MyStatus = Util.getCharacterStatus<IEm3100Status>(Context.GameObject);
					CommandRequester = Context.GameObject.getComponent<CommandRequester>();

					// Explicit cast, so a context of another type throws here rather than yielding
					// null.
					MyThink = (Em3100Think)Context;
					MyMovement = Context.GameObject.getComponent<MovementController>();
				}

				protected override void activateOwn()
				{
					base.activateOwn();

					//部屋に入る時にゴールか、出る時にゴールか……
					SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
					{
						var goal = new DoorOpen();
						goal.evaluation.addEvaluator(new AI.CommonEvaluator.CurrentRouteNearDoor());
						goal.evaluation.addEvaluator(new AI.CommonEvaluator.CurrentRouteNearDoorInRange(0.8f));
						SubGoalUpdater.addInterruptGoal(goal);
					}
				}

				/// <summary>
				/// Steers along the navigation-corrected direction when the status allows
				/// correction, otherwise along the route direction carried in info.
				/// </summary>
				protected override void moveProcess(AI.CommonGoal.MoveToTarget.MoveInfo info)
				{
					if(MyThink)
						MyThink.moveTargetInfo = info;

					var code = MoveActionCode;
					if(MyStatus.isNavigationCorrectable) {// 探索補正のベクトル
						CommandAction.requestCommandActionStickTargetDir(code, 1, MyThink.navigationCorrect.targetCorrectedDirection);
					} else {// ターゲット（経路）方向
						CommandAction.requestCommandActionStickTargetDir(code, 1, info.direction);
					}

					// When no ground is under the character, a handler is installed that handles
					// the next movement step and then removes itself.
					if(! MyMovement.IsFoundGround) {
						MyMovement.Handler = handlerNoGround;
					}
				}

				protected override bool checkMoveEnd(AI.CommonGoal.MoveToTarget.MoveInfo info)
				{
					// EndHandler is checked first; the base end test runs only when the handler is
					// absent or returns false.
					if(EndHandler!=null && EndHandler(info)) {
						sendSuccessEvent();
						return true;
					}
					return base.checkMoveEnd(info);
				}

				private void handlerNoGround(Vector3 deltaPos, Quaternion deltaRot)
				{
					// Warps while keeping the current rotation, then clears the handler so it
					// fires once.
					MyMovement.warp(calcPositionFixInNavigation(deltaPos), Context.GameObject.Transform.Rotation);
					MyMovement.Handler = null;
				}

				/// <summary>
				/// Moves from the current position along the navigation direction vector by the
				/// step length. The length is capped at the distance left to the current
				/// destination. For example, a 0.3 step with 0.2 remaining moves by 0.2 times
				/// directionVector.
				/// </summary>
				private Vector3 calcPositionFixInNavigation(Vector3 deltaPos)
				{
					var pos = MyThink.GameObject.Transform.Position;

					var deltaLen = deltaPos.length();
					var currentDist = MathEx.distance(MyThink.navigation.currentDestination, MyThink.GameObject.Transform.Position);

					if(deltaLen >= currentDist) {
						deltaLen = currentDist;
					}

					var deltaDir = MyThink.navigation.directionVector * deltaLen;

					pos += deltaDir;
					return pos;
				}
			}


			/// <summary>
			/// 指定座標に移動
			/// </summary>
			public class MoveToPosition : MoveToBase
			{
				public MoveToPosition(Vector3 targetPos)
				{
					// Creates a fresh AITarget that holds only a position.
					base.aiTarget = new AITarget();
					base.aiTarget.TargetPos = targetPos;
				}
			}



			/// <summary>
			/// 指定target位置に移動
			/// </summary>
			public class MoveToTarget : MoveToBase
			{
				/// 直接指定はバグるので厳禁……
				public MoveToTarget() { }

				/// <summary>
				/// 対象にする
				/// </summary>
				/// <param name="targetObj"></param>
				public MoveToTarget(via.GameObject targetObj)
				{
					// Creates a fresh AITarget that follows the given object.
					base.aiTarget = new AITarget();
					base.aiTarget.TargetObj = targetObj;
				}

				/// <summary>
				/// 対象にオフセットを指定して移動する
				/// </summary>
				/// <param name="targetObj"></param>
				/// <param name="offset"></param>
				public MoveToTarget(via.GameObject targetObj, Vector3 offset) : this(targetObj)
				{
					// Runs after the chained constructor, so the AITarget it adds the offset to
					// already exists.
					base.aiTarget.OffsetPos = offset;
				}
			}


			/// <summary>
			/// ドアを開ける
			/// 外す
			/// </summary>
			public class DoorOpen : Base
			{
				public override bool precondition()
				{
					// Selectable only while navigation reports a valid door in use.
					return Context.navigation.currentUseDoorInfo.valid;
				}

				protected override void activateOwn()
				{
					base.activateOwn();

					// With a target, or in the DO_NOT_USE_RunAway think state, the common
					// door-open goal (50) is used. Otherwise a dedicated DoorOpen action is built.
					if(hasTarget() || Context.currentThinkType == ThinkState.DO_NOT_USE_RunAway) {
						var goal = new AI.CommonGoal.CommonDoorOpen(50);
						goal.SuccessHandler += () => { sendSuccessEvent(); };
						SubGoalUpdater.addBasicGoal(goal);
					} else {
						var door = Context.navigation.currentUseDoorInfo.currentUseDoor;
						int actionType;
						// Picks the action variant by side: 0 when the character is within the
						// 180° front half of the door, 1 otherwise.
						if(MathEx.isFrontDeg(door.GameObject.Transform, Context.GameObject.Transform.Position, 180f)) {
							actionType = 0;
						} else {
							actionType = 1;
						}

						SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
						var goal = new AI.CommonGoal.Action();
						goal.ActionCode = new ActionCode((int)Action.ActionNo.DoorOpen, actionType);
						// Context.useDoor is set when the action activates and cleared in its
						// success handler.
						goal.ActivateHandler += () => { Context.useDoor = door; };
						goal.SuccessHandler += () => {
							sendSuccessEvent();
							Context.useDoor = null;
						};
						SubGoalUpdater.addBasicGoal(goal);
					}
				}

				protected override bool processOwn()
				{
					return true;
				}
			}


			/// <summary>
			/// 戦闘系の掴み技発動目標
			/// </summary>
			public class Grapple : Base
			{
				private int TypeNo;

				public Grapple(Action.Grapple.Type type)
				{
					// The enum value is stored as an int and later passed as the sub-code of the
					// Grapple action.
					TypeNo = (int)type;
				}

				public override bool precondition()
				{
					return hasTarget();
				}

				protected override void activateOwn()
				{
					base.activateOwn();

					SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

					/// 実行処理は別にする
					var goal = new ActionTarget();
					goal.ActionCode = new ActionCode((int)Action.ActionNo.Grapple, TypeNo);
					// The target is read from the context once, at activation.
					goal.Target = Context.Target;
					goal.DoWaitPermitted = true;
					SubGoalUpdater.addBasicGoal(goal);
				}

				protected override void terminateOwn()
				{
					base.terminateOwn();
				}

			}
		}
	}
}
