/*
 * Enemy AI goals that take the Em4100 through appearing, wandering or idling, pursuit and attacks.
 * UnDiscovery and Discovery switch on whether the think context has a target. When isFigure is
 * off, Discovery fills its sub-goal updater with Follow as the basic goal and several interrupt
 * goals, and it always adds Idle last. Follow drives a nested MoveToTarget, which steers through
 * the context's navigation callbacks, requests action codes every frame, and asks the action
 * controller for follow points when AIWorldBlackBoard reports other attackers. WallAttack and
 * StrikeScratch are gated by evaluator chains built from battleDirective, and each writes
 * attackIntervalTimer when it terminates.
 */
using app;
using app.AI; // ThinkState
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using app.Command;
using app.Enemy.Evaluator;
using app.Em4100.Evaluator;
using InRange = app.Enemy.Evaluator.InRange;
using OutRange = app.Enemy.Evaluator.OutRange;

namespace app.Em4100.Goal
{
	using Action = app.AI.CommonGoal.Action;
	public abstract class Base : app.AI.AIGoal<Em4100Think>
	{
		protected Em4100ActionController myActionController { get; private set; }
		protected via.GameObject myTarget { get; set; }
		protected Em4100Status myStatus { get; private set; }
		/// <summary>
		/// Lets a parent goal choose the target before activation; Follow sets it on MoveToTarget,
		/// whose precondition rejects a null target.
		/// </summary>
		public via.GameObject outerTarget
		{
			get { return myTarget; }
			set { myTarget = value; }
		}

		/// <summary>
		/// One AITarget per goal, handed to the range, angle and height evaluators that subclasses
		/// build in their constructors, so those evaluators measure against whatever update last
		/// stored here.
		/// </summary>
		protected AITarget aiTarget { get; private set; }

		public Base()
		{
			aiTarget = new AITarget();
		}

		protected override void doSetup()
		{
			base.doSetup();

			myActionController = Context.GameObject.getComponent<Em4100ActionController>();
			myStatus = Context.GameObject.getComponent<Em4100Status>();
		}

		public override void update()
		{
			// Refreshed before base.update so that work done inside base.update sees the current
			// context target, not the one from the previous frame.
			aiTarget.TargetObj = Context.Target;

			base.update();
		}

		// 判定用
		protected bool hasTarget()
		{
			return Context.Target != null;
		}

		// myTarget≠Context.Target
		protected bool isChangeTarget()
		{
			// Compares references, so it is true as soon as the context picks another object or
			// loses the target to null.
			return myTarget != Context.Target;
		}
	}



	public class UnDiscovery : Base
	{
		public UnDiscovery()
		{
			// Inverted HasTarget: this goal scores only while nothing has been found.
			this.evaluation.addEvaluator(new HasTarget { IsInverse = true }); // 自分がTargetを発見出来ていないかどうか
		}

		// アクティベートされた時にだけ実行
		protected override void activateOwn()
		{
			base.activateOwn();

			this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			this.SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

			this.SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
			this.SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

			// ゴールの追加は子ゴールを追加し順に実行する
			this.SubGoalUpdater.addBasicGoal(new Idle());
		}

		// 処理関数
		protected override bool processOwn()
		{
			base.processOwn();

			// Targetが見つかったら成功
			if (Context.Target != null)
			{
				// Success is sent on each process call while a target is set; processOwn returns
				// true either way.
				this.sendSuccessEvent();
			}

			return true;
		}
	}
	public class Discovery : Base
	{
		public Discovery()
		{
			this.evaluation.addEvaluator(new HasTarget()); // 自分がTargetを発見出来ているかどうか
		}
		
		// アクティベートされた時にだけ実行
		protected override void activateOwn()
		{
			base.activateOwn();

			this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			this.SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

			this.SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
			this.SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

			// ゴールの追加は子ゴールを追加し順に実行する
			if (!Context.isFigure) 
			{
				// The follow and interrupt goals are skipped when isFigure is set, which leaves
				// Idle as the only sub-goal.
				this.SubGoalUpdater.addBasicGoal(new Follow(Context));

				// Each interrupt goal carries its own evaluator chain and scoreWeight, and these
				// feed the HighScore interrupt selection set above.
				this.SubGoalUpdater.addInterruptGoal(new Grapple(Context));
				this.SubGoalUpdater.addInterruptGoal(new WallAttack(Context));
				this.SubGoalUpdater.addInterruptGoal(new StrikeScratch(Context));
				this.SubGoalUpdater.addInterruptGoal(new StrikeJump(Context));
				this.SubGoalUpdater.addInterruptGoal(new StrikeLongJump(Context));
				this.SubGoalUpdater.addInterruptGoal(new StrikeDash(Context));
				this.SubGoalUpdater.addInterruptGoal(new AroundFlewover(Context));
				this.SubGoalUpdater.addInterruptGoal(new Dodge(Context));
			}

			// Added after Follow, so Idle sits behind it in the basic list.
			this.SubGoalUpdater.addBasicGoal(new Idle());
		}

		// 処理関数
		protected override bool processOwn()
		{
			base.processOwn();

			// Targetがいなくなったので判定
			if (Context.Target == null)
			{
				// プレイヤーを見失ったので退がる処理
				if (Context.thinkState.isState<ThinkStateSet.Type>(ThinkStateSet.Type.Wanderer))
				{
					// Losing the target ends Discovery only in the Wanderer think state; in any
					// other state the goal stays active and only the anger point is cleared.
					this.sendSuccessEvent(); // done
				}
				else
				{
					myActionController.battleCondition.angerPoint = 0.0f;
				}
			}

			return true;
		}
	}

	public class Appear : Base
	{
		public Appear()
		{
			this.evaluation.addEvaluator(new IsAppeared { IsInverse = true }); // 出現したかどうか
			// Both must hold: the goal has not yet appeared, and the battle condition names an
			// appear type other than Default.
			this.evaluation.addEvaluator(new IsAppearSpecified()); // 出現タイプが指定されているかどうか
		}

		// アクティベートされた時にだけ実行
		protected override void activateOwn()
		{
			base.activateOwn();

			var Appear = new Action
			{
				ActionCode   = new ActionCode(24),	// ひざまづく
				DoWaitPermitted = false
			};

			// DoWaitPermitted is false here, unlike the Idle and attack actions, which set it to
			// true.
			this.SubGoalUpdater.addBasicGoal(Appear);
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();

			myStatus.isAppeared = true;
		}
	}

	public class Idle : Base
	{
		// アクティベートされた時にだけ実行
		protected override void activateOwn()
		{
			base.activateOwn();

			var idle = new Action
			{
				ActionCode      = new ActionCode(0), 	// 待機
				DoWaitPermitted = true,
			};

			this.SubGoalUpdater.addBasicGoal(idle);
		}
	}

	public class Follow : Base
	{
		public Follow(Em4100Think think)
		{
			// Standbyから実行する条件
			// 対象がいること
			this.evaluation.addEvaluator(new HasTarget());
		}

		// アクティベートされた時にだけ実行
		protected override void activateOwn()
		{
			base.activateOwn();

			// The target is remembered at activation so isChangeTarget can compare against it
			// later; any follow point held from an earlier run is then released before a new one
			// may be requested.
			myTarget = Context.Target;

			// Followに入り直した時に追走ポイントを探す
			myActionController.returnCurrentFollowPoint();

			// A follow point is requested only when the blackboard reports other attackers for
			// this attackPermitGroupID, a target exists, and forced solo is off; otherwise
			// MoveToTarget heads straight for the target.
			if (SingletonBehavior<AIWorldBlackBoard>.Instance.isFoundExternalEnemy(Context.GameObject, myActionController.attackPermitGroupID) &&		// 攻撃側が複数いて
			    Context.Target != null &&											        											// ターゲットがいて
			    !myActionController.battleCondition.isForceSolo)																						// ソロモードじゃないときに
			{
				myActionController.requestFollowPoint(myTarget); // 追走ポイント登録 無視する場合もあるため登録してから設定に移る
			}

			// 動かす
			moveTo = new MoveToTarget { outerTarget = myTarget };
			// Kept in a field so processOwn can retarget it on each update.
			this.SubGoalUpdater.addBasicGoal(moveTo); // Target 追跡objectの追加
		}

		// 実行
		protected override bool processOwn()
		{
			base.processOwn();

			// A negative toTargetDistance together with a found climb point sends the mover to the
			// climb point instead of the target.
			if (myActionController.battleCondition.toTargetDistance < 0.0f && myActionController.battleCondition.isFoundClimbPoint)
			{
				// MoveToTarget.processOwn copies its myTarget into navigation.targetPos on its
				// next update, unless the follow-point branch applies.
				moveTo.outerTarget = myActionController.battleCondition.targetClimbPoint; 
			}
			else
			{
				moveTo.outerTarget = Context.Target; 
			}

			// 開始したらTargetが変わる可能性はあるのでここで走らせる
			if (this.isChangeTarget())
			{
				// Fails as soon as the context target differs from the one captured in
				// activateOwn.
				this.sendFailEvent();
				return true;
			}

			return false;
		}

		// abortされた時、または自分が終わった時
		protected override void terminateOwn()
		{
			base.terminateOwn();

			// Runs whenever the goal terminates, so the follow point claimed here or by
			// MoveToTarget is handed back.
			myActionController.returnCurrentFollowPoint();
		}

		private MoveToTarget moveTo;
	}


	

	public class MoveToTarget : Base
	{
		// 進行方向の計算にnavigationの値を取得する為に、コマンドを発行する必要がある
		private CommandActionController _CommandAction;
		private CommandRequester Requester; // ref

		/// <summary>
		/// Armed by navComplete for 1.0 s and by navFailed for 0.5 s; when it expires, processOwn
		/// restarts the path and renegotiates the follow point.
		/// </summary>
		private TinyTimer _RestartTimer = new TinyTimer(); // 再計算するタイマー

		// 移動方向の角度
		private float _MoveAngle;

		/// <summary>
		/// Cleared by the complete and fail callbacks and set again by navUpdate; while it is
		/// false, processOwn requests action 0.
		/// </summary>
		private bool isTargeting;

		protected override void doSetup()
		{
			base.doSetup();
			_CommandAction = Context.GameObject.getComponent<CommandActionController>();
			Requester = Context.GameObject.getComponent<CommandRequester>();
		}

		// このゴールが動けるかどうかの条件 VALID時にスタート
		public override bool precondition()
		{
			// myTarget must be supplied through outerTarget before this goal can run.
			if (myTarget == null)
			{
				return false;
			}

			return true;
		}

		// アクティベートされた時にだけ実行
		protected override void activateOwn()
		{
			base.activateOwn();

			this.isTargeting = true;

			// 進行方向の計算
			this._MoveAngle = MathEx.xzAngleDeg(Context.GameObject.Transform.AxisZ);

			// navigationのイベント登録
			Context.navigation.delegateHandle.NavigationUpdateDelegate += navUpdate;
			// These handlers are removed in terminateOwn; without that, the shared navigation
			// would keep calling into a finished goal.
			Context.navigation.delegateHandle.NavigationCompleteDelegate += navComplete;
			Context.navigation.delegateHandle.NavigationFailDelegate += navFailed;


			// A granted follow point takes priority over the target as the first navigation
			// destination.
			if (myActionController.battleCondition.aiFollowPoint != null)
			{
				Context.navigation.start(myActionController.battleCondition.aiFollowPoint.GameObject.Transform.Position);
			}
			else
			{
				Context.navigation.start(myTarget.Transform.Position);
			}


			// Clears the jump flag that navUpdate sets, so a stale value from an earlier pursuit
			// does not carry over.
			myActionController.myMotionManager.setBoolToMotionVariable(Em4100MotionHash.isAroundJumpable, false);
		}

		// 実行
		protected override bool processOwn()
		{
			base.processOwn();

			// 追いかける対象がいればここで更新する
			if (myTarget != null)
			{
				// Same group test as in Follow: with other attackers present and forced solo off,
				// navigation aims at the follow point rather than the target.
				if (SingletonBehavior<AIWorldBlackBoard>.Instance.isFoundExternalEnemy(Context.GameObject, myActionController.attackPermitGroupID) &&													// 攻撃側が複数いて
				    !myActionController.battleCondition.isForceSolo)										                        		// ソロモードじゃないときに
				{
					// 追走ポイントがなければ再登録
					if (myActionController.battleCondition.aiFollowPoint == null)
                    {
						// The follow point is returned before a new request is made; the request
						// can still come back empty, so aiFollowPoint is tested again below.
						myActionController.returnCurrentFollowPoint();
						myActionController.requestFollowPoint(myTarget); // 追走ポイント登録 無視する場合もあるため登録してから設定に移る
					}

					// 譲渡出来た時に登録している追走ポイントに変更
					if (myActionController.battleCondition.aiFollowPoint != null)
					{
						// Both the navigation target and its aiTarget, when present, are moved on
						// every update, so a moving follow point is tracked.
						Context.navigation.targetPos = myActionController.battleCondition.aiFollowPoint.GameObject.Transform.Position;

						if (Context.navigation.aiTarget != null)
						{
							Context.navigation.aiTarget.TargetPos = myActionController.battleCondition.aiFollowPoint.GameObject.Transform.Position;
						}
					}
				} 
				else
				{
					// 追走ポイントが設定されていれば解除するようにして通常に戻す
					myActionController.returnCurrentFollowPoint();

					// 最新のTargetに向かっていく処理
					Context.navigation.targetPos = myTarget.Transform.Position;
					if (Context.navigation.aiTarget != null)
					{
						Context.navigation.aiTarget.TargetPos = myTarget.Transform.Position;
					}
				}
			}

			// パス再計算
			if (this._RestartTimer.isSet && this._RestartTimer.checkUpdate())
			{
				// Restart order: the path is recomputed, the timer is cleared so it fires once,
				// then the follow point is released and requested again under the same group test.
				Context.navigation.restartNavi();
				this._RestartTimer.clear();
				// 追走ポイントを探し始める
				myActionController.returnCurrentFollowPoint();
				if (SingletonBehavior<AIWorldBlackBoard>.Instance.isFoundExternalEnemy(Context.GameObject, myActionController.attackPermitGroupID) &&			// 攻撃側が複数いて
				    !myActionController.battleCondition.isForceSolo)														// ソロモードじゃないときに
				{
					myActionController.requestFollowPoint(myTarget); // 追走ポイント登録 無視する場合もあるため登録してから設定に移る
				}
			}

			// 移動できない時は待機
			if (!Context.navigation.currentPathInfo.valid ||		// 経路が存在しない
			    !Context.navigation.valid ||										// 移動先の座標をグリッド検索出来なかった
			    !this.isTargeting ||														// ターゲットを目指していない
			    Context.navigation.result == AINavigationHelper.ResultType.Fail ||															// 経路検索・移動に失敗している
			    myActionController.battleCondition.aiFollowPoint == null && 				// 追走ポイントがない
			    SingletonBehavior<AIWorldBlackBoard>.Instance.isFoundExternalEnemy(Context.GameObject, myActionController.attackPermitGroupID) &&			// 攻撃側が複数いて
			    !myActionController.battleCondition.isForceSolo
			    )
			{
				// Idle when there is no usable path, navigation has arrived or failed, or other
				// attackers are present outside forced solo and no follow point has been granted
				// yet. && binds tighter than ||, so the last three checks form one case.
				_CommandAction.requestCommandAction(new ActionCode(0));
			}
			// 待機処理
			else if(Context.Target != null && MathEx.distanceXZ(Context.Target.Transform.Position, Context.GameObject.Transform.Position) <= 2.0f && !myActionController.hasAttackRight)
			{
				// Within 2.0 on the XZ plane and without attack right, action 12 is requested
				// instead of moving; for example, a distance of 1.5 with hasAttackRight false
				// takes this branch.
				_CommandAction.requestCommandAction(new ActionCode(12));
			}
			else
			{
				// 前に進む
				_CommandAction.requestCommandAction(new ActionCode(3, SingletonBehavior<AIWorldBlackBoard>.Instance.isFoundExternalEnemy(Context.GameObject, myActionController.attackPermitGroupID) == true ? 1 : 0), 1.0f, _MoveAngle);
			}

			// Returns false on every path and sends no success or fail event.
			return false;
		}

		// abort
		protected override void terminateOwn()
		{
			base.terminateOwn();

			// Stops navigation first, then detaches the three handlers that activateOwn added.
			Context.navigation.stop();

			// Eventの破棄
			if (Context.navigation.delegateHandle != null)
			{
				if (Context.navigation.delegateHandle.NavigationUpdateDelegate != null)
				{
					Context.navigation.delegateHandle.NavigationUpdateDelegate -= navUpdate;
				}
				if (Context.navigation.delegateHandle.NavigationCompleteDelegate != null)
				{
					Context.navigation.delegateHandle.NavigationCompleteDelegate -= navComplete;
				}
				if (Context.navigation.delegateHandle.NavigationFailDelegate != null)
				{
					Context.navigation.delegateHandle.NavigationFailDelegate -= navFailed;
				}
			}
		}

		/// <summary>
		/// パスファインディング更新時<br />
		/// via.navigation.NavigationDelegateHandle.NavigationUpdateDelegate
		/// </summary>
		/// <param name="navInfo">パスファインディング情報</param>
		private void navUpdate(via.navigation.NavigationInfo navInfo)
		{
			// 敵に向かっている時の判定
			this.isTargeting = true;
			// The heading comes from the navigation vector, so the forward command in processOwn
			// steers along the path rather than straight at the target.
			_MoveAngle = MathEx.xzAngleDeg(navInfo.NavigationVector);

			// ターゲットへの向きと進行方向の比較
			via.vec3 toTargetVec = via.vector.normalize(myTarget.Transform.Position - Context.GameObject.Transform.Position);
			// This is the dot product of two unit vectors: 1 when the path points at the target,
			// -1 when it points directly away, and 0 when it is perpendicular; its absolute value
			// becomes the blend rate.
			float targetAxisY = via.vector.dot(toTargetVec, via.vector.normalize(navInfo.NavigationVector));
			myActionController.myMotionManager.setFloatToMotionVariable(Em4100MotionHash.fAroundDirectionBlendRate, via.math.abs(targetAxisY));

			myActionController.myMotionManager.setBoolToMotionVariable(Em4100MotionHash.isAroundTargetToFront, targetAxisY > 0.0f);

			// 左右振り分け
			via.vec3 vecR = via.vector.transform(toTargetVec, via.quaternion.makeRotationRollPitchYaw(0.0f, via.math.deg2rad(90.0f), 0.0f));
			// vecR is the target direction rotated by 90 degrees; the sign of its dot product with
			// the navigation vector sets the left flag.
			myActionController.myMotionManager.setBoolToMotionVariable(Em4100MotionHash.isAroundTargetToLeft, via.vector.dot(vecR, navInfo.NavigationVector) > 0.0f);

			// ジャンプできそうであれば旋回でジャンプ
			float targetDistance = MathEx.distanceXZ(navInfo.CurrentDestination, Context.GameObject.Transform.Position);
			// Jumpable needs the path to point at least 120 degrees away from the target (dot at
			// most -0.5) and the current destination to be at least 2.0 away on XZ; for example, a
			// dot of -0.8 at distance 3.0 sets it, and a dot of -0.3 does not.
			myActionController.myMotionManager.setBoolToMotionVariable(Em4100MotionHash.isAroundJumpable, via.math.abs(targetAxisY) >= 0.5f && targetAxisY < 0.0f && targetDistance >= 2.0f);
		}
		
		private void navComplete()
		{
			// Arrival stops the forward command through isTargeting and schedules a path restart
			// one second later.
			this.isTargeting = false;
			// 再計算させるタイマーセット
			_RestartTimer.set(1.0f, false, TinyTimer.Mode.Up);
		}

		/// <summary>
		/// via.navigation.NavigationDelegateHandle.NavigationFailDelegate
		/// </summary>
		/// <param name="failReport"></param>
		private void navFailed(via.navigation.FailReport failReport)
		{
			this.isTargeting = false;
			// Resets the heading and schedules a restart after 0.5 s, sooner than after a
			// completed path.
			_MoveAngle = 0;

			// 実際に移動でパス検索失敗した場合は再登録タイマーを起動する。
			_RestartTimer.set(0.5f, false, TinyTimer.Mode.Up);
		}
	}

	public class Wander : Base
	{
		/// <summary>
		/// The node the wander helper is heading for; while it is null, the goal requests action 0
		/// and waits for a restart.
		/// </summary>
		private via.navigation.map.NodeInfo CurrentNode;

		/// <summary>
		/// This is the generic mover from the common goal set, not the Em4100 MoveToTarget; it is
		/// steered by writing aiTarget.TargetPos.
		/// </summary>
		private app.AI.CommonGoal.MoveToTarget MoveToGoal;

		private CommandActionController commandAction;

		private CommandRequester Requester; // ref

		// wanderを動かすタイマー
		private TinyTimer BranchTimer = new TinyTimer();
		// パスを再計算するタイマー
		private TinyTimer RestartTimer = new TinyTimer();

		public Wander()
		{
			// Standbyから実行する条件
			// 対象がいないこと
			this.evaluation.addEvaluator(new HasTarget { IsInverse = true });
			// Runs only without a target and while the think state is Wanderer.
			this.evaluation.addEvaluator(new IsThinkState<ThinkStateSet.Type>(ThinkStateSet.Type.Wanderer));
		}

		// このゴールが動けるかどうかの条件 VALID時にスタート
		public override bool precondition()
		{
			// wanderが有効かどうか
			return Context.wander.isValid;
		}

		protected override void doSetup()
		{
			base.doSetup();

			// Built once in setup with its own AITarget and reused on every activation.
			MoveToGoal = new app.AI.CommonGoal.MoveToTarget();
			MoveToGoal.aiTarget = new AITarget();
			commandAction = Context.GameObject.getComponent<CommandActionController>();
			Requester = Context.GameObject.getComponent<CommandRequester>();

			// ここでwanderの設定調整
			Context.wander.mapName = Context.wayPointName;
			Context.wander.evaluateType = AIWanderHelper.EvaluateType.Nearest;
			Context.wander.isPassedNodeRecordInfluence = true;
		}

		// アクティベートされた時にだけ実行
		protected override void activateOwn()
		{
			base.activateOwn();

			Context.wander.start();
			// Anger is cleared on entering wander.
			myActionController.battleCondition.angerPoint = 0.0f;

			CurrentNode = Context.wander.nextNode;

			// 検知サイズで徘徊して良さそうだったのでここに記入
			MoveToGoal.endDistance = Context.wander.agentDetectRadius;
			SubGoalUpdater.addBasicGoal(MoveToGoal);
		}

		// 実行
		protected override bool processOwn()
		{
			float axisY;
			// ノードがない時は自分の向きを使う
			if (CurrentNode != null)
			{
				// With a node, the heading follows the navigation vector; without one, it falls
				// back to the current facing, although action 0 is then sent and the angle goes
				// unused.
				axisY = MathEx.xzAngleDeg(Context.navigation.navigationVector);
			}
			else
			{
				axisY = MathEx.xzAngleDeg(Context.GameObject.Transform.AxisZ);
			}

			if (CurrentNode == null)
			{
				commandAction.requestCommandAction(new ActionCode(0));
			}
			else
			{
				// 前に進ませる動作
				commandAction.requestCommandAction(new ActionCode(3, 0), 1.0f, axisY);
			}

			// 実行用
			if (Context.Target != null)
			{
				// A found target ends wandering: failedWander is called on the controller, then a
				// fail event is sent.
				myActionController.failedWander();
				sendFailEvent();
				return true;
			}

			// The node is refreshed from the helper on each update, so the null check below sees
			// the latest next node.
			if (CurrentNode != Context.wander.nextNode)
			{
				CurrentNode = Context.wander.nextNode;
			}

			// パス再計算
			if (RestartTimer.isSet && RestartTimer.checkUpdate())
			{
				// Restarting the wander helper is how a new node is looked for after none was
				// available.
				Context.wander.start();
				RestartTimer.clear();
			}

			// 次のノードがなければ再計算待ち
			if (CurrentNode == null)
			{
				if (!RestartTimer.isSet)
				{
					// Armed only when not already running, so repeated updates without a node do
					// not keep pushing the restart back; a node lost now is looked for again about
					// 0.5 s later.
					RestartTimer.set(0.5f, false, TinyTimer.Mode.Up);
				}
				return true;
			}

			// Moves the common mover's target onto the current node on every update that has a
			// node.
			MoveToGoal.aiTarget.TargetPos = CurrentNode.Pos;
			return false;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();

			Context.wander.stop();
		}
	}

	public class WallAttack : Base
	{
		public WallAttack(Em4100Think think)
		{
			// Standbyから実行する条件
			// 1体
			this.evaluation.addEvaluator(new HasTarget());
			// The gate covers: a target, grapple possible, target within the front angle,
			// rangeOverIn.x passed to OutRange and .y to InRange, the height band, no rear attack,
			// anger, a side, ceiling or back wall found but no front wall, attack right held, and
			// no running interval.
			this.evaluation.addEvaluator(new CanGrapple());
			this.evaluation.addEvaluator(new Front(aiTarget, think.battleDirective.wallAttack.angle));
			this.evaluation.addEvaluator(new OutRange(aiTarget, think.battleDirective.wallAttack.rangeOverIn.x));
			this.evaluation.addEvaluator(new InRange(aiTarget, think.battleDirective.wallAttack.rangeOverIn.y));
			this.evaluation.addEvaluator(new HeightRange(aiTarget, think.battleDirective.wallAttack.heightLowHigh));
			this.evaluation.addEvaluator(new IsAttackFromRear(aiTarget) { IsInverse = true });
			// 怒っている状態
			this.evaluation.addEvaluator(new IsAnger());
			this.evaluation.addEvaluator(new IsFoundSideWall());
			this.evaluation.addEvaluator(new IsFoundFrontWall { IsInverse = true });
			this.evaluation.addEvaluator(new HasAttackRight());
			this.evaluation.addEvaluator(new IsAttackInterval { IsInverse = true });
			// The additive score uses 11, the same number as the action code this goal issues.
			this.evaluation.addAdditiveEvaluator(new AdditiveSensedAttack(11));
			// The directive's priorityWeight becomes this goal's score weight.
			this.scoreWeight = think.battleDirective.wallAttack.priorityWeight;
		}

		// このゴールが動けるかどうかの条件 VALID時にスタート
		public override bool precondition()
		{
			// The battle-condition restriction overrides the directive's isUse flag.
			if (myActionController.battleCondition.restrictWallAttack)
			{
				return false;
			}

			return Context.battleDirective.wallAttack.isUse;
		}

		// アクティベートされた時にだけ実行
		protected override void activateOwn()
		{
			base.activateOwn();

			var wallAttack = new Action
			{
				ActionCode = new ActionCode(11),
				DoWaitPermitted = true
			};

			this.SubGoalUpdater.addBasicGoal(wallAttack);
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();

			// Starting the shared attack interval here blocks both this goal and StrikeScratch
			// through inverted IsAttackInterval until the timer is no longer above zero.
			myActionController.battleCondition.attackIntervalTimer = Context.battleDirective.wallAttack.attackIntervalTime;
		}
	}

	public class StrikeBackblow : Base
	{
		public StrikeBackblow(Em4100Think think)
		{
			// Standbyから実行する条件
			// 1体
			this.evaluation.addEvaluator(new HasTarget());
			// 背後から
			this.evaluation.addEvaluator(new CanGrapple());
			// Inverted Front: only targets outside the directive angle qualify, the opposite of
			// the other strikes.
			this.evaluation.addEvaluator(new Front(aiTarget, think.battleDirective.strikeBackblow.angle) { IsInverse = true });
			this.evaluation.addEvaluator(new OutRange(aiTarget, think.battleDirective.strikeBackblow.rangeOverIn.x));
			this.evaluation.addEvaluator(new InRange(aiTarget, think.battleDirective.strikeBackblow.rangeOverIn.y));

			this.evaluation.addEvaluator(new HeightRange(aiTarget, think.battleDirective.strikeBackblow.heightLowHigh));
			this.scoreWeight = think.battleDirective.strikeBackblow.priorityWeight;
		}

		// このゴールが動けるかどうかの条件 VALID時にスタート
		public override bool precondition()
		{
			return Context.battleDirective.strikeBackblow.isUse;
		}

		// アクティベートされた時にだけ実行
		protected override void activateOwn()
		{
			base.activateOwn();
			// Aims the action at the target captured at activation, with full stick and a
			// direction request at execution.
			var strikeBackblow = new ActionTargetWithStick
			{
				ActionCode = new ActionCode(9),
				Target = this.Context.Target,
				DoWaitPermitted = true,
				StickValue = 1.0f,
				RequestTargetDirectionOnExecute = true
			};

			this.SubGoalUpdater.addBasicGoal(strikeBackblow);
		}
	}

	public class StrikeScratch : Base
	{
		public StrikeScratch(Em4100Think think)
		{
			this.evaluation.addEvaluator(new HasTarget());
			this.evaluation.addEvaluator(new CanGrapple());
			// withDirective is passed as a method rather than as its current result, so the
			// evaluator can read canFromBack when it calls it.
			this.evaluation.addEvaluator(new IsAttackFromFrontWithDirective(aiTarget, withDirective));

			this.evaluation.addEvaluator(new Front(aiTarget, think.battleDirective.strikeScratch.angle));
			this.evaluation.addEvaluator(new OutRange(aiTarget, think.battleDirective.strikeScratch.rangeOverIn.x));
			this.evaluation.addEvaluator(new InRange(aiTarget, think.battleDirective.strikeScratch.rangeOverIn.y));
			this.evaluation.addEvaluator(new HeightRange(aiTarget, think.battleDirective.strikeScratch.heightLowHigh));
			//怒っている状態
			this.evaluation.addEvaluator(new IsAnger());
			// 攻撃権を持っているか
			this.evaluation.addEvaluator(new HasAttackRight());
			this.evaluation.addEvaluator(new IsAttackInterval() { IsInverse = true });
			// As with WallAttack, the additive number matches the action code issued, here 5.
			this.evaluation.addAdditiveEvaluator(new AdditiveSensedAttack(5));
			this.scoreWeight = think.battleDirective.strikeScratch.priorityWeight;
		}

		private bool withDirective()
		{
			return Context.battleDirective.strikeScratch.canFromBack;
		}

		// このゴールが動けるかどうかの条件 VALID時にスタート
		public override bool precondition()
		{

			return Context.battleDirective.strikeScratch.isUse;
		}

		// アクティベートされた時にだけ実行
		protected override void activateOwn()
		{
			base.activateOwn();

			// Step selection with isSelectOnFinish lets the optional notice action finish before
			// the strike starts.
			this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
			{
				selectMode = GoalArbitrator.Mode.Step, // 現在のゴールが完了した時にだけゴールを切り替える
				selectCycle = GoalArbitrator.Cycle.Permitted, // 次のゴールに進める状態であれば再評価(EveryFrameは絶対に指定しない)
				isSelectOnFinish = true                      // ゴールが完了した時に次ゴールを決定する
			};

			// 背後にいる時は予備動作を入れる
			if (Context.battleDirective.strikeScratch.canFromBackWithNotice && MathEx.isBackDeg(Context.Target.Transform, Context.GameObject.Transform.Position, 180.0f))
			{
				// Queued first only when canFromBackWithNotice is set and isBackDeg, given 180
				// degrees, reports the back side relative to the target; otherwise the strike runs
				// alone.
				this.SubGoalUpdater.addBasicGoal(new Action
				{
					ActionCode = new ActionCode(17),
					DoWaitPermitted = true
				});
			}

			var straight = new ActionTargetWithStick
			{
				ActionCode = new ActionCode(5),
				Target = this.Context.Target,
				DoWaitPermitted = true,
				StickValue = 1.0f,
				RequestTargetDirectionOnExecute = true
			};

			// Added after the notice action, so it runs second when both are present.
			this.SubGoalUpdater.addBasicGoal(straight);

		}

		protected override void terminateOwn()
		{
			base.terminateOwn();

			// Shares attackIntervalTimer with WallAttack, so a scratch also delays a wall attack.
			myActionController.battleCondition.attackIntervalTimer = Context.battleDirective.strikeScratch.attackIntervalTime;
		}
	}
}
