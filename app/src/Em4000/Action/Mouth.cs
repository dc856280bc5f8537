/*
 * Plays a bite attack that alternates between two motions, Mouth and MouthJump, by flipping a
 * variation bit kept in the shared battleCondition. request clears the damage and guard layers and
 * old strike marks, Enter starts the strike marker, and each Run homes toward the move direction.
 * When the motion ends, the action either hands over to StrikeToGuard (if the guard check passes)
 * or ends. The cancel sequence can end it early, and completed stops the marker on every exit,
 * including end().
 */
using app;
using app.Em4000Define;
using app.Em4000Define.Action;
using static app.MoldedActionController;

namespace app.Em4000.Action
{
    /// <summary>
    /// 噛みつきアクション
    /// </summary>
    public class Mouth : Base
    {
        public override int ID
        {
            get { return (int)ActionID.Mouth; }
        }

        public override int Category
        {
            get { return (int)ActionCategoryType.Attack; }
        }

        /// <summary>
        /// ガードに成功したか
        /// ガードでノックバックしたかを判定している
        /// </summary>
        /// <returns>判定結果</returns>
        private bool isSucceededGuard()
        {
            // All four checks must pass: guard devise enabled, the strike was damaged while the
            // target guarded, no leg lost, and the Guarded cancel timing holds.
            if (!myThink.battleDirective.mouth.isValidGuardDevise) return false;
            if (!myStatus.isStrikeDamaged || !myStatus.isTargetGuarded) return false;
            if (myStatus.isLostLeg) return false;
            return myStatus.isCancelTiming(CancelTimingType.Guarded);
        }

        public override bool isPermitToNext(ActionCode next)
        {
            // Allows the guard switch requested at motion end.
            if (next.No == (int)ActionID.StrikeToGuard) return true;
            // Every other transition follows the base rule.
            return base.isPermitToNext(next);
        }

        public override bool request(ActionCode actionCode)
        {
            IsAutoActionEnd = false;
            // Both overlay layers are eased out so the bite motion plays without a damage or guard
            // blend on top.
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.guardLayerNo, Em4000ActionController.guardEaseoutFrame);

            // Clearing the mark means only a hit landed during this bite counts.
            enemyActionController.clearStrikeMarked();

            // モーションのバリエーションをキャッシュさせてトグルさせる
            myActionController.battleCondition.mouthVariation ^= 1;

            // Tracing the toggle: a stored 0 becomes 1 and MouthJump plays; the next request flips
            // it back to 0 and plays Mouth.
            if (myActionController.battleCondition.mouthVariation != 0)
            {
                return requestEasyAction(Em4000ActionTag.MouthJump);
            }

            return requestEasyAction(Em4000ActionTag.Mouth);
        }
        
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4000ActionTag.Mouth);
            param.Hashes.Add(Em4000ActionTag.MouthJump);

            param.Enter = delegate (MotionDelegate.HandlerArg arg) {
                enemyActionController.startStrikeMarker();

                enemyActionController.setPushBackNormal(false);
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg) {
                updateHomingToMoveDirection(myThink.battleDirective.mouth.homingSpeed);

                // アニメーション終了
                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    // ガードした
                    if (isSucceededGuard())
                    {
                        // completed(false) leaves isActionEnd unset, so the action is left through
                        // the requested StrikeToGuard, which isPermitToNext lets through.
                        myActionController.requestAction(new ActionCode((int)ActionID.StrikeToGuard));
                        completed(false);
                    }
                    // ガードしなかった
                    else
                    {
                        completed();
                    }
                }

                // プレイヤーが近いか攻撃権を持っていたら抜ける
                if (myThink.battleDirective.mouth.isUseCancelSequence)
                {
                    // This runs after the motion-end block, so it is still checked in the same
                    // Run.
                    if (myStatus.isCancelTiming(CancelTimingType.NearPlayer, myThink.battleDirective.mouth.nearPlayerRange) || myStatus.isCancelTiming(CancelTimingType.HasAttackPermit))
                    {
                        completed();
                    }
                }
            };
        }

        public override void end()
        {
            // end() stops the marker without marking the action as finished.
            base.end();
            completed(false);
        }

        private void completed(bool isSetActionEnd = true)
        {
            if (isSetActionEnd) isActionEnd = true;
            enemyActionController.endStrikeMarker();
        }
    }
}
