/*
 * Runs the spray attack: request picks the Splash tag for Normal and All, starting a looping
 * SplashTap blend when the status is Right or Left, or SplashGrab for Grab, and stores whether all
 * mouths fire. Enter resets per-entry flags, effect lists and splash rates, and may fix the mouth
 * from SplashDamageIndex. Each Run frame aims above the player's camera joint, searches for the
 * nearest clear, visible mouth until one is fixed or the omen has played, plays the omen once,
 * then fires once when the splash sequence starts and sets a timer that clears the spray. end
 * finishes every effect and stops the blend.
 */
using System.Collections.Generic;
using app.Collision;//CollisionSystem
using app.Command;//Em8100_Command
using via;//Vector

namespace app.Em8100.Action
{
    /// <summary>
    /// Spray action for the Splash and SplashGrab tags: picks one mouth during the omen phase, then
    /// fires from it, or from every mouth, once the splash sequence starts.
    /// </summary>
    public class SplashAttack : Base
    {
        /// <summary>
        /// Compared as ints with actionCode.Type: Normal is 0, All is 1, Grab is 2.
        /// </summary>
        public enum Type
        {
            Normal,
            All,
            Grab
        }

        /// <summary>
        /// Raises the aim point one unit above the player's camera joint, so the streams are aimed
        /// slightly over it.
        /// </summary>
        private const float targetPosOffset = 1.0f;
        /// <summary>
        /// Set only in the splash branch of Run, but checked on every Run frame, including frames
        /// with no player.
        /// </summary>
        private TinyTimer _SplashEndTimer = new TinyTimer();
        /// <summary>
        /// Set once the spray has fired in this entry, so the shot sound and streams start only
        /// once.
        /// </summary>
        private bool _IsSeqSplashEnd;
        /// <summary>
        /// Set once the omen has played; it also stops the mouth search, so the mouth shown by the
        /// omen is the one the spray later uses.
        /// </summary>
        private bool _IsSplashOmenEnd;
        /// <summary>
        /// Set when a mouth is fixed, either from SplashDamageIndex on Enter or by the ray search
        /// in Run.
        /// </summary>
        private bool _IsSetMouthIndex;
        //All? or NotAll? 
        private bool _IsAll;
        //最寄りの口のINDEX
        private int NearlyMouthIndex;
        //装填Action
        private List<OverrideAction> OverrideAction = new List<OverrideAction>();
        /// <summary>
        /// Holds the looping blend started in request so that end can terminate it.
        /// </summary>
        private OverrideAction AddAction;
        
        //スプラッシュ予兆エフェクトのコンテナ
        private List<CreatedEffectContainer> SplashOmenEffectContainer = new List<CreatedEffectContainer>();
        //スプラッシュエフェクトのコンテナ
        private List<CreatedEffectContainer> SplashEffectContainer = new List<CreatedEffectContainer>();
        
        //---------------------------------------------------//
        public override int ID
        {
            get
            {
                return (int)ActionNo.SplashAttack;
            }
        }

        //---------------------------------------------------//
        public override uint commandID
        {
            get
            {
                return Em8100CommandID.SplashAttack;
            }
        }

        //---------------------------------------------------//
        public override bool isPermitToNext(ActionCode next)
        {
            // Idle and the action numbered 12 may follow at any time, on top of what the base
            // class permits.
            if (next.No == (int)ActionNo.Idle)
                return true;

            if (next.No == 12)
                return true;

            return base.isPermitToNext(next);
        }

        //---------------------------------------------------//
        public override bool request(ActionCode actionCode)
        {
            //スプラッシュアタック
            if (actionCode.Type == (int)Type.Normal)
            {
                // _IsAll is stored here and read later by Enter and Run; apart from this flag the
                // Normal and All branches are the same.
                _IsAll = false;

                //LR足押さえ
                if (MyThink.BattleStatus == Em8100Think.Status.Right)
                {
                    // With any other status, including Front, no SplashTap blend is started here.
                    AddAction = MyOverrideActionController.playLoopAddBlendAction(10, (int)Em8100Action.Override._ActionID.SplashTapR);
                }
                else if (MyThink.BattleStatus == Em8100Think.Status.Left)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction(10, (int)Em8100Action.Override._ActionID.SplashTapL);
                }
                
                RequestParam.TagHash = Em8100ActionTag.Splash;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                // The blend above is started before requestAction, whatever result that call
                // returns.
                return requestAction();
            }

            //全方位スプラッシュアタック
            if (actionCode.Type == (int)Type.All)
            {
                // All fires from the nearest mouth first and then from the others, up to
                // SplashMaxCount streams.
                _IsAll = true;

                //LR足押さえ
                if (MyThink.BattleStatus == Em8100Think.Status.Right)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction(10, (int)Em8100Action.Override._ActionID.SplashTapR);
                }
                else if (MyThink.BattleStatus == Em8100Think.Status.Left)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction(10, (int)Em8100Action.Override._ActionID.SplashTapL);
                }

                RequestParam.TagHash = Em8100ActionTag.Splash;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            //Grab中
            if (actionCode.Type == (int)Type.Grab)
            {
                _IsAll = false;

                // Grab uses its own tag, starts no SplashTap blend and always fires from one
                // mouth.
                RequestParam.TagHash = Em8100ActionTag.SplashGrab;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            // Types other than the three are refused.
            return false;
        }

        //---------------------------------------------------//
        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
        }

        //---------------------------------------------------//
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // Both tags are registered so that grab and normal sprays share the handlers below.
            param.Hashes.Add(Em8100ActionTag.Splash);
            param.Hashes.Add(Em8100ActionTag.SplashGrab);

            //------------//
            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {
                // These flags are reset on each Enter because the same instance is reused, and the
                // omen and splash branches fire only once per entry.
                _IsSeqSplashEnd = false;
                _IsSplashOmenEnd = false;
                _IsSetMouthIndex = false;
                //Container:StartInit
                SplashOmenEffectContainer.Clear();
                SplashEffectContainer.Clear();

                // SplashRate is reset on every entry, SplashAllRate only when all mouths will
                // fire.
                MyStatus.SplashRate = 0.0f;


                if (_IsAll)
                {
                    MyStatus.SplashAllRate = 0.0f;
                }

                // 99 is treated as "no damage mouth recorded"; any other value fixes the mouth and
                // skips the ray search below.
                if (MyAction.SplashDamageIndex != 99)
                {
                    // A mouth fixed here skips the whole ray search in Run, even if it is blocked
                    // or out of view.
                    NearlyMouthIndex = MyAction.SplashDamageIndex;
                    _IsSetMouthIndex = true;
                }
            };

            //------------//
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                //ターゲットの方を向く
                via.GameObject player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
                // With no player, aiming, mouth search, omen and spray are skipped for that frame,
                // but the timer and end checks below still run.
                if (player != null)
                {
                    // Aim point: the player's camera joint, raised by targetPosOffset.
                    via.vec3 targetPos = player.Transform.getJointByHash(PlayerJoint.Hash.Cam).Position;
                    targetPos.y += targetPosOffset;

                    //直近の口IndexをSeqStartの瞬間に決める
                    if (!_IsSetMouthIndex && !_IsSplashOmenEnd)
                    {
                        var isHit = false;
                        // Mouths 1000 units or more from the target are never chosen; if none
                        // qualifies, NearlyMouthIndex keeps its previous value.
                        var maxCastLength = 1000.0f;
                        // Keeps the nearest qualifying mouth: if mouth 0 is clear and visible at
                        // 30 units and mouth 1 at 12, maxCastLength falls from 1000 to 30 and then
                        // to 12, leaving NearlyMouthIndex at 1.
                        for (int i = 0; MyAction.MouthJoint.Count > i; i++)
                        {
                            // A false result means no terrain lies between the mouth and the
                            // target, so only mouths with a clear line are candidates.
                            isHit = SingletonBehavior<CollisionSystem>.Instance.castRay(MyAction.MouthJoint[i].Position, targetPos, CollisionSystem.Filter.TerrainCheckDefault, false);

                            if (isHit == false)
                            {
                                // A clear line is not enough; the mouth must also be inside the
                                // camera view.
                                bool inCameraView = SingletonBehavior<CameraManager>.Instance.isInCameraView(MyAction.MouthJoint[i].Position, 1.0f, 1.0f);

                                if (inCameraView)
                                {
                                    var castLength = MathEx.distance(targetPos, MyAction.MouthJoint[i].Position);
                                    // The comparison is strict, so of two mouths at the same
                                    // distance the lower index stays chosen.
                                    if (castLength < maxCastLength)
                                    {
                                        // Shrinking the limit means a later mouth is chosen only
                                        // if it beats the best distance found so far.
                                        maxCastLength = castLength;
                                        NearlyMouthIndex = i;
                                        _IsSetMouthIndex = true;
                                    }
                                }
                            }
                        }
                    }

                    //吐く
                    if (isSeqSplash(arg.LayerIndex))
                    {
                        if (!_IsSeqSplashEnd)
                        {
                            // The shot sound plays once per entry, on the first frame of the
                            // splash sequence.
                            MyWwiseContainerApp.trigger("EM8100_SPLASH_ATTACK_SHOT");

                            //Container:SeqStart
                            //エフェクトはここで追加していく
                            clearSplashOmenEffect();
                            clearSplashEffect();
                            // NearlyMouthIndex must index MouthJoint here; if no mouth was ever
                            // chosen, the value left from an earlier entry is used.
                            var firstMouthPos = MyAction.MouthJoint[NearlyMouthIndex].Position;
                            // The direction is the raw difference vector, so its length equals the
                            // mouth-to-target distance.
                            var firstTargetDir = targetPos - firstMouthPos;

                            if (_IsAll)
                            {
                                SplashEffectContainer.Clear();
                                // The nearest mouth is always the first stream, at effect index 0,
                                // before the loop adds the others.
                                SplashEffectContainer.Add(MyAction.splash(MyAction.MouthJoint[NearlyMouthIndex].Position, firstTargetDir, 0));

                                // Index 0 is already used by the nearest mouth, so the other
                                // mouths are numbered from 1 and capped at SplashMaxCount.
                                uint effectIndex = 1;
                                // Runs over the first WeaknessMaxCount mouths, skipping the
                                // nearest; with SplashMaxCount 4 and the nearest at index 2,
                                // streams 1 to 3 go to mouths 0, 1 and 3.
                                for (int i = 0; MyAction.WeaknessMaxCount > i; i++)
                                {
                                    if (i != NearlyMouthIndex)
                                    {
                                        if (effectIndex < MyAction.SplashMaxCount)
                                        {
                                            // Each extra stream is aimed up to 5 units either side
                                            // along x of the target, which spreads the all-round
                                            // spray.
                                            var randS = Util.getRandF(-5.0f, 5.0f);
                                            var otherMouthPos = MyAction.MouthJoint[i].Position;
                                            // Only x is offset; y and z stay those of the aim
                                            // point.
                                            var otherTargetPos = new vec3(targetPos.x + randS, targetPos.y, targetPos.z);
                                            var otherTargetDir = otherTargetPos - otherMouthPos;
                                            SplashEffectContainer.Add(MyAction.splash(MyAction.MouthJoint[i].Position, otherTargetDir, effectIndex));

                                            // Advances only when a stream is added, so the cap
                                            // counts streams, not mouths.
                                            effectIndex++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //Container:StartInit
                                SplashEffectContainer.Clear();
                                // Normal and Grab fire a single stream from the chosen mouth, at
                                // effect index 0.
                                SplashEffectContainer.Add(MyAction.splash(MyAction.MouthJoint[NearlyMouthIndex].Position, firstTargetDir, 0));
                            }

                            // The timer counts up to SplashTime, then clearSplashEffect runs in
                            // the check below.
                            _SplashEndTimer.set(MyThink.BattleDirective.splashCommon.SplashTime, false, TinyTimer.Mode.Up);
                            _IsSeqSplashEnd = true;
                        }
                    }
                    //予兆
                    else
                    {
                        if (!_IsSplashOmenEnd)
                        {
                            // This branch runs on every frame before the splash sequence, but the
                            // flag limits the sound and effects to the first of those frames.
                            MyWwiseContainerApp.trigger("EM8100_SPLASH_ATTACK_OMEN");

                            //Container:All
                            //予兆エフェクトは口の数だけ追加していく

                            if (_IsAll)
                            {
                                // All requests an omen for each index of MouthJoint;
                                // requestSplashOmenEffect adds one only for indices 0 to 6.
                                SplashOmenEffectContainer.Clear();
                                for (int i = 0; i < MyAction.MouthJoint.Count; i++)
                                {
                                    requestSplashOmenEffect(i);
                                }
                            }
                            else
                            {
                                SplashOmenEffectContainer.Clear();
                                // Otherwise the omen shows only at NearlyMouthIndex, the mouth
                                // found by the search earlier in this frame or fixed on Enter, if
                                // either happened.
                                requestSplashOmenEffect(NearlyMouthIndex);
                            }

                            _IsSplashOmenEnd = true;
                        }
                    }
                }

                //吐く後一定時間で敵エフェクトを消す。
                if (_SplashEndTimer.checkUpdate())
                {
                    clearSplashEffect();
                }

                //モーション後の待機は不要なのでActionEnd
                if (isSeqEnd(arg.LayerIndex))
                    isActionEnd = true;

                //遷移を1つに絞る（FP的に）
                if (MySmoothAnimator.isNearlyEndExecuting)
                    isActionEnd = true;
            };
        }

        //---------------------------------------------------//
        public override void end()
        {
            // After base.end, every omen and spray effect is finished, whether or not the spray
            // timer has fired.
            base.end();

            clearSplashOmenEffect();
            clearSplashEffect();

            // AddAction is set only for Normal or All while the status is Right or Left, so it can
            // be null, or left over from an earlier request.
            if (AddAction != null)
                AddAction.terminate();
        }

        //---------------------------------------------------//
        private void requestSplashOmenEffect(int mouthIndex)
        {
            // Each mouth index maps to its own omen effect, or to the Break variant once that weak
            // point has ended. Indices above 6 add nothing.
            if (MyObjectEffectManager != null)
            {
                // No effect is added when MyObjectEffectManager is null, so the list can hold
                // fewer entries than mouths requested.
                switch (mouthIndex)
                {
                    case 0:
                        // getWeakEnd is asked with the mouth's own index, so mouth i pairs with
                        // weak entry i; a true result selects the Break omen.
                        if(!MyWeakController.getWeakEnd(0))
                            SplashOmenEffectContainer.Add(MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.SplashOmen1)));
                        else
                            SplashOmenEffectContainer.Add(MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.SplashOmenBreak1)));
                        break;
                    case 1:
                        if (!MyWeakController.getWeakEnd(1))
                            SplashOmenEffectContainer.Add(MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.SplashOmen2)));
                        else
                            SplashOmenEffectContainer.Add(MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.SplashOmenBreak2)));
                        break;
                    case 2:
                        if (!MyWeakController.getWeakEnd(2))
                            SplashOmenEffectContainer.Add(MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.SplashOmen3)));
                        else
                            SplashOmenEffectContainer.Add(MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.SplashOmenBreak3)));
                        break;
                    case 3:
                        if (!MyWeakController.getWeakEnd(3))
                            SplashOmenEffectContainer.Add(MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.SplashOmen4)));
                        else
                            SplashOmenEffectContainer.Add(MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.SplashOmenBreak4)));
                        break;
                    case 4:
                        if (!MyWeakController.getWeakEnd(4))
                            SplashOmenEffectContainer.Add(MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.SplashOmen5)));
                        else
                            SplashOmenEffectContainer.Add(MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.SplashOmenBreak5)));
                        break;
                    case 5:
                        if (!MyWeakController.getWeakEnd(5))
                            SplashOmenEffectContainer.Add(MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.SplashOmen6)));
                        else
                            SplashOmenEffectContainer.Add(MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.SplashOmenBreak6)));
                        break;
                    case 6:
                        if (!MyWeakController.getWeakEnd(6))
                            SplashOmenEffectContainer.Add(MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.SplashOmen7)));
                        else
                            SplashOmenEffectContainer.Add(MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.SplashOmenBreak7)));
                        break;
                }
            }
        }

        //---------------------------------------------------//
        private void clearSplashOmenEffect()
        {
            // finishAll is called on every effect but the lists are not cleared, so clearing twice
            // runs finishAll again on the same containers.
            for (int i = 0; i < SplashOmenEffectContainer.Count; i++)
            {
                SplashOmenEffectContainer[i].finishAll();
            }
        }

        //---------------------------------------------------//
        private void clearSplashEffect()
        {
            // Same pass as clearSplashOmenEffect, over the spray streams; the entries stay in the
            // list until the next Clear.
            for (int i = 0; i < SplashEffectContainer.Count; i++)
            {
                SplashEffectContainer[i].finishAll();
            }
        }
    }
}
