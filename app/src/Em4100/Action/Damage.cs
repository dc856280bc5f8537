/*
 * Handles hit reactions. Three opening tags are chosen by actionCode.Type, and there are also a
 * standup-after-down tag and a move-cancel tag. setup caches typed views of the think, status and
 * controller, and Run refills think and status if they are still null. While ordinary damage
 * plays, cancel timing near the player with an attack permit can divert it into DamageCancelMove;
 * a direction is written to a motion variable first. When a motion ends, the action finishes and
 * the damage is forgotten, except DamageForDown, which chains into StandupForDamage. Exit forgets
 * the damage too, so every way out clears it.
 */
using via;
using via.motion;
using via.behaviortree;
using app;

namespace app.Em4100.Action
{
    

    public class Damage : EnemyDamageAction
    {
        /// <summary>
        /// Down opens with DamageForDown. Air opens with DeadlyIntercept and bumps the achievement
        /// and telemetry counters. Normal, or any other value, opens with Damage.
        /// </summary>
        public enum Type
        {
            Normal,
            Down,
            Air,
        }


        /// <summary>
        /// Cast from the base components in setup. myThink and myStatus are checked again at the
        /// start of each Run frame.
        /// </summary>
        Em4100Think myThink;
        Em4100Status myStatus;
        Em4100ActionController myActionController;

        public override void setup(GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);
            myThink = enemyThink as Em4100Think;
            myStatus = enemyActionController.GameObject.getComponent<Em4100Status>();
            myActionController = enemyActionController as Em4100ActionController;
        }

        /// <summary>
        /// Turns the navigation vector into a direction code relative to the body: 2 for left, 3
        /// for right, 1 for back, and 0 when no test passes. The tests run in that order, so a
        /// vector that passes both the left and the back test gives 2. The code is written to the
        /// iDamageCancelDir motion variable.
        /// </summary>
        protected void setCancelDirection()
        {
            // Think側の移動ベクトルからキャンセル方向を決める
            var transform = enemyActionController.GameObject.Transform;
            vec3 vector = enemyThink.navigation.navigationVector;
            vector = MathEx.normalize(vector);
            int motionValue = 0;

            // 左後ろ左斜め前
            if (MathEx.isLeftDeg(transform, transform.Position + vector, 90.0f))
            {
                // 左
                motionValue = 2;
            }
            // 右後ろ右斜め前
            else if (MathEx.isRightDeg(transform, transform.Position + vector, 90.0f))
            {
                // 右
                motionValue = 3;
            }
            // 左右に90度以上＝背中側
            else if (MathEx.isBackDeg(transform, transform.Position + vector, 90.0f))
            {
                // 背後
                motionValue = 1;
            }

            MotionMgr.setIntegerToMotionVariable(Em4100MotionHash.iDamageCancelDir, motionValue);
        }

        /// <summary>
        /// A forced cancel in the battle condition lets any next action through. Otherwise the base
        /// class decides.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            // 強制キャンセル時は許可
            if (myActionController.battleCondition.isForceCancel)
            {
                return true;
            }
            return base.isPermitToNext(next);
        }

        public override bool request(ActionCode actionCode)
        {
            IsAutoActionEnd = false;

            // ブレンドさせる
            RequestParam.InterpolationFrame = 3;

            applyDamageVariable();

            motion.changeMotionAppToEmpty(Em4100ActionController.damageLayerNo, Em4100ActionController.damageEaseoutFrame);
            // Passes the hit part to the motion as an integer cast from the DamageParts enum,
            // before the opening tag is requested.
            MotionMgr.setIntegerToMotionVariable(Em4100MotionHash.iDamageCancelParts, (int)enemyActionController.damageParts);

            if (actionCode.Type == (int)Type.Down)
            {
                return requestEasyAction(Em4100ActionTag.DamageForDown);
            }
            else if(actionCode.Type == (int)Type.Air)
            {
                // Each singleton is checked for null on its own, so the air branch still plays its
                // motion when either one is absent.
                if (SingletonBehavior<Achievement>.Instance != null)
                {
                    SingletonBehavior<Achievement>.Instance.addCount(Achievement.VariablesTagID.CountOfRepulsedInTheAir);
                }
                if (SingletonBehavior<Telemetry>.Instance != null)
                {
                    SingletonBehavior<Telemetry>.Instance.addCountOthers(Telemetry.OtherCountType.CountOfRepulsedInTheAir);
                }

                return requestEasyAction(Em4100ActionTag.DeadlyIntercept);
            }

            return requestEasyAction(Em4100ActionTag.Damage);
        }

        bool canCancelToAttack()
        {
            return false;
        }

        /// <summary>
        /// True only when the near-player-with-attack-permit cancel timing holds within the y
        /// component of cancelMoveRange.
        /// </summary>
        bool canCancelToMove()
        {
            if (!myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayerHasAttackPermit, myThink.battleDirective.movement.cancelMoveRange.y))
            {
                return false;
            }

            return true;
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4100ActionTag.Damage);
            param.Hashes.Add(Em4100ActionTag.DamageCancelMove);
            param.Hashes.Add(Em4100ActionTag.DamageForDown);
            param.Hashes.Add(Em4100ActionTag.StandupForDamage);
            param.Hashes.Add(Em4100ActionTag.DeadlyIntercept);

            param.Enter = (arg) =>
            {
                enemyActionController.setPushBackNormal(false);
            };

            param.Run = (arg) =>
            {
                // ブレンドさせる
                RequestParam.InterpolationFrame = 3;

                if(myThink == null)
                {
                    myThink = enemyThink as Em4100Think;
                }
                if(myStatus == null)
                {
                    // This fallback casts enemyStatus, while setup uses getComponent on the game
                    // object.
                    myStatus = enemyStatus as Em4100Status;
                }

                // 移動キャンセル
                if (canCancelToMove())
                {
                    // ダウン、ダウン後起き上がりはスルー
                    // キャンセル、特殊はスルー
                    if(arg.TagHash != Em4100ActionTag.DamageForDown &&
                       arg.TagHash != Em4100ActionTag.StandupForDamage &&
                       arg.TagHash != Em4100ActionTag.DamageCancelMove &&
                       arg.TagHash != Em4100ActionTag.DeadlyIntercept)
                    {
                        // The direction variable is written before the cancel tag is requested, so
                        // the new motion starts with the current direction.
                        setCancelDirection();
                        requestEasyAction(Em4100ActionTag.DamageCancelMove);
                    }
                }

                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    // Ending any tag except DamageForDown ends the action, including the cancel
                    // and the deadly-intercept motions.
                    if (arg.TagHash != Em4100ActionTag.DamageForDown)
                    {
                        isActionEnd = true;
                        enemyActionController.forgetDamage();
                    }
                    else
                    {
                        requestEasyAction(Em4100ActionTag.StandupForDamage);
                    }
                }

                // なんかこっちを向かなくなったので、更新
                if (arg.TagHash == Em4100ActionTag.DamageCancelMove)
                {
                    // During the cancel move, turns toward the XZ heading of the navigation vector
                    // at the directive's homing speed.
                    updateHoming(MathEx.xzAngleDeg(myThink.navigation.navigationVector), myThink.battleDirective.movement.homingSpeed);
                }
            };

            param.Exit = (arg) =>
            {
                enemyActionController.forgetDamage();
            };

        }
    }
}
