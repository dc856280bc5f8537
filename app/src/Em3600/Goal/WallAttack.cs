/*
 * Gates and runs attacks made from a wall. WallAttackBase adds three evaluators to every subclass:
 * not grounded, no attack planned, and the wall-attack interval. It also offers IsConditionCheck,
 * which requires a target, an enabled parameter set, being above the target, a horizontal distance
 * band, a floor-height band and a clear raycast. FourLegRevWallAttck uses the FallAttackRev
 * parameters for both its check and its timing. It chooses the Cell variant when the body is
 * tilted, waits BeforeInterval, then runs the WallAttack action.
 */
using System;
using app.AI;
using app.AI.CommonGoal;
using app.Collision;
using app.Command;
using app.Em3600.Evaluator;
using app.Em3600.Goal;
using via;
using app.Em3600.Action;

namespace app.Em3600.Goal
{
	using Action = app.AI.CommonGoal.Action;

	// 壁攻撃の基礎クラス
	public abstract class WallAttackBase : Base
	{
		/// <summary>
		/// Added in the base constructor, so every subclass is filtered by these before its own
		/// precondition.
		/// </summary>
		public WallAttackBase()
		{
			// 地面に足がついていない時のみ
			evaluation.addEvaluator(new IsGroundStay() { IsInverse = true });

			// 攻撃の予定がない時のみ
			evaluation.addEvaluator(new IsNotAttack());

			// 壁攻撃許可インターバルをみる
			evaluation.addEvaluator(new IsCheckWallAttackInterval());

		}

		protected override bool processOwn()
		{
			return false;
		}

		protected bool IsConditionCheck(Em3600Directive.WallAttackConditionParam param)
		{
			// Rejects early when there is no target or the parameter set is disabled.
			if (!hasTarget() || !param.IsUse)
			{
				return false;
			}


			// 敵との距離と高さを調べる　上空から攻撃で有る事を確認する
			vec3 pos = Context.GameObject.Transform.Position;
			vec3 targetPos = Context.Target.Transform.Position;
			float diffY = pos.y - targetPos.y;
			// Equal height is rejected, so the attacker must be strictly above.
			if (diffY <= 0.0f)
			{
				return false;
			}

			if (!isRangeCheck(param.InRange, param.OutRange))
			{
				return false;
			}


			// 地面要請高さを見る
			if (!IsNeedHeightCheck(param.NeedHeightUp, param.NeedHeightDown))
			{
				return false;
			}

			// 敵への射線も通っているかを見る
			CollisionSystem.HitResult info = new CollisionSystem.HitResult();
			// Passes only when the holder exists and the target ray reports no hit; a missing
			// holder rejects.
			if (SingletonBehavior<EnemyRayCastHolder>.Instance != null
				&& !SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em3600RayCast.Hash.Target, MyAction.spawnerGUID, ref info)
				)
			{
				return true;
			}

			return false;
		}


		private bool isRangeCheck(Em3600Directive.floatParamBase inRange, Em3600Directive.floatParamBase outRange)
		{
			// 敵との距離と高さを調べる　上空から攻撃で有る事を確認する
			vec3 pos = Context.GameObject.Transform.Position;
			vec3 targetPos = Context.Target.Transform.Position;

			// 距離　Yは気にしない
			float dist = MathEx.distanceXZSq(pos, targetPos);

			// Compares squared XZ distances. Example: InRange 5 means the target must be under 25
			// squared units, so 6 m away (36) fails. OutRange requires being strictly beyond its
			// value.
			if (inRange.IsUse && dist >= MathEx.sq(inRange.Paramater))
			{
				// 中に入ってくる系距離チェック
				return false;
			}
			if (outRange.IsUse && dist <= MathEx.sq(outRange.Paramater))
			{
				// 中から出ていく系距離チェック
				return false;
			}

			return true;
		}


		// 地面との高さを確認する
		private bool IsNeedHeightCheck(Em3600Directive.floatParamBase needHeightUp,Em3600Directive.floatParamBase needHeightDown)
		{
			// 足元の地面の高さ取得
			CollisionSystem.HitResult info = new CollisionSystem.HitResult();
			if (SingletonBehavior<EnemyRayCastHolder>.Instance != null
				&& SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em3600RayCast.Hash.FloorHeight, MyAction.spawnerGUID, ref info)
				)
			{
				// Absolute vertical gap to the floor hit, so it does not matter which side the
				// floor is on.
				float height = math.abs(Context.GameObject.Transform.Position.y - info.Position.y);

				// NeedHeightUp is a minimum and NeedHeightDown a maximum. Example: up 3 and down 8
				// reject a height of 2 or 9 and accept 5.
				if (needHeightUp.IsUse && needHeightUp.Paramater > height)
				{
					return false;
				}
				if (needHeightDown.IsUse && needHeightDown.Paramater < height)
				{
					return false;
				}
				return true;
			}

			// 判定失敗はfalseで返す
			return false;
		}
	}


	// 逆４足の場合　落下アタック
	public class FourLegRevWallAttck : WallAttackBase
	{
		public override bool precondition()
		{
			// 逆４足じゃないと実行しない
			if (Context.currentLegState != Em3600Think.LegState.FourLegRev)
			{
				return false;
			}

			// ターゲットが無いと実行しない
			if (!hasTarget())
			{
				return false;
			}

			// 共通の壁攻撃能力条件チェック
			Em3600Directive.WallAttackConditionParam param = Context.currentDirective.WallMoveModeParam.FallAttackRev;
			// The same FallAttackRev parameter set is read again in activateOwn for the timing.
			return IsConditionCheck(param);
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			// 壁の角度を見て通常の攻撃セルアクタか角度が付いている攻撃か
			var actionType = app.Em3600.Action.WallAttack.Type.FallAttackRev;
			// rate is the cosine between body up and world up; below CellCheckRate the Cell
			// variant is used.
			float rate = MathEx.clampedDot(Context.GameObject.Transform.AxisY, vec3.AxisY);
			if (rate < Em3600ActionController.CellCheckRate) { actionType = app.Em3600.Action.WallAttack.Type.CellFallAttackRev; }

			// 個別パラメタ取得
			Em3600Directive.WallAttackConditionParam attackParam = Context.currentDirective.WallMoveModeParam.FallAttackRev;

			// 攻撃前モーション
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
			{
				// Under Step selection, the wait is queued before the attack action.
				Wait goal = new Wait(attackParam.BeforeInterval);
				SubGoalUpdater.addBasicGoal(goal);
			}

			{
				Action goal = new Action() { ActionCode = new ActionCode((int)app.Em3600.Action.ActionNo.WallAttack, (int)actionType) , CancelableEnd = true};
				goal.ActivateHandler += () =>
				{
					// 終了したらステート変化
					Context.currentMode = Em3600Think.Mode.Wall;
				};
				goal.SuccessHandler += () =>
				{
					sendSuccessEvent();
				};
				SubGoalUpdater.addBasicGoal(goal);
			}
		}

		protected override bool processOwn()
		{
			return false;
		}
	}
}
