/*
 * Attack-related goals for this enemy. In each class, activateOwn picks a sub-goal selection mode
 * and registers child goals whose success handlers forward to the owner's sendSuccessEvent.
 * processOwn then checks shared Context and MyStatus state every frame and reports success or
 * failure. The goals nest: AttackHitInterval adds BackStepOrThrow, which offers a back step or
 * BackStepAndThrow, which runs Throw. Throw registers ToGrapple as an interrupt goal, so a grapple
 * hit during the throw-up hands control to a Grapple goal. The ladder pair moves to a ground point
 * near a target on a ladder and attacks there; DropGrappleAttack holds the enemy still while
 * blending it toward a drop-zone point.
 */
using app.Collision;

namespace app.Em3600.Goal
{
    /// <summary>
    /// 組み付き攻撃に移行
    /// </summary>
    public class ToGrapple : Base
    {
        /// <summary>
        /// Holds only while the current command action number is 18 and a grapple attack has been
        /// flagged as hit; both are needed, so a stale hit flag during another action does not
        /// trigger a grapple.
        /// </summary>
        public override bool precondition()
        {
            return MyAction.myCommandActionController.currentActionNo == 18 && MyStatus.IsGrappleAttackHit;
        }

        protected override void activateOwn()
        {
            // The hit flag is cleared first so a single hit is used once; without this the
            // precondition would stay true and the grapple could be started again on the next
            // evaluation.
            MyStatus.IsGrappleAttackHit = false;
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;
            var action = new Grapple();
            // The grapple variant comes straight from the current action type, so whichever
            // grapple action produced the hit decides which Grapple is played.
            var type = getGrappleType();
            action.grappleType = type;
            // 成功時
            action.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override bool processOwn()
        {
            // Does no per-frame work; completion comes only through the Grapple child's success
            // handler.
            return false;
        }

        /// <summary>
        /// 組み付きタイプを決定する
        /// </summary>
        /// <returns>組み付きタイプ</returns>
        private int getGrappleType()
        {
            // 行動名から組み付きタイプを返す
            var type = MyAction.myCommandActionController.currentActionType;
            return (type);
        }
    }

    /// <summary>
    /// 立ち上がる
    /// </summary>
    public class StandUp : Base
    {
        public override bool precondition()
        {
            // Applies only while moving on four legs, since standing up is the change from four
            // legs to two.
            return (MyStatus.IsFourLegMove);
        }

        protected override void activateOwn()
        {
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
            var action = new app.AI.CommonGoal.Action
            {
                DoWaitPermitted = true
            };
            // Action code 11 is paired with a four-leg-mode evaluator, so the action is offered
            // only while the enemy is still in four-leg mode.
            action.ActionCode = new ActionCode(11);
            action.evaluation.addEvaluator(new Evaluator.IsFourLegMode());
            action.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override bool processOwn()
        {
            // Reports success as soon as two-leg movement is seen, even if the action's own
            // success handler has not fired yet.
            if (MyStatus.IsTwoLegMove)
            {
                sendSuccessEvent();
            }
            return (false);
        }
    }

    /// <summary>
    /// 落とし攻撃
    /// </summary>
    public class DropGrappleAttack : Base
    {
        // 補完時の補間速度
        private static readonly float LerpSpeed = 5.0f;

        // 目標地点
        private via.GameObject LerpPointObj;

        public override bool precondition()
        {
            return true;
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // 静止したままにする
            MyStatus.IsForbidFall = true;
            // 落とし攻撃データ取得
            var param = Context.currentDirective.NormalModeParam.Drop;
            // 間隔設定
            Context.currentAttackIntervalInfo.dropGrappleIntervalTimer.set(param.Interval, false, TinyTimer.Mode.Up);
            // 落とし攻撃計算
            LerpPointObj = Context.currentMotherGrappleZoneInfo.getNearZoneActionPoint(Context.GameObject, Context.Target, Em3600Zone.Type.DropGrapple);
            // 計算できていない場合(バグ
            if (LerpPointObj == null)
            {
                // 失敗
                sendFailEvent();
                // Returns before the selection mode is set and before the attack is added, so a
                // failed lookup leaves no child goal behind.
                return;
            }
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;

            // 落とし攻撃
            var actionDrop = new GrappleAttack { AttackType = Em3600.Action.GrappleAttack.Type.Drop };

            // 成功時
            actionDrop.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(actionDrop);
        }

        /// <summary>
        /// Runs only while the common lerp state is on, so the transform is moved only during that
        /// part of the drop attack.
        /// </summary>
        protected override bool processOwn()
        {
            // 補間移動状態なら
            if (MyStatus.IsCommonLerp)
            {
                // 補間速度秒間補間の補間値(0.0f-1.0f)
                float rateRot = MathEx.clamp01(via.Application.ElapsedSecond * LerpSpeed);
                // 位置補間
                Context.GameObject.Transform.Position = via.vector.lerp(Context.GameObject.Transform.Position, LerpPointObj.Transform.Position, rateRot);
                // 回転補間
                Context.GameObject.Transform.Rotation = via.quaternion.lerp(Context.GameObject.Transform.Rotation, LerpPointObj.Transform.Rotation, rateRot);
            }

            return false;
        }

        protected override void terminateOwn()
        {
            // Clears the fall lock that activateOwn set, so the enemy can fall again once the drop
            // attack ends, however it ends.
            base.terminateOwn();
            // 静止解除
            MyStatus.IsForbidFall = false;
        }
    }

    /// <summary>
    /// 攻撃後硬直
    /// </summary>
    public class AttackHitInterval : Base
    {
        /// <summary>
        /// The isActive check keeps an already running interval from being chosen again while it is
        /// still in progress.
        /// </summary>
        public override bool precondition()
        {
            // 攻撃後硬直可能
            if (MyStatus.IsCanAttackInterval && !isActive)
            {
                return (true);
            }

            return (false);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // 攻撃後硬直閾値を0にする
            Context.currentAttackIntervalInfo.setAttackIntervalThreshold(0.0f, Context.currentDirective, Context.currentMode);

            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;
            var back = new BackStepOrThrow();
            back.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(back);
        }

        /// <summary>
        /// 毎フレームの処理
        /// </summary>
        protected override bool processOwn()
        {
            // モードが変更されていたら
            if (Context.IsChangeMode)
            {
                // 失敗イベント
                sendFailEvent();
            }
            // 硬直距離より遠くなったら
            else if (checkDist())
            {
                // 失敗イベント
                sendFailEvent();
            }

            return (false);
        }

        /// <summary>
        /// 距離のチェック
        /// </summary>
        /// <returns>条件を満たしている場合true</returns>
        protected virtual bool checkDist()
        {
            // The base version never reports the target as out of range, so in this class only a
            // mode change can end the goal in failure.
            return (false);
        }
    }

    public class TwoLegAttackHitInterval : AttackHitInterval
    {
        /// <summary>
        /// Adds a not-throwing evaluator, so this two-leg version is not scored while a throw
        /// action is running.
        /// </summary>
        public TwoLegAttackHitInterval()
        {
            // 投げ行動ではない
            evaluation.addEvaluator(new Em3600.Evaluator.IsNotThrow());
        }

        /// <summary>
        /// Checks the directive's enable flag and the two-leg state before the base checks, so the
        /// interval is used only when configured and only on two legs.
        /// </summary>
        public override bool precondition()
        {
            // 攻撃後硬直データ取得
            var attackIntervalData = Context.currentDirective.NormalModeParam.AttackHitInterval;
            // 使わない場合
            if (!attackIntervalData.IsUse)
            {
                return (false);
            }

            // 二足状態でなければ
            if (Context.currentLegState != Em3600Think.LegState.TwoLeg)
            {
                return (false);
            }

            return base.precondition();
        }

        /// <summary>
        /// 距離のチェック
        /// </summary>
        /// <returns>条件を満たしている場合true</returns>
        protected override bool checkDist()
        {
            // 攻撃後硬直データ取得
            var attackIntervalData = Context.currentDirective.NormalModeParam.AttackHitInterval;
            // 距離計算
            var intervalDistSq = MathEx.sq(attackIntervalData.InRange);
            // プレイヤーとのXZ距離
            var dist = MathEx.distanceXZSq(Context.GameObject, Context.Target);

            // 自分の場合の硬直距離より遠くなれば
            if (dist > intervalDistSq)
            {
                // 条件を満たしていると判定
                return (true);
            }

            return (false);
        }
    }

    /// <summary>
    /// バックステップ or 投げ
    /// </summary>
    public class BackStepOrThrow : Base
    {
        public override bool precondition()
        {
            return (true);
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // バックステップアクションID
            var action1 = Em3600.Action.Step.Type.StepB;

            // 四足時なら
            if (Context.currentLegState == Em3600Think.LegState.FourLeg)
            {
                // 四足バックステップアクションID
                action1 = Em3600.Action.Step.Type.StepBFourLeg;
            }

            // Random mode chooses between the plain back step and BackStepAndThrow; either one's
            // success counts as success here.
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Random;

            // バックステップ
            var back = new Goal.Step
            {
                StepType = action1
            };
            // 成功時
            back.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(back);

            // バックステップから投げ
            var throwbackstep = new BackStepAndThrow();
            // 成功時
            throwbackstep.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(throwbackstep);
        }

        protected override bool processOwn()
        {
            // モードが変更されていたら
            if (Context.IsChangeMode)
            {
                // 失敗イベント
                sendFailEvent();
            }

            return (false);
        }
    }

    /// <summary>
    /// バックステップ後に投げ
    /// </summary>
    public class BackStepAndThrow : Base
    {
        /// <summary>
        /// Requires a target, two-leg state, and a target that is not supine, crouching or prone,
        /// so a throw is attempted only on a standing target.
        /// </summary>
        public override bool precondition()
        {
            // プレイヤーがいて、二足で、起きている
            return (hasTarget()
                && Context.currentLegState == Em3600Think.LegState.TwoLeg
                && !Context.targetStatus.isSupine
                && !Context.targetStatus.isCrouch
                && !Context.targetStatus.isProne);
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // Throw is registered before the back step; either child's success counts as success
            // here.
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;
            // 投げ
            var throwback = new Throw();
            // 成功時
            throwback.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(throwback);
            // バックステップ
            var back = new Goal.Step { StepType = Em3600.Action.Step.Type.StepB };
            // 成功時
            back.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(back);
        }

        protected override bool processOwn()
        {
            // モードが変更されていたら
            if (Context.IsChangeMode)
            {
                // 失敗イベント
                sendFailEvent();
            }

            return (false);
        }
    }

    /// <summary>
    /// 投げ
    /// </summary>
    public class Throw : Base
    {
        // 投げ成功判定
        private bool IsSuccess;

        // 投げ失敗判定
        private bool IsFaild;

        public override bool precondition()
        {
            // プレイヤーがいて二足状態なら
            return (hasTarget() && Context.currentLegState == Em3600Think.LegState.TwoLeg);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // Both flags are reset on every activation so a result from an earlier run is not
            // reported again.
            IsSuccess = false;
            IsFaild = false;
            // プレイヤーからのユニット構造体
            var target = new app.AI.AITarget();
            // プレイヤーのゲームオブジェクト
            target.TargetObj = Context.Target;
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.HighScore;

            // 投げ上げ
            var throwAttack = new GrappleAttack { AttackType = Em3600.Action.GrappleAttack.Type.ThrowF };
            // A throw-up that completes by itself means no grapple hit interrupted it, so it is
            // recorded as a failure.
            throwAttack.SuccessHandler += () =>
            {
                // 投げは失敗
                IsFaild = true;
            };
            SubGoalUpdater.addBasicGoal(throwAttack);

            // ToGrapple runs as an interrupt goal beside the throw-up attack, so it can take over
            // as soon as its action-18-and-hit precondition holds.
            SubGoalUpdater.interruptGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
            // 投げ上げから組み付き攻撃に移行
            var toGrapple = new ToGrapple();
            // 投げ上げ成功時
            toGrapple.SuccessHandler += () =>
            {
                // 割り込むための特殊処理
                throwAttack.InterruptSuccess();
                // 投げは成功
                IsSuccess = true;
                // IsFaild is cleared here so that, if the throw-up handler also fires, processOwn
                // still reports success, because it checks IsSuccess first.
                IsFaild = false;
                // 成功イベント
                sendSuccessEvent();
            };
            SubGoalUpdater.addInterruptGoal(toGrapple);
        }

        /// <summary>
        /// Turns the flags set by the child handlers into this goal's own success or failure; with
        /// neither set, it keeps waiting.
        /// </summary>
        protected override bool processOwn()
        {
            // 投げが成功していたら
            if (IsSuccess)
            {
                // 成功イベント
                sendSuccessEvent();
            }
            // 投げが失敗していたら
            else if (IsFaild)
            {
                // 失敗イベント
                sendFailEvent();
            }
            return (false);
        }
    }

    /// <summary>
    /// はしご状態のプレイヤー目線の絶対高度の位置に攻撃に行く
    /// </summary>
    public class TargetLadder : Base
    {
        // 対象プレイヤー
        private app.AI.AITarget MyTarget;

        /// <summary>
        /// At construction the goal is gated on the target being on a ladder and within 5.0 in XZ.
        /// </summary>
        public TargetLadder(app.AI.AITarget target)
        {
            MyTarget = target;
            evaluation.addEvaluator(new Em3600.Evaluator.IsTargetLadder());
            evaluation.addEvaluator(new Em3600.Evaluator.InRangeXZ(MyTarget, 5.0f));
        }

        public override bool precondition()
        {
            return hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // 計算できていないなら失敗
            if (CollisionSystem.Instance == null)
            {
                sendFailEvent();
                return;
            }

            // プレイヤー位置を計算
            var move = Context.Target.Transform.Position;
            var hit = new CollisionSystem.HitResult();
            // 計算判定フィルター
            var filter = app.Collision.CollisionSystem.Filter.TerrainCheckDefault;
            // The ray starts 1.5 units behind the target along its facing axis and points straight
            // down for up to 10 units.
            var pos1 = move + Context.Target.Transform.AxisZ * -1.5f;
            var dir = -via.vec3.AxisY;
            var range = 10.0f;
            // 下向きレイが当たったら
            if (CollisionSystem.Instance.castRay(pos1, dir, range, ref hit, filter, false))
            {
                // 当たった位置を最終計算位置にする
                move = hit.Position;
            }

            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;

            // その位置へ移動
            var moveToPos = new DefaultMoveToPosition(move, new TwoLegMove(), 0.1f);
            SubGoalUpdater.addBasicGoal(moveToPos);

            SubGoalUpdater.interruptGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;

            // その位置で攻撃
            var attack = new TargetLadderAttack();
            // プレイヤーとのXZ距離が近い
            attack.evaluation.addEvaluator(new Em3600.Evaluator.InRangeXZ(MyTarget, 2.0f));
            // プレイヤーとのXZ距離が遠い
            attack.evaluation.addEvaluator(new Em3600.Evaluator.OutRangeXZ(MyTarget, 0.5f));
            SubGoalUpdater.addInterruptGoal(attack);
        }

        protected override bool processOwn()
        {
            // プレイヤーがはしご状態から外したら
            if (!Context.myTargetStatus.isOnLadder)
            {
                // 成功イベント
                sendSuccessEvent();
            }

            return (false);
        }
    }

    /// <summary>
    /// はしご状態のプレイヤー目線の絶対高度の位置に攻撃に行く
    /// </summary>
    public class TargetLadderAttack : Base
    {
        public override bool precondition()
        {
            if (hasTarget())
            {
                // プレイヤーが高い位置にいるなら
                if (Context.Target.Transform.Position.y >= Context.GameObject.Transform.Position.y)
                {
                    return (true);
                }
            }

            return (false);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // プレイヤーからのユニット構造体
            var target = new app.AI.AITarget();
            // プレイヤーのゲームオブジェクト
            target.TargetObj = Context.Target;

            SubGoalUpdater.interruptGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;

            var attack = new Attack { AttackType = Em3600.Action.Attack.Type.BPunchF };
            // 成功時
            attack.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(attack);
        }

        protected override bool processOwn()
        {
            // プレイヤーがはしご状態から外したら
            if (!Context.myTargetStatus.isOnLadder)
            {
                // エネミーが攻撃を外れたので失敗イベント
                sendFailEvent();
            }

            return (false);
        }
    }
}
