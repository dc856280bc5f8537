/*
 * Goals for the Em5520 AI, each working on a shared Context that holds the target, the current
 * directive, the stay position, the move desire and the battle flag. Base fills the status and
 * action controller in doSetup. It gives subclasses target checks, a per-frame move-desire update
 * and a move-range test. UnDiscovery and Discovery add sub-goals when they activate, all in
 * FirstScore mode: ReturnMove as the basic goal, and in Discovery also DamageWait, Attack and
 * GotoTarget as interrupt goals. ReturnMove walks back to Context.stayPos, and GotoTarget chases
 * the target while it stays inside the move range.
 */
using via;
using app.AI;

namespace app.Em5520.Goal
{
	public abstract class Base : AIGoal<Em5520Think>
	{
		protected GameObject Target;
		protected IEm5520Status MyStatus;
		protected Em5520ActionController MyAction;

		protected override void doSetup()
		{
			base.doSetup();

			// Both fields are filled only here, so any member that reads them depends on doSetup
			// having run first.
			MyStatus = Util.getCharacterStatus<IEm5520Status>( Context.GameObject );
			MyAction = Context.GameObject.getComponent<Em5520ActionController>();
		}

		protected override void activateOwn()
		{
			base.activateOwn();
		}

		protected bool hasTarget()
		{
			return ( Context.Target != null );
		}

		protected bool isChangeTarget()
		{
			return ( Target != Context.Target );
		}

		/// <summary>
		/// Runs every frame from the processOwn of UnDiscovery and Discovery. Near the player,
		/// desire grows by MoveDesireAdd per second: 30 per second at 1/60 s adds 0.5 per frame.
		/// Action code 3 forces 100. A Rate of 1 or more turns isBattle on. Otherwise desire decays
		/// by MoveDesireSub per second, and isBattle turns off only at Rate 0 and outside the
		/// NoLostPlayer think state.
		/// </summary>
		protected void updateMoveDesire()
		{
			// Without an ObjectManager the whole frame is skipped, so desire neither grows nor
			// decays.
			if( SingletonBehavior<ObjectManager>.Instance == null ){ return; }

			float desire = 0f;

			Em5520Directive directive = Context.CurrentDirective;

			//距離でdesire変更
			var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
			// With no player, desire stays 0 and the decay branch below runs.
			if( player )
			{
				float distSq = MathEx.distanceSq( Context.GameObject, player );

				//距離以内で上がる
				if( distSq < MathEx.sq( directive.MyMoveParam.MoveDesireRadius ) )
				{
					desire = directive.MyMoveParam.MoveDesireAdd * Application.ElapsedSecond;
				}

				//triggerUpダッシュ時はMAX
				if( Context.commandAction.isCurrentAction(3) )
				{
					desire = 100f;
				}
			}

			if( desire > 0f )
			{
				Context.moveDesire.add( desire );

				//更新で移動
				if( Context.moveDesire.Rate >= 1f )
				{
					Context.isBattle = true;
				}
			}
			else
			{
				float down = directive.MyMoveParam.MoveDesireSub * Application.ElapsedSecond;
				Context.moveDesire.sub( down );

				if( Context.moveDesire.Rate <= 0f && !Context.thinkState.isState<ThinkState>( ThinkState.NoLostPlayer ) )
				{
					Context.isBattle = false;
				}
			}
		}


		/// <summary>
		/// Compares squared distances from Context.stayPos, so a point on the boundary counts as
		/// outside. With MoveRange 5 and stayPos at the origin, (3,0,4) gives 25, which is not
		/// below 25, so the result is false. A negative MoveRange accepts every position.
		/// </summary>
		protected bool isCheckPosInMoveRange( vec3 checkPos )
		{
			Em5520Directive directive = Context.CurrentDirective;
			float moveRange = directive.MyMoveParam.MoveRange;

			//マイナスは無限ってことなので入ってる
			if( moveRange < 0f ) { return true; }

			if( moveRange >= 0f )
			{
				vec3 basePos = Context.stayPos;
				vec3 currentPos = checkPos;

				float dist = MathEx.distanceSq( basePos, currentPos );
				if( dist < MathEx.sq( moveRange ) ) { return true; }
			}

			return false;
		}
	}

	public class UnDiscovery : Base
	{
		protected override void activateOwn()
		{
			base.activateOwn();
			//出現時に条件なしで戻る

			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			// ReturnMove is the only sub-goal added, so without a target the enemy can only head
			// back to stayPos.
			ReturnMove node = new ReturnMove();
			SubGoalUpdater.addBasicGoal( node );
		}

		protected override bool processOwn()
		{
			updateMoveDesire();

			//それっぽい動き
			return true;
		}
	}

	public class Discovery : Base
	{
		public override bool precondition()
		{
			return hasTarget();
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			//Targetを発見後入るゴール

			//--------------------------
			//status

			//--------------------------
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

			//戻る位置に近づいたら何もしない
			ReturnMove returnNode = new ReturnMove();
			SubGoalUpdater.addBasicGoal( returnNode );

			//--------------------------
			//status

			//--------------------------
			SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			
			//行動できない時間の処理が来たら終了
			DamageWait damageWaitNode = new DamageWait();
			// The three interrupt goals are added in the order DamageWait, Attack, GotoTarget.
			SubGoalUpdater.addInterruptGoal( damageWaitNode );

			//攻撃
			Attack attackNode = new Attack();
			SubGoalUpdater.addInterruptGoal( attackNode );

			//追跡
			GotoTarget gotoNode = new GotoTarget();
			SubGoalUpdater.addInterruptGoal( gotoNode );
		}

		protected override bool processOwn()
		{
			updateMoveDesire();

			// precondition checks the target only on entry, so losing it later is reported here
			// through the fail event.
			if( Context.Target == null )
			{
				//なにも目的がない状態で来てしまった
				sendFailEvent();
			}

			return true;
		}
	}


	/// <summary>指定している位置に戻る</summary>
	public class ReturnMove : Base
	{
		/// <summary>指定戻り位置に到達したと判断する距離</summary>
		private float ReturnDist = 1f;
		//移動範囲以内に戻られる場所に
		public override bool precondition()
		{
			// Returning applies only when the move range is bounded: a negative MoveRange gives
			// false. Otherwise the goal qualifies once the enemy is more than ReturnDist (1 unit,
			// compared squared) from Context.stayPos.
			Em5520Directive directive = Context.CurrentDirective;
			float moveRange = directive.MyMoveParam.MoveRange;

			//マイナスは無限ってことなので入ってる
			if( moveRange < 0f ) { return false; }

			{
				vec3 basePos = Context.stayPos;
				
				float dist = MathEx.distanceSq( basePos, Context.GameObject.Transform.Position );
				if( dist > MathEx.sq( ReturnDist ) ) { return true; }
			}

			return false;
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			//基本移動の小ゴールでスコアはまだなし

			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			
			// The move stops within ReturnDist, the same distance precondition uses, so a finished
			// return does not qualify again at once. The move's success is passed up as this
			// goal's success.
			VolumeSpaceMoveToPosition move = new VolumeSpaceMoveToPosition( Context.stayPos )
			{
				moveActionCode = new ActionCode( 1 ),

				//目標位置が近くにある距離
				endDistance = this.ReturnDist,

			};
			//完了して来るまで入っている続ける。
			move.SuccessHandler += () =>
			{
				//何もしないで終わる
				sendSuccessEvent();
			};

			SubGoalUpdater.addBasicGoal( move );
		}

		/// <summary>
		/// Always false; this goal ends through the success event raised when the move sub-goal
		/// completes.
		/// </summary>
		protected override bool processOwn()
		{
			//開始時に条件でtreue入るし、処理もしないので基本的には終了しない
			return false;
		}
	}

	public class GotoTarget : Base
	{
		//移動
		public override bool precondition()
		{
			//どうせ今ダメージ入っている時に入るので炎ダメージへ入るがチェックする意味はない気がする
			if( MyAction.IsDamageWait ){ return false; }

			// Entry needs a target whose chest joint is inside the move range, and no damage wait
			// in progress.
			if( hasTarget() )
			{
				vec3 myPos = Context.Target.Transform.getJointByHash( HumanJoint.Hash.Chest ).Position;
				if( isCheckPosInMoveRange( myPos ) ){ return true; }
			}

			return false;
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			
			// The AITarget keeps the target object held at activation, with a vertical offset of
			// TargetUpOffset added for the move.
			AITarget target = new AITarget()
			{
				TargetObj = this.Context.Target
			};

			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

			//移動する対象を指定する
			VolumeSpaceMoveToTarget move = new VolumeSpaceMoveToTarget( target, new vec3( 0f, this.Context.TargetUpOffset, 0f ) )
			{
				moveActionCode = new ActionCode( 1 ),
			};
			// When the move ends, a final target position outside the move range finishes this
			// goal with success and the handler returns true; inside the range it returns false.
			move.EndHandler += ( info ) => 
			{ 
				if( !isCheckPosInMoveRange( info.FinalTargetPos ) ) 
				{
					sendSuccessEvent();
					return true; 
				}

				return false;
			};
			SubGoalUpdater.addBasicGoal( move );
		}

		/// <summary>
		/// Touching a wall or the ground shrinks the follow-bug orbit to the controller radius
		/// minus 0.25, with the minimum 0.1 below that: a radius of 0.5 gives a maximum of 0.25 and
		/// a minimum of 0.15. An attack hit or leaving battle ends the chase with success.
		/// </summary>
		protected override bool processOwn()
		{
			//壁や地面に接している時は追従距離を縮める
			if( MyAction.movementController.IsWall || MyAction.movementController.IsGround )
			{
				Context.currentFollowBugDistMax = MyAction.movementController.OriginalControllerRadius - 0.25f;
				Context.currentFollowBugDistMin = Context.currentFollowBugDistMax - 0.1f;
			}
			else
			{
				Context.resetFollowBugDist();
			}

			//一定のダメージを移動中喰らったらダメージ硬直へ
			if( MyStatus.IsAttackHit || !Context.isBattle )
			{
				sendSuccessEvent();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Restores the follow-bug distances so the shrink set in processOwn does not outlast the
		/// chase.
		/// </summary>
		protected override void terminateOwn()
		{
			base.terminateOwn();

			Context.resetFollowBugDist();
		}
	}

}
