/*
 * Runs the enemy's melee attack and its follow-up combo. request resets the combo count, picks a
 * starting tag from limb loss, the requested Type and the target's side, and switches the blade to
 * Slash for the slash tag. Each tag's Enter counts one combo step and starts the strike marker.
 * Run homes, hands off to StrikeToGuard on a guarded hit, ends when the player moves away, or
 * chains the next tag through choiceCombo until countOfMaxCombo is reached. completed, also called
 * from end, stops the marker and returns the blade to Default.
 */
using app.Em4000Define;
using app.Em4000Define.Action;
using static app.MoldedActionController;

namespace app.Em4000.Action
{
    /// <summary>
    /// 攻撃アクション
    /// </summary>
    public class Strike : Base
    {
        /// <summary>
        /// 攻撃アクションの種類
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// 通常
            /// </summary>
            Normal,

            /// <summary>
            /// バックステップ
            /// </summary>
            Backstep,

            /// <summary>
            /// 斬る
            /// </summary>
            Slash
        }

        /// <summary>
        /// コンボ回数
        /// </summary>
        private int countOfCombo = 0;

        /// <summary>
        /// 後ろ回転スピード
        /// </summary>
        public float backRotationSpeed = 400.0f;

        public override int ID
        {
            get { return (int)ActionID.Strike; }
        }

        public override int Category
        {
            get { return (int)ActionCategoryType.Attack; }
        }

        /// <summary>
        /// 適した方法のタグを返す
        /// </summary>
        /// <param name="actionCode">アクションコード</param>
        /// <returns>タグ</returns>
        protected uint getSuitableActionTag(ActionCode actionCode)
        {
            // 足を失ったら
            if (myStatus.isLostLeg)
            {
                // With no legs, the crawl combo is chosen when the blade is in use and the
                // directive allows it. Otherwise a single crawl strike is picked from the
                // remaining arm, and then from the target's side.
                if (myActionController.battleCondition.isUseBlade && myThink.battleDirective.strike.isUseCrawlCombo)
                {
                    return Em4000ActionTag.CrawlStrikeCombo;
                }

                if (myStatus.isLostLeftArm) return Em4000ActionTag.CrawlStrikeR;
                if (myStatus.isLostRightArm) return Em4000ActionTag.CrawlStrikeL;
                // With both arms present, a target that is not on the left gets the right-hand
                // crawl strike.
                if (!MathEx.isLeftDeg(myActionController.GameObject.Transform, myThink.Target.Transform.Position)) return Em4000ActionTag.CrawlStrikeR;
                return Em4000ActionTag.CrawlStrikeL;
            }

            // バックステップ
            if (actionCode.Type == (int)Type.Backstep) return Em4000ActionTag.StrikeBackStep;

            // 斬る
            if (actionCode.Type == (int)Strike.Type.Slash && !myStatus.isLostRightArm)
            {
                // Slash is honoured only while the right arm remains. Otherwise the request falls
                // through to the rules below, so Type.Slash with only the right arm lost returns
                // StrikeL.
                return Em4000ActionTag.Slash;
            }

            // どちらかの腕がない場合はそっち側から攻撃
            if (myStatus.isLostLeftArm) return Em4000ActionTag.StrikeR;
            // A lost arm forces the attack to the other side. If both arms are lost, the first
            // check returns StrikeR.
            if (myStatus.isLostRightArm) return Em4000ActionTag.StrikeL;

            // 敵が左側にいたらL、右側だったらR
            if (MathEx.isLeftDeg(myActionController.GameObject.Transform, myThink.Target.Transform.Position)) return Em4000ActionTag.StrikeL;
            return Em4000ActionTag.StrikeR;
        }

        /// <summary>
        /// ガードに成功したか
        /// ガードでノックバックしたかを判定している
        /// </summary>
        /// <returns>判定結果</returns>
        private bool isSucceededGuard()
        {
            // Same gate as the counterattack's guard check, but read from the strike directive:
            // guard devise on, the strike hit a guarding target, legs intact, and the Guarded
            // timing open.
            if (!myThink.battleDirective.strike.isValidGuardDevise) return false;
            if (!myStatus.isStrikeDamaged || !myStatus.isTargetGuarded) return false;
            if (myStatus.isLostLeg) return false;
            return myStatus.isCancelTiming(CancelTimingType.Guarded);
        }

        /// <summary>
        /// 後ろ下がりガードキャンセルをするか
        /// </summary>
        /// <returns>判定結果</returns>
        private bool isCancelGuardBack()
        {
            if (!myThink.battleDirective.strike.isUseCancelSequence) return false;
            // Used only while StrikeBackStep plays, and measured against
            // guardDevise.backCancelDistance rather than a strike range.
            return myStatus.isCancelTiming(CancelTimingType.FarPlayer, myThink.battleDirective.guardDevise.backCancelDistance);
        }

        /// <summary>
        /// 差し込みが必要か
        /// </summary>
        /// <returns>判定結果</returns>
        private bool isNeedBackstep()
        {
            // Squared XZ distances are compared to avoid a square root. For example, backstep 2.0
            // gives a threshold of 4.0, so a target 1.5 away (2.25) triggers a backstep.
            float distanceSq = MathEx.distanceXZSq(
                myActionController.GameObject.Transform.Position, myThink.Target.Transform.Position);

            return distanceSq < MathEx.sq(myThink.battleDirective.strike.backstep);
        }

        /// <summary>
        /// コンボを選択して次のアクションをリクエストする
        /// </summary>
        /// <param name="currentHash">現在のアクションのタグハッシュ</param>
        private void choiceCombo(uint currentHash)
        {
            // コンボを抜けるのが許可されていたら
            if (myThink.battleDirective.strike.countOfMaxCombo == 0 || myThink.battleDirective.strike.countOfMaxCombo <= countOfCombo)
            {
                // A max of zero means no combo. Otherwise countOfCombo, raised on each tag's
                // Enter, is compared with the max. With max 2 the opening strike leaves the count
                // at 1, so one more tag is chained; once its Enter raises the count to 2, the next
                // cancel ends the action.
                completed();
                return;
            }

            if (currentHash == Em4000ActionTag.StrikeL)
            {
                // After a left strike the right one follows, unless the target is too close, in
                // which case a backstep comes first.
                requestEasyAction(isNeedBackstep() ? Em4000ActionTag.StrikeBackStep : Em4000ActionTag.StrikeR);
            }
            else if (currentHash == Em4000ActionTag.StrikeR)
            {
                // After a right strike the side follows isTargetLeftSide, and a needed backstep
                // still takes priority.
                requestEasyAction(isNeedBackstep() ? Em4000ActionTag.StrikeBackStep : myActionController.isTargetLeftSide ? Em4000ActionTag.StrikeL : Em4000ActionTag.StrikeR);
            }
            else if (currentHash == Em4000ActionTag.Slash)
            {
                requestEasyAction(isNeedBackstep() ? Em4000ActionTag.StrikeBackStep : myActionController.isTargetLeftSide ? Em4000ActionTag.StrikeL : Em4000ActionTag.StrikeR);
            }
            else
            {
                // Any other tag, such as a backstep or a crawl strike, ends the action, so a
                // chained backstep never chains again.
                completed();
            }
        }

        public override bool isPermitToNext(ActionCode next)
        {
            if (next.No == (int)ActionID.StrikeToGuard) return true;
            return base.isPermitToNext(next);
        }

        public override bool request(ActionCode actionCode)
        {
            IsAutoActionEnd = false;
            // The combo count restarts with each request, and Enter raises it once per entered
            // tag.
            countOfCombo = 0;
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
            MotionExtension.changeMotionAppToEmpty(motion, Em4000ActionController.guardLayerNo, Em4000ActionController.guardEaseoutFrame);

            enemyActionController.clearStrikeMarked();
            uint tag = getSuitableActionTag(actionCode);

            if (tag == Em4000ActionTag.Slash)
            {
                // The Slash blade is reset by completed, which requests Default.
                myActionController.myBladeController.request(Em4000BladeController.Type.Slash);
            }

            return requestEasyAction(tag);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4000ActionTag.StrikeL);
            param.Hashes.Add(Em4000ActionTag.StrikeR);
            param.Hashes.Add(Em4000ActionTag.StrikeBackStep);
            param.Hashes.Add(Em4000ActionTag.CrawlStrikeL);
            param.Hashes.Add(Em4000ActionTag.CrawlStrikeR);
            param.Hashes.Add(Em4000ActionTag.CrawlStrikeCombo);
            param.Hashes.Add(Em4000ActionTag.Slash);

            param.Enter = delegate (MotionDelegate.HandlerArg arg) {
                ++countOfCombo;
                enemyActionController.startStrikeMarker();

                enemyActionController.setPushBackNormal(false);
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg) {
                updateHomingToMoveDirection(myThink.battleDirective.strike.homingSpeed);

                // 後ろ下がりはバックステップ中に動く
                if (arg.TagHash != Em4000ActionTag.StrikeBackStep)
                {
                    // ガードした
                    if (isSucceededGuard())
                    {
                        // completed(false) leaves isActionEnd unset so that the StrikeToGuard
                        // request can take over.
                        myActionController.requestAction(new ActionCode((int)ActionID.StrikeToGuard));
                        completed(false);
                    }
                    // キャンセル
                    else if (myThink.battleDirective.strike.isUseCancelSequence)
                    {
                        // プレイヤーが離れていたら
                        if (myStatus.isCancelTiming(CancelTimingType.FarPlayer, myThink.battleDirective.strike.farPlayerRange))
                        {
                            // FarPlayer is tested before NearPlayer, so a player beyond
                            // farPlayerRange ends the attack instead of extending the combo.
                            completed();
                        }
                        // プレイヤーが近いか攻撃権を持っていたらコンボ開始
                        else if (myStatus.isCancelTiming(CancelTimingType.NearPlayer, myThink.battleDirective.strike.nearPlayerRange) || myStatus.isCancelTiming(CancelTimingType.HasAttackPermit))
                        {
                            choiceCombo(arg.TagHash);
                        }
                    }
                }
                // 後ろ下がりの時
                else
                {
                    // During a backstep the guard and far-player checks are skipped. The backward
                    // cancel passes StrikeBackStep to choiceCombo, which always ends the action
                    // for that tag.
                    if (isCancelGuardBack())
                    {
                        choiceCombo(arg.TagHash);
                    }
                }

                // Checked every frame for every tag, after the branches above.
                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    completed();
                }
            };
        }

        public override void end()
        {
            base.end();
            completed(false);
        }

        /// <summary>
        /// Shared exit for Run, choiceCombo and end. end passes false because the action is already
        /// stopping.
        /// </summary>
        private void completed(bool isSetActionEnd = true)
        {
            if (isSetActionEnd) isActionEnd = true;
            enemyActionController.endStrikeMarker();

            myActionController.myBladeController.request(Em4000BladeController.Type.Default);
        }
    }
}
