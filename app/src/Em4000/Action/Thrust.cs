/*
 * A mid-range lunge that can turn into a grab. request cuts the damage and guard layers with no
 * ease-out, clears strike marks and asks for the Thrust tag, and Enter starts the marker. Each Run
 * frame homes using the middleBiteTry settings. If a marked hit on an unguarding target allows a
 * grapple, Run casts a raised terrain ray to the target and checks the height difference before
 * calling successAttackToGrapple and completing. The directive's near-player or attack-permission
 * cancel is checked only when that grab condition is false, and motion end always completes.
 */
using app.Collision;
using app.Em4000Define;
using app.Em4000Define.Action;
using static app.MoldedActionController;
using via;

namespace app.Em4000.Action
{
    /// <summary>
    /// 中距離からの捕食
    /// </summary>
    public class Thrust : Base
    {
        public override int ID
        {
            get { return (int)ActionID.Thrust; }
        }

        public override int Category
        {
            get { return (int)ActionCategoryType.Attack; }
        }

        public override bool request(ActionCode actionCode)
        {
            IsAutoActionEnd = false;
            // Zero ease-out frames drop both overlay layers at once instead of blending them out.
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.damageLayerNo, 0);
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.guardLayerNo, 0);

            enemyActionController.clearStrikeMarked();

            // Marks are cleared so only a hit from this lunge can start a grab.
            return requestEasyAction(Em4000ActionTag.Thrust);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4000ActionTag.Thrust);

            param.Enter = delegate (MotionDelegate.HandlerArg arg) {
                enemyActionController.startStrikeMarker();

                enemyActionController.setPushBackNormal(false);
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg) {
                // Homing runs before the grab check on every frame, including the frame a grab
                // succeeds.
                updateHomingToMoveDirection(myThink.battleDirective.middleBiteTry.homingSpeed);

                // プレイヤーを食べる状態に遷移
                if (enemyActionController.isStrikeMarked() &&
                    !enemyActionController.isStrikedTargetGuarded() && enemyActionController.isTransitionToGrapple())
                {
                    // ターゲットがnullでない、障害物の無し、高さ差が一定以下ならば食べる状態に遷移する
                    if (myThink.Target != null)
                    {
                        // Filled by castRay through ref; only the boolean result is used below.
                        CollisionSystem.HitResult hitResult = new CollisionSystem.HitResult();
                        // The ray runs 0.5 above both positions so low ground bumps do not count
                        // as blockers.
                        var height = new vec3(0, 0.5f, 0);
                        // The ray is cast before the height test, so every frame that reaches this
                        // point pays for a cast even when the height check then fails.
                        bool isHitRay = CollisionSystem.Instance.castRay(
                            enemyActionController.GameObject.Transform.Position + height,
                            myThink.Target.Transform.Position + height,
                            ref hitResult, CollisionSystem.Filter.TerrainCheckEnemy, true);

                        // Height difference must be at most 0.5 and the ray unobstructed;
                        // otherwise the lunge goes on without a grab.
                        if (Grapple.calcUneven(myThink.Target) <= 0.5f)
                        {
                            // A blocked ray does not complete here, so the lunge goes on and the
                            // grab condition is tried again next frame.
                            if (!isHitRay)
                            {
                                // Argument 0 selects the lunge's grab, where SlashTry passes 2.
                                myActionController.successAttackToGrapple(0);
                                // Ends the lunge right after the grab request so the grab is not
                                // requested again on later frames.
                                completed();
                            }
                        }
                    }
                }
                else if (myThink.battleDirective.middleBiteTry.isUseCancelSequence)
                {
                    // プレイヤーが近いか攻撃権を持っていたら抜ける
                    if (myStatus.isCancelTiming(CancelTimingType.NearPlayer, myThink.battleDirective.middleBiteTry.nearPlayerRange) || myStatus.isCancelTiming(CancelTimingType.HasAttackPermit))
                    {
                        // This cancel is skipped on frames where the grab condition holds, even if
                        // no target exists or the grab is blocked.
                        completed();
                    }
                }

                // Runs even after a grab or cancel this frame; completed then only stops the
                // marker and sets the flag again.
                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    completed();
                }
            };
        }

        public override void end()
        {
            base.end();
            // An interrupted lunge still stops the marker but leaves isActionEnd unset.
            completed(false);
        }

        private void completed(bool isSetActionEnd = true)
        {
            // Unlike most actions, the marker is stopped before isActionEnd is set.
            enemyActionController.endStrikeMarker();

            if (isSetActionEnd) isActionEnd = true;
        }
    }
}
