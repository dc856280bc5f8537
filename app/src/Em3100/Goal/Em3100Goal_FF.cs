/*
 * Goals for the FF and FFLast states, in which the enemy discovers and runs down the target.
 * BattleFF sets an achievement flag and queues DetectReaction (turn, then a reaction loop held for
 * a timer) followed by Chase. BattleFFLast drops the weapon before Chase. Chase runs to the target
 * and interrupts with a death grapple when the target is in front, near and visible. DiscoveryTurn
 * steers the stick toward a target position or a fixed direction. Suspicion turns the eyes by the
 * flat yaw angle to a point. The UnDiscovery goals fail once the think state leaves theirs.
 */
using System;
using System.Collections.Generic;

using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3100.Action;
using app.Em3100.Message;
using app.Em3100.Evaluator;

namespace app.Em3100.Goal
{
	/// <summary>
	/// ディスカバリ中の行動
	/// </summary>
	public class UnDiscoveryFF : Base
	{
		/// <summary>
		/// この行動による方針が可能であるかを調べる。
		/// </summary>
		public override bool precondition()
		{
			// FF
			return ( Context.currentThinkType == ThinkState.FF );
		}

		/// <summary>
		/// この行動による方針が開始された時の実装を行う。
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();
		}

		/// <summary>
		/// この行動による方針が継続中の時の実装を行う。
		/// </summary>
		/// <returns>行動を継続する場合はfalseを戻す。trueの場合は行動が終了する。</returns>
		protected override bool processOwn()
		{
			// Only raises the fail event; the base class still decides the return value.
			if( Context.currentThinkType != ThinkState.FF )
			{
				sendFailEvent();
            }
			return base.processOwn();
		}

		/// <summary>
		/// この行動による方針が終了される時の実装を行う。
		/// </summary>
		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}

	/// <summary>
	/// 追跡/攻撃
	/// </summary>
	public class BattleFF : Base
	{
		/// <summary>
		/// この行動による方針が可能であるかを調べる。
		/// </summary>
		public override bool precondition()
		{
			// 要素が揃っているか
			return ( hasTarget() && Context.currentThinkType == ThinkState.FF);
		}

		/// <summary>
		/// この行動による方針が開始された時の実装を行う。
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();
			var target = new AITarget();
			target.TargetObj = Context.Target;

			// 「バレた」アチーブメントを取る
			if( SingletonBehavior<Achievement>.Instance != null )
			{
				// Marks that the mother was found during FF, but only when the Achievement
				// singleton exists.
				SingletonBehavior<Achievement>.Instance.isFoundFromMotherInFF = true;
        }

			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

			// ターゲット方向を向く
			var detectReaction = new DetectReaction( Action.DiscoveryTurn.Type.Default );
			// The Default type is passed through to both the turn and the reaction action.
			SubGoalUpdater.addBasicGoal( detectReaction );

			// ターゲットを追跡する
			var chase = new Chase();
			SubGoalUpdater.addBasicGoal( chase );
		}

		/// <summary>
		/// この行動による方針が継続中の時の実装を行う。
		/// </summary>
		/// <returns>行動を継続する場合はfalseを戻す。trueの場合は行動が終了する。</returns>
		protected override bool processOwn()
		{
			// FFLast is accepted as well, so this goal survives the switch from FF to FFLast.
			if( Context.currentThinkType != ThinkState.FF && Context.currentThinkType != ThinkState.FFLast)
			{
				sendFailEvent();
			}

			return false;
		}

		/// <summary>
		/// この行動による方針が終了される時の実装を行う。
		/// </summary>
		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}

	/// <summary>
	/// ターゲットの方向を向いて
	/// プレイヤー反応を行い
	/// ターゲットの方向を向く
	/// </summary>
	public class DetectReaction : Base
	{
		/// <summary>
		/// Holds the reaction for LookAtPLTimerSec. It is only checked once the reaction action has
		/// started.
		/// </summary>
		private TinyTimer Timer = new TinyTimer();
		/// <summary>
		/// Set by the reaction action's ActivateHandler. It gates the timer so that success cannot
		/// come while the turn is still running.
		/// </summary>
		private bool IsDetectStart;

		private Action.DiscoveryTurn.Type MyType;

		public DetectReaction(Action.DiscoveryTurn.Type type = Action.DiscoveryTurn.Type.Default)
		{
			// The type selects both the DiscoveryTurn variant and the DiscoveryLoop sub-code.
			MyType = type;
		}

		public override bool precondition()
		{
			// 要素が揃っているか
			return ( hasTarget() && (Context.currentThinkType == ThinkState.FF || Context.currentThinkType == ThinkState.FFLast || Context.currentThinkType == ThinkState.Patrol || Context.currentThinkType == ThinkState.Birthday_Patrol));
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			// Reset on each activation so that a flag left from an earlier run cannot end this one
			// early.
			IsDetectStart = false;
			MyStatus.IsLookTarget = true;
			var currentDirective = Context.currentDirective;
			// The timer starts here, while the turn is still running, not when the reaction
			// begins.
			Timer.set( currentDirective.fFParam.LookAtPLTimerSec, false );

			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

			// ターゲット方向を向く
			var turn = new DiscoveryTurn( Context.Target, MyType );
			SubGoalUpdater.addBasicGoal( turn );

			// プレイヤー反応モーション
			var detectAction = new app.AI.CommonGoal.Action();
			// The reaction action is DiscoveryLoop with the turn type as its sub-code.
			detectAction.ActionCode = new ActionCode( (int)ActionNo.DiscoveryLoop, (int)MyType);
			detectAction.ActivateHandler += () => { IsDetectStart = true; };
			SubGoalUpdater.addBasicGoal( detectAction );
		}

		protected override bool processOwn()
		{
			// Succeeds only after the reaction action has activated and the timer reports expiry.
			if( ( IsDetectStart ) && (Timer.checkUpdate(false)) )
			{
				sendSuccessEvent();
				return true;
			}

			return false;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			// Clears the look-at flag set in activateOwn, however the goal ends.
			MyStatus.IsLookTarget = false;
		}
	}

	////////////////////////////////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// 追いかけて
	/// 甲高い声をあげながらとびかかって
	/// マザーをくわえて藻掻いて
	/// ゲームオーバー
	/// </summary>
	public class Chase : Base
	{
		protected override void setupMessageList( ref List<TagMessage> list )
		{
			base.setupMessageList( ref list );
			// Only the FF_DeathGrapple group is used for this goal's messages.
			list = Em3100MessageData.getTagListFromRandomGroup( TagRandomMessageGroup.FF_DeathGrapple );
		}

		public override bool precondition()
		{
			// 要素が揃っているか
			return ( hasTarget() && ( Context.currentThinkType == ThinkState.FF || Context.currentThinkType == ThinkState.FFLast || Context.currentThinkType == ThinkState.DLC_SensorON ) );
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			var target = new AITarget() { TargetObj = Context.Target };
			this.setMessage();

			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

			var targetObject = Context.Target;

			// 追跡する
			var moveToTarget = new MoveToTarget( targetObject );
			// Runs toward the target instead of walking.
			moveToTarget.moveActionCode = new ActionCode( (int)ActionNo.Run ); // 検知中は歩かない
			// An end distance of 0.1 keeps the pursuit going until the enemy is almost at the
			// target's position.
			moveToTarget.endDistance = 0.1f; // ターゲットの位置まで追跡する
			SubGoalUpdater.addBasicGoal( moveToTarget );

			// 行動評価の設定
			SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;

			// 死亡攻撃
			var deathGrapple = new Grapple( Action.Grapple.Type.FFDeathGrapple );
			// All three evaluators are added to the grapple: in front within 180 degrees, within
			// 3.5 units, and a clear ray to the chest joint.
			deathGrapple.evaluation.addEvaluator( new Front( target, 180f ) ); // ターゲットの正面
			deathGrapple.evaluation.addEvaluator( new InRange( target, 3.5f ) ); // ターゲットの近く
			deathGrapple.evaluation.addEvaluator( new IsRayCheckTarget( Context.Target, HumanJoint.Hash.Chest ) ); // ターゲットとの間に視線を遮る物がない
			SubGoalUpdater.addInterruptGoal( deathGrapple );
		}

		protected override bool processOwn()
		{
			// Never ends by itself. The chase lasts until the grapple interrupt or an outer goal
			// ends it.
			return false;
		}
	}

	////////////////////////////////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// ターゲットの方向を向く
	/// </summary>
	public class DiscoveryTurn : Turn
	{
		/// <summary>
		/// Passed as the DiscoveryTurn action's sub-code.
		/// </summary>
		Action.DiscoveryTurn.Type MyType;

		/// <summary>
		/// Constructors without a rate use 1.0, and those without a type use Default.
		/// </summary>
		public DiscoveryTurn( via.GameObject target ) : this( target, 1.0f, Action.DiscoveryTurn.Type.Default )
		{
		}

		public DiscoveryTurn( via.GameObject target, float turnRate ) : this( target, turnRate, Action.DiscoveryTurn.Type.Default )
		{
		}

        public DiscoveryTurn( via.GameObject target, Action.DiscoveryTurn.Type type ) : this( target, 1f, type )
		{
		}

		/// <summary>
		/// Direction-based turn. Target is null, so ExecuteHandler steers with TargetDir instead of
		/// a position.
		/// </summary>
		public DiscoveryTurn( via.vec3 dir, Action.DiscoveryTurn.Type type ) : base( dir )
		{
			Target = null;
			MyType = type;
		}

		public DiscoveryTurn( via.GameObject target, float turnRate, Action.DiscoveryTurn.Type type )
		{
			Target = target;

			// The rate is clamped to the range 0 to 1, for example 1.5 becomes 1 and -0.2 becomes
			// 0.
			_TurnRate = MathEx.clamp01( turnRate );
			MyType = type;
		}

		/// <summary>
		/// この行動による方針が可能であるかを調べる。
		/// </summary>
		public override bool precondition()
		{
			// Eligible only when the status allows the DiscoveryTurn action to follow the current
			// one.
			if( MyStatus.IsActionPermittedToNext( (int)ActionNo.DiscoveryTurn ) )
				return true;

			return false;
		}

		/// <summary>
		/// この行動による方針が開始された時の実装を行う。
		/// </summary>
		protected override void activateOwn()
		{
			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

			var turn = new app.AI.CommonGoal.ActionWithStick();
			turn.ActionCode = new ActionCode( (int)ActionNo.DiscoveryTurn, (int)MyType );
			turn.StickValue = 1.0f;
			// The initial stick direction comes from getTargetDirectionEx. ExecuteHandler then
			// keeps re-requesting the movement.
			turn.StickDirection = getTargetDirectionEx();
			turn.ExecuteHandler += ( code ) => {
				// With a target, each execute steers toward its current position, so a moving
				// target is followed. Without one, the fixed TargetDir is used.
				if( Target )
				{
					MyAction.myCommandRequester.addRequestWithStickTargetPos( Command.CommonID.MoveDirection, 1.0f, Target.Transform.Position );
				}
				else
				{

					MyAction.myCommandRequester.addRequestWithStickTargetDir( Command.CommonID.MoveDirection, 1.0f, TargetDir );
				}
			};
			// Success of the turn action is forwarded as this goal's success.
			turn.SuccessHandler += () => { this.sendSuccessEvent(); };
					SubGoalUpdater.addBasicGoal( turn );
		}
	}

	////////////////////////////////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// 訝しむ
	/// 注視する先を探す
	/// </summary>
	public class Suspicion : Base
	{
		/// <summary>
		/// 座標
		/// </summary>
		via.vec3 TargetPos;

		/// <summary>
		/// 目を動かす角度(Y軸回転量)
		/// </summary>
		float LookAngle;

		/// <summary>
		/// ターゲットを指定して初期化
		/// </summary>
		public Suspicion( via.GameObject target )
		{
			// Only the target's position is kept; the object itself is not stored.
			TargetPos = target.Transform.Position;
		}

		/// <summary>
		/// 座標を指定して初期化
		/// </summary>
		public Suspicion( via.vec3 pos )
		{
			TargetPos = pos;
		}

		/// <summary>
		/// この行動による方針が可能であるかを調べる。
		/// </summary>
		public override bool precondition()
		{
			return true;
		}

		/// <summary>
		/// この行動による方針が開始された時の実装を行う。
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();

			// 目玉移動角度取得
			calcLookAngle();


			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

			var suspicionAction = new app.AI.CommonGoal.Action();
			suspicionAction.ActionCode = new ActionCode( (int)ActionNo.Suspicion );
			// Each execute repeats the Suspicion request with the same angle.
			suspicionAction.ExecuteHandler += ( code ) => { MyAction.myCommandRequester.addRequestWithStickLocal( Command.Em3100CommandID.Suspicion, 1.0f, LookAngle ); };
			suspicionAction.SuccessHandler += () => { this.sendSuccessEvent(); };
			SubGoalUpdater.addBasicGoal( suspicionAction );

			// Also issued right away, so the eye request goes out before the action's first
			// execute.
			MyAction.myCommandRequester.addRequestWithStickLocal( Command.Em3100CommandID.Suspicion, 1.0f, LookAngle );
		}
        
		protected override bool processOwn()
		{
			// Never ends by itself. It ends through the action's success event.
			return false;
		}





		// 目玉移動角度取得
		private void calcLookAngle()
		{
			// The height difference is dropped so that only the horizontal turn counts.
			var vectorToTarget = (TargetPos - Context.GameObject.Transform.Position);
			vectorToTarget.y = 0f;
			vectorToTarget = MathEx.normalize( vectorToTarget );
			// Angle between forward (AxisZ) and the flat direction to the point, measured about
			// the Y axis. A point straight ahead gives 0, and one directly to the side gives 90
			// degrees in magnitude.
			float deltaAngle = MathEx.angle( Context.GameObject.Transform.AxisZ, vectorToTarget, via.vec3.AxisY );
			LookAngle = via.math.rad2deg( deltaAngle );
		}
	}

	////////////////////////////////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// ディスカバリ中の行動
	/// </summary>
	public class UnDiscoveryFFLast : Base
	{
		/// <summary>
		/// この行動による方針が可能であるかを調べる。
		/// </summary>
		public override bool precondition()
		{
			// FFLast
			return ( Context.currentThinkType == ThinkState.FFLast);
		}

		/// <summary>
		/// この行動による方針が開始された時の実装を行う。
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();
		}

		/// <summary>
		/// この行動による方針が継続中の時の実装を行う。
		/// </summary>
		/// <returns>行動を継続する場合はfalseを戻す。trueの場合は行動が終了する。</returns>
		protected override bool processOwn()
		{
			if ( Context.currentThinkType != ThinkState.FFLast)
			{
				// The message status is cleared before failing, so no FFLast message is left set
				// after the state ends.
				MyAction.MessageStatus = TagMessage.None;
				sendFailEvent();
			}
			// This method returns true in every case.
			return true;
		}

		/// <summary>
		/// この行動による方針が終了される時の実装を行う。
		/// </summary>
		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}

	/// <summary>
	/// 追跡/攻撃
	/// </summary>
	public class BattleFFLast : Base
	{
		/// <summary>
		/// エクイップマネージャ
		/// </summary>
		EquipManager MyEquipManager;

		/// <summary>
		/// 初期化
		/// </summary>
		protected override void doSetup()
		{
			base.doSetup();

			// Cached once at setup. It may be missing, which activateOwn checks.
			MyEquipManager = Context.GameObject.getComponent<EquipManager>();
		}


		/// <summary>
		/// この行動による方針が可能であるかを調べる。
		/// </summary>
		public override bool precondition()
		{
			// 要素が揃っているか
			return ( hasTarget() && Context.currentThinkType == ThinkState.FFLast);
		}

		/// <summary>
		/// この行動による方針が開始された時の実装を行う。
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();

			var target = new AITarget();
			target.TargetObj = Context.Target;

			// 武器をドロップする
			if ( MyEquipManager )
			{
				// The weapon is dropped only when the enemy has an EquipManager.
				MyEquipManager.dropWeapon();
			}

			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

			// ターゲットを追跡する
			var chase = new Chase();
			SubGoalUpdater.addBasicGoal( chase );
		}

		/// <summary>
		/// この行動による方針が継続中の時の実装を行う。
		/// </summary>
		/// <returns>行動を継続する場合はfalseを戻す。trueの場合は行動が終了する。</returns>
		protected override bool processOwn()
		{
			// Only fails on leaving FFLast; the goal otherwise runs until it is replaced.
			if(Context.currentThinkType != ThinkState.FFLast)
			{
				sendFailEvent();
			}

			return false;
		}

		/// <summary>
		/// この行動による方針が終了される時の実装を行う。
		/// </summary>
        protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}

}
