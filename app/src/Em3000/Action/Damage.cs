/*
 * Plays Em3000's hit reactions. request turns a Damage.Type code into an action tag and rotate
 * speed. registerProcess binds every reaction motion tag to one Enter and one Run handler, and end
 * restores what those handlers changed. Enter clears the per-tag once-flags and the motion FSM
 * bools and restarts _DownTimer on every tag entry; Run then branches on the current tag. Short
 * hits end by themselves, while the leg-run, down and knee-down chains run with IsAutoActionEnd
 * off and set isActionEnd only from their final tag.
 */
using System;
using via;
using app.AI;
using app.Collision;
using app.Command;

namespace app.Em3000.Action
{
    /// <summary>
    /// Members such as MyMotionManager, MyThink, MyAction and MyMovementController come from Base.
    /// The three bools below are cleared on each tag entry, so each guards one step per tag visit,
    /// not per whole damage action.
    /// </summary>
    public class Damage : Base
    {
        /// <summary>ダメージ用メッセージを発信したら</summary>
        private bool _IsSeqMessageEnd;
        /// <summary>ダウンに移行するコリジョン設定をセットしたら</summary>
        private bool _IsSetDownCollisionEnd;
        /// <summary>ダウンに移行するシーケンスフラグをセットしたら</summary>
        private bool _IsSeqDamageDownEnd;
        /// <summary>ダウン状態遷移用タイマー</summary>
        private TinyTimer _DownTimer = new TinyTimer();




        /// <summary>
        /// The reactions a resist tier forces: a large one goes down, a middle one takes the body
        /// hit from the front.
        /// </summary>
        public class Common
        {
            public enum Type
            {
                /// <summary>
                /// Equals Down (23), so a large-tier value can be used directly as a Damage.Type
                /// code for request.
                /// </summary>
                Large = Damage.Type.Down,
                /// <summary>
                /// Equals MidBodyF (7), the front waist hit.
                /// </summary>
                Middle = Damage.Type.MidBodyF,
            }
        }

        /// <summary>被弾の種類</summary>
        public enum Type
        {
            /// <summary>被弾なし</summary>
            NoDamage = 0,

            /// <summary>小被弾上半身前</summary>
            MidHeadF = 1,

            /// <summary>小被弾上半身右前</summary>
            MidHeadFR = 2,

            /// <summary>小被弾上半身左前</summary>
            MidHeadFL = 3,

            /// <summary>小被弾上半身後</summary>
            MidHeadB = 4,

            /// <summary>小被弾上半身右</summary>
            MidHeadR = 5,

            /// <summary>小被弾上半身左</summary>
            MidHeadL = 6,

            /// <summary>小被弾腰前</summary>
            MidBodyF = 7,

            /// <summary>小被弾腰後</summary>
            MidBodyB = 8,

            /// <summary>小被弾腰右</summary>
            MidBodyR = 9,

            /// <summary>小被弾腰左</summary>
            MidBodyL = 10,

            /// <summary>小被弾足右</summary>
            MidLegR = 11,

            /// <summary>小被弾足左</summary>
            MidLegL = 12,




            /// <summary>小被弾上半身前走り</summary>
            MidHeadFRun = 13,

            /// <summary>小被弾上半身後走り</summary>
            MidHeadBRun = 14,

            /// <summary>小被弾上半身右走り</summary>
            MidHeadRRun = 15,

            /// <summary>小被弾上半身左走り</summary>
            MidHeadLRun = 16,

            /// <summary>小被弾腰前走り</summary>
            MidBodyFRun = 17,

            /// <summary>小被弾腰後走り</summary>
            MidBodyBRun = 18,

            /// <summary>小被弾腰右走り</summary>
            MidBodyRRun = 19,

            /// <summary>小被弾腰左走り</summary>
            MidBodyLRun = 20,

            /// <summary>小被弾足右走り</summary>
            MidLegRRun = 21,

            /// <summary>小被弾足左走り</summary>
            MidLegLRun = 22,




            /// <summary>ダウン</summary>
            Down = 23,

            /// <summary>膝まづきダメージ開始前</summary>
            CommonKneeDownFromF = 24,

            /// <summary>膝まづきダメージ開始後</summary>
            CommonKneeDownFromB = 25,

            /// <summary>膝まづきダメージ開始左</summary>
            CommonKneeDownFromL = 26,

            /// <summary>膝まづきダメージ開始右</summary>
            CommonKneeDownFromR = 27,
        }

        /// <summary>Tag値</summary>
        public class Tag
        {
            /// <summary>小被弾足の走りループ</summary>
            public static readonly uint MidLegRun = MotionDelegate.makeHash("MidLegRun");

            /// <summary>小被弾足の走りから移行する終了モーション</summary>
            public static readonly uint MidLegRunEnd = MotionDelegate.makeHash("MidLegRunEnd");




            /// <summary>ダウン開始</summary>
            public static readonly uint DeadRollerStart = MotionDelegate.makeHash("DeadRollerStart");

            /// <summary>ダウンループ</summary>
            public static readonly uint DeadRollerLoop = MotionDelegate.makeHash("DeadRollerLoop");

            /// <summary>足が折れたダウンループ</summary>
            public static readonly uint DeadRollerHipLoop = MotionDelegate.makeHash("DeadRollerHipLoop");

            /// <summary>ダウン終了</summary>
            public static readonly uint DeadRollerEnd = MotionDelegate.makeHash("DeadRollerEnd");




            /// <summary>膝まづきダメージ開始</summary>
            public static readonly uint CommonKneeDownStart = MotionDelegate.makeHash("CommonKneeDownStart");

            /// <summary>膝まづきダメージループ</summary>
            public static readonly uint CommonKneeDownLoop = MotionDelegate.makeHash("CommonKneeDownLoop");

            /// <summary>膝まづきダメージ終了</summary>
            public static readonly uint CommonKneeDownEnd = MotionDelegate.makeHash("CommonKneeDownEnd");
        }








        #region Preference
        public override int ID
        {
            get
            {
                // Damage's own action number; isPermitToNext also accepts it, so a further hit can
                // replace the reaction in progress.
                return (int)ActionNo.Damage;
            }
        }

        public override uint commandID
        {
            get
            {
                return Em3000CommandID.Damage;
            }
        }
        #endregion




        #region CommandAction
        /// <summary>　外から移行の許可を聞かれたら</summary>
        public override bool isPermitToNext(ActionCode next)
        {
            // 22 is the ID Dead returns, so death may always cut into a hit reaction.
            if (next.No == 22)
            {
                return true;
            }

            // Each numbered action accepted here, and Damage itself, passes regardless of which
            // reaction is playing; any other number falls to the base rule at the end.
            if (next.No == 24)
            {
                return true;
            }

            if (next.No == 32)
            {
                return true;
            }

            if (next.No == (int)ActionNo.Damage)
            {
                return true;
            }

            if (next.No == 20)
            {
                return true;
            }

            if (next.No == 36)
            {
                return true;
            }

            return base.isPermitToNext(next);
        }
        #endregion




        public override bool request(ActionCode actionCode)
        {
            // Default is automatic ending. Only the leg-run, Down and knee-down branches switch it
            // off, because those finish by setting isActionEnd from Run. end() puts it back to
            // true.
            IsAutoActionEnd = true;




            // 通常の被弾
            if(actionCode.Type == (int)Type.MidHeadF)
            {
                // Every branch sets the same three fields (the reaction's tag hash, this action's
                // command ID and a rotate speed of 200) and returns requestAction's result.
                RequestParam.TagHash = Em3000ActionTag.MidHeadF;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidHeadFR)
            {
                RequestParam.TagHash = Em3000ActionTag.MidHeadFR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidHeadFL)
            {
                RequestParam.TagHash = Em3000ActionTag.MidHeadFL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidHeadB)
            {
                RequestParam.TagHash = Em3000ActionTag.MidHeadB;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidHeadR)
            {
                RequestParam.TagHash = Em3000ActionTag.MidHeadR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidHeadL)
            {
                RequestParam.TagHash = Em3000ActionTag.MidHeadL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidBodyF)
            {
                RequestParam.TagHash = Em3000ActionTag.MidBodyF;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidBodyB)
            {
                RequestParam.TagHash = Em3000ActionTag.MidBodyB;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidBodyR)
            {
                RequestParam.TagHash = Em3000ActionTag.MidBodyR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidBodyL)
            {
                RequestParam.TagHash = Em3000ActionTag.MidBodyL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidLegR)
            {
                RequestParam.TagHash = Em3000ActionTag.MidLegR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidLegL)
            {
                RequestParam.TagHash = Em3000ActionTag.MidLegL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }




            // 走り中の被弾
            if (actionCode.Type == (int)Type.MidHeadFRun)
            {
                // Running-hit variants follow the same pattern, with one tag per hit zone and
                // direction.
                RequestParam.TagHash = Em3000ActionTag.MidHeadFRun;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidHeadBRun)
            {
                RequestParam.TagHash = Em3000ActionTag.MidHeadBRun;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidHeadRRun)
            {
                RequestParam.TagHash = Em3000ActionTag.MidHeadRRun;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidHeadLRun)
            {
                RequestParam.TagHash = Em3000ActionTag.MidHeadLRun;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }




            if (actionCode.Type == (int)Type.MidBodyFRun)
            {
                RequestParam.TagHash = Em3000ActionTag.MidBodyFRun;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidBodyBRun)
            {
                RequestParam.TagHash = Em3000ActionTag.MidBodyBRun;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidBodyRRun)
            {
                RequestParam.TagHash = Em3000ActionTag.MidBodyRRun;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidBodyLRun)
            {
                RequestParam.TagHash = Em3000ActionTag.MidBodyLRun;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }




            if (actionCode.Type == (int)Type.MidLegRRun)
            {
                // The leg-run hits must not end on their own; with auto end off, the action only
                // finishes where Run sets isActionEnd.
                IsAutoActionEnd = false;

                RequestParam.TagHash = Em3000ActionTag.MidLegRRun;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.MidLegLRun)
            {
                IsAutoActionEnd = false;

                RequestParam.TagHash = Em3000ActionTag.MidLegLRun;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }




            if (actionCode.Type == (int)Type.Down)
            {
                // Auto end off: a down lasts until the DeadRollerEnd branch in Run sets
                // isActionEnd after the stand-up.
                IsAutoActionEnd = false;
                RequestParam.TagHash = Em3000ActionTag.DeadRoller;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }




            if (actionCode.Type == (int)Type.CommonKneeDownFromF)
            {
                // Knee-down from each side also runs with auto end off and finishes from the
                // CommonKneeDownEnd branch in Run.
                IsAutoActionEnd = false;

                RequestParam.TagHash = Em3000ActionTag.CommonKneeDownFromF;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.CommonKneeDownFromB)
            {
                IsAutoActionEnd = false;

                RequestParam.TagHash = Em3000ActionTag.CommonKneeDownFromB;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.CommonKneeDownFromL)
            {
                IsAutoActionEnd = false;

                RequestParam.TagHash = Em3000ActionTag.CommonKneeDownFromL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            if (actionCode.Type == (int)Type.CommonKneeDownFromR)
            {
                IsAutoActionEnd = false;

                RequestParam.TagHash = Em3000ActionTag.CommonKneeDownFromR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }




            // NoDamage (0) and any code outside the enum fall through to here. No action is
            // requested, though IsAutoActionEnd has already been set to true.
            return false;
        }



        /// <summary>タグを登録する。ハッシュ値のセットと関数登録を行う</summary>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // 通常の被弾
            param.Hashes.Add(Em3000ActionTag.MidHeadF);
            // Every hash in this list shares the Enter and Run handlers below, which tell the tags
            // apart through arg.TagHash; a tag not listed here never reaches them.
            param.Hashes.Add(Em3000ActionTag.MidHeadFR);
            param.Hashes.Add(Em3000ActionTag.MidHeadFL);
            param.Hashes.Add(Em3000ActionTag.MidHeadB);
            param.Hashes.Add(Em3000ActionTag.MidHeadR);
            param.Hashes.Add(Em3000ActionTag.MidHeadL);
            param.Hashes.Add(Em3000ActionTag.MidBodyF);
            param.Hashes.Add(Em3000ActionTag.MidBodyB);
            param.Hashes.Add(Em3000ActionTag.MidBodyR);
            param.Hashes.Add(Em3000ActionTag.MidBodyL);
            param.Hashes.Add(Em3000ActionTag.MidLegR);
            param.Hashes.Add(Em3000ActionTag.MidLegL);

            // 走り中の被弾
            param.Hashes.Add(Em3000ActionTag.MidHeadFRun);
            param.Hashes.Add(Em3000ActionTag.MidHeadBRun);
            param.Hashes.Add(Em3000ActionTag.MidHeadRRun);
            param.Hashes.Add(Em3000ActionTag.MidHeadLRun);

            param.Hashes.Add(Em3000ActionTag.MidBodyFRun);
            param.Hashes.Add(Em3000ActionTag.MidBodyBRun);
            param.Hashes.Add(Em3000ActionTag.MidBodyRRun);
            param.Hashes.Add(Em3000ActionTag.MidBodyLRun);

            // The leg-run, down and knee-down phases use this class's own Tag hashes rather than
            // Em3000ActionTag, and Run matches against those same fields.
            param.Hashes.Add(Tag.MidLegRun);
            param.Hashes.Add(Tag.MidLegRunEnd);


            // ダウン
            param.Hashes.Add(Tag.DeadRollerStart);
            param.Hashes.Add(Tag.DeadRollerLoop);
            param.Hashes.Add(Tag.DeadRollerHipLoop);
            param.Hashes.Add(Tag.DeadRollerEnd);

            // 膝まづきDamage
            param.Hashes.Add(Tag.CommonKneeDownStart);
            param.Hashes.Add(Tag.CommonKneeDownLoop);
            param.Hashes.Add(Tag.CommonKneeDownEnd);



            // 入ってきたときに呼ばれます
            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {
                // Cleared on entry to any registered tag, so each once-only step in Run can happen
                // again on each tag visit. For example, entering DeadRollerLoop again re-arms the
                // collision and facial change.
                _IsSeqMessageEnd = false;
                _IsSetDownCollisionEnd = false;
                _IsSeqDamageDownEnd = false;


                // All motion FSM bools that Run may raise are lowered here, so a flag set in an
                // earlier tag or hit cannot trigger a transition in the new one.
                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bForward, false, 0, false);
                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bBack, false, 0, false);
                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bBackR, false, 0, false);
                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bBackL, false, 0, false);
                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bLeft, false, 0, false);
                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bRight, false, 0, false);
                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bDamage, false, 0, false);
                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEnd, false, 0, false);
                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEndF, false, 0, false);
                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEndR, false, 0, false);
                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEndL, false, 0, false);
                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bLoopEnd, false, 0, false);




                // ダウン状態の移行猶予時間を設定する
                switch (MyThink.BattleMode)
                {
                    default:
                        // _DownTimer restarts, counting up, on every tag entry, so the down and
                        // knee-down loops measure their wait from when the loop tag was entered,
                        // not from the hit. Em8000 modes take the length from
                        // Em8000BattleDirective; every other mode takes it from chapter3Battle2.
                        _DownTimer.set(MyThink.BattleDirective.chapter3Battle2.DownTime, false, TinyTimer.Mode.Up);
                        break;
                    case Em3000Think.Mode.Em8000Hand:
                    case Em3000Think.Mode.Em8000Axe:
                    case Em3000Think.Mode.Em8000Scissors:
                        _DownTimer.set(MyThink.Em8000BattleDirective.Common.DownTime, false, TinyTimer.Mode.Up);
                        break;
                }




                // ダウンダメージ開始位置に来たら
                if (arg.TagHash == Tag.DeadRollerStart)
                {
                    // This runs only on the down's first tag. If the mansion AI has a controller
                    // for Em3000, its next dynamic data is reserved as Down; with no controller,
                    // this step is skipped.
                    MansionAI ma = SingletonBehavior<MansionAI>.Instance;
                    IMansionAISetController c = ma.getController( EnemyID.Em3000 );
                    if (c != null)
                    {
                        c.reserveNextDynamicData(Goal.MansionAINextDynamicDataName.Down);
                    }


                    // 下方向を見てメッセージを飛ばすので、サブ位置調整で多めに下を見る
                    MyMovementController.SubAdjustOffset.z = _DownSubAdjustOffset;


                    // ダウンフラグを立てる
                    MyAction.IsDamageDown = true;
                }
            };


            // 毎フレーム呼ばれます
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                // Fetched every frame because the leg-run and knee-down branches compare its
                // position with the owner's facing.
                via.GameObject player = SingletonBehavior<ObjectManager>.Instance.getPlayer();


                // ダメージ用メッセージを一度だけ発信する
                if (_IsSeqMessageEnd == false && isSeqMessage(arg.LayerIndex) == true)
                {
                    // Sent once per tag visit, on the first frame the sequence on this layer marks
                    // the message point. The flag is set even when setDamageMessage returns false,
                    // so a refused message is not retried.
                    if (MyAction.setDamageMessage() == true)
                    {
                        // A successful message clears IsMessageDelayTimerSetEnd, so MyAction sees
                        // its message delay timer as not yet set.
                        MyAction.IsMessageDelayTimerSetEnd = false;
                    }

                    _IsSeqMessageEnd = true;
                }




                // 足を狙われる被弾
                if (arg.TagHash == Tag.MidLegRun)
                {
                    // Once the leg-run motion has ended, the player's side picks the exit flag.
                    // The order is front within 90°, then back within 90° split by a 180° left
                    // test, then left, then right. If no test matches, no flag is raised, and the
                    // tests run again on later frames while the motion stays ended.
                    if (MyMotionManager.isMotionEnd(arg.LayerIndex) == true)
                    {
                        if (MathEx.isFrontDeg(Owner.Transform, player.Transform.Position, 90.0f) == true)
                        {
                            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bForward, true, 0, false);
                        }
                        else if (MathEx.isBackDeg(Owner.Transform, player.Transform.Position, 90.0f) == true)
                        {
                            if (MathEx.isLeftDeg(Owner.Transform, player.Transform.Position, 180.0f) == true)
                            {
                                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bBackL, true, 0, false);
                            }
                            else
                            {
                                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bBackR, true, 0, false);
                            }
                        }
                        else if(MathEx.isLeftDeg(Owner.Transform, player.Transform.Position, 90.0f) == true)
                        {
                            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bLeft, true, 0, false);
                        }
                        else if (MathEx.isRightDeg(Owner.Transform, player.Transform.Position, 90.0f) == true)
                        {
                            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bRight, true, 0, false);
                        }
                    }


                    // The body stays vertical to the ground throughout this tag. The early return
                    // skips every later branch, including the generic end check.
                    MyMovementController.IsVerticalToGround = true;
                    return;
                }




                // ダウン開始
                if (arg.TagHash == Tag.DeadRollerStart)
                {
                    // シーケンスに座標計算タイプを代入する
                    if (_IsSeqDamageDownEnd == false && isSeqDamageDown(arg.LayerIndex) == true)
                    {
                        // Stands the body vertical to the ground once, at the point the sequence
                        // marks on this layer.
                        MyMovementController.IsVerticalToGround = true;
                        _IsSeqDamageDownEnd = true;
                        return;
                    }
                }




                // ダウン状態
                else if (arg.TagHash == Tag.DeadRollerLoop)
                {
                    // 一回のみ
                    if (_IsSetDownCollisionEnd == false)
                    {
                        // Press collision is turned off and the dead face shown once per loop
                        // visit. Both are undone when the timer runs out below, and again in
                        // end(), so an interrupted down still restores them.
                        MyHitController.disableLayer(CollisionSystem.Layer.Press);

                        MyThink.setDefaultFacial(Em3000Think.FacialBasicID.Dead);




                        _IsSetDownCollisionEnd = true;
                    }
     
                    // While an interaction runs, none of the timer steps below happen, so the down
                    // cannot end during it.
                    if (InteractManager.IsNowInteract == false)
                    {
                        // With the player within DownTimeForwardDistance on the XZ plane, the
                        // timer is pushed ahead by DownTimeForwardSec times the frame time. For
                        // example, a factor of 2 at 0.016 s per frame adds 0.032 s each frame.
                        // These limits come from chapter3Battle2 in every battle mode.
                        float dist = MathEx.distanceXZ(Owner, player);
                        if (dist <= MyThink.BattleDirective.chapter3Battle2.DownTimeForwardDistance)
                        {
                            _DownTimer.forward(MyThink.BattleDirective.chapter3Battle2.DownTimeForwardSec * via.Application.ElapsedSecond);
                        }

                        // ダウン中にダメージを受けたら再設定
                        if (MyDamage.hasDamage == true)
                        {
                            // A hit during the down caps the time left. With timeSec 10 and
                            // timerSec 3 the remainder is 7, and with DownTimeDamageRemainSec 2
                            // the timer restarts at 2 s. If 2 s or less remain, nothing changes,
                            // so damage only ever shortens the down.
                            float remainSec = _DownTimer.timeSec - _DownTimer.timerSec;
                            if (remainSec > MyThink.BattleDirective.chapter3Battle2.DownTimeDamageRemainSec)
                            {
                                _DownTimer.clear();
                                _DownTimer.set(MyThink.BattleDirective.chapter3Battle2.DownTimeDamageRemainSec, false, TinyTimer.Mode.Up);
                            }
                        }

                        // 一定時間経過したら起き上がる
                        if (_DownTimer.checkUpdate(false) == true)
                        {
                            // Stand-up restores collision and the normal face, re-arms
                            // _IsSeqDamageDownEnd, and raises bLoopEnd so the motion FSM leaves
                            // the loop. The action itself ends later, in the DeadRollerEnd branch.
                            MyHitController.enableLayer(CollisionSystem.Layer.Press);

                            MyThink.setDefaultFacial(Em3000Think.FacialBasicID.Normal);




                            _IsSeqDamageDownEnd = false;
                            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bLoopEnd, true, 0, false);
                            return;
                        }
                    }
                }




                // 足が折れてダウン状態
                else if (arg.TagHash == Tag.DeadRollerHipLoop)
                {
                    // シーケンスに座標計算タイプを代入する
                    if (_IsSeqDamageDownEnd == false && isSeqDamageDown(arg.LayerIndex) == true)
                    {
                        // The leg-broken loop turns vertical-to-ground off, once per visit, the
                        // opposite of the start tag. This branch carries no timer or stand-up
                        // step.
                        MyMovementController.IsVerticalToGround = false;
                        _IsSeqDamageDownEnd = true;
                        return;
                    }
                }




                // 足を狙われる被弾終了
                else if (arg.TagHash == Tag.MidLegRunEnd)
                {
                    // Vertical mode is off every frame of this tag. Once the sequence end mark or
                    // the motion end arrives, only the small and middle resist are reset before
                    // the action ends.
                    MyMovementController.IsVerticalToGround = false;


                    // モーションが終了したとき
                    if (isSeqEnd(arg.LayerIndex) == true || MyMotionManager.isMotionEnd(arg.LayerIndex) == true)
                    {
                        // 蓄積解除
                        MyAction.resetSmallResist();
                        MyAction.resetMiddleResist();

                        isActionEnd = true;
                        return;
                    }
                }




                // ダウンからの立ち上がり
                else if (arg.TagHash == Tag.DeadRollerEnd)
                {
                    // Standing up from a down resets all three resist tiers, unlike the leg-run
                    // end, which keeps the large one. It also undoes the down's look offset and
                    // IsDamageDown before ending.
                    MyMovementController.IsVerticalToGround = false;


                    // モーションが終了したとき
                    if (isSeqEnd(arg.LayerIndex) == true || MyMotionManager.isMotionEnd(arg.LayerIndex) == true)
                    {
                        // 蓄積解除
                        MyAction.resetSmallResist();
                        MyAction.resetMiddleResist();
                        MyAction.resetLargeResist();


                        // 方向調整を戻す
                        MyMovementController.SubAdjustOffset.z = _DefaultSubAdjustOffset;


                        // ダウンフラグを初期化
                        MyAction.IsDamageDown = false;


                        isActionEnd = true;
                        return;
                    }
                }




                // 膝まづきの開始はモーションに任せておく
                else if (arg.TagHash == Tag.CommonKneeDownStart)
                {
                    // Returning here keeps the start tag out of the generic else branch, whose
                    // isSeqEnd and isNearlyEndExecuting checks would otherwise end the action
                    // mid-chain.
                    return;
                }
                // 膝まづき中
                else if (arg.TagHash == Tag.CommonKneeDownLoop)
                {
                    // After _DownTimer, restarted on entry to this loop tag, runs out, the
                    // player's side picks the exit flag in the same front, back, left, right order
                    // as the leg-run. The back case raises bBackL or bBackR rather than an End
                    // flag.
                    if (_DownTimer.checkUpdate(false) == true)
                    {
                        if (MathEx.isFrontDeg(Owner.Transform, player.Transform.Position, 90.0f) == true)
                        {
                            // シーケンスに終了フラグをセットする
                            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEndF, true, 0, false);
                            return;
                        }
                        else if (MathEx.isBackDeg(Owner.Transform, player.Transform.Position, 90.0f) == true)
                        {
                            // プレイヤーが体の左にいたら
                            if (MathEx.isLeftDeg(Owner.Transform, player.Transform.Position, 180) == true)
                            {
                                // シーケンスに終了フラグをセットする
                                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bBackL, true, 0, false);
                                return;
                            }
                            else
                            {
                                // シーケンスに終了フラグをセットする
                                MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bBackR, true, 0, false);
                                return;
                            }
                        }
                        else if (MathEx.isLeftDeg(Owner.Transform, player.Transform.Position, 90.0f) == true)
                        {
                            // シーケンスに終了フラグをセットする
                            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEndL, true, 0, false);
                            return;
                        }
                        else if (MathEx.isRightDeg(Owner.Transform, player.Transform.Position, 90.0f) == true)
                        {
                            // シーケンスに終了フラグをセットする
                            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEndR, true, 0, false);
                            return;
                        }
                    }
                }
                else if (arg.TagHash == Tag.CommonKneeDownEnd)
                {
                    // Only the motion's own end finishes the knee-down; the sequence end mark is
                    // not checked here.
                    if (MyMotionManager.isMotionEnd(arg.LayerIndex) == true)
                    {
                        isActionEnd = true;
                        return;
                    }
                }




                // その他の被弾
                else
                {
                    // モーションが終了したとき
                    if (isSeqEnd(arg.LayerIndex) == true)
                    {
                        // This covers the plain and running hits from request. They end at the
                        // sequence end mark, or earlier once the smooth animator reports it is
                        // nearly done.
                        isActionEnd = true;
                        return;
                    }

                    if (MySmoothAnimator.isNearlyEndExecuting == true)
                    {
                        isActionEnd = true;
                    }
                }
            };
        }





        public override void end()
        {
            // Runs however the action stopped, including mid-down, and undoes every change the
            // handlers made. Auto end returns to its default, damage is marked finished and the
            // down flag cleared. Press collision comes back on, the face returns to normal,
            // vertical mode goes off and the look offset returns to default.
            base.end();


            IsAutoActionEnd = true;
            MyAction.IsDamageEnd = true;
            MyAction.IsDamageDown = false;
            MyHitController.enableLayer(CollisionSystem.Layer.Press);

            MyThink.setDefaultFacial(Em3000Think.FacialBasicID.Normal);


            MyMovementController.IsVerticalToGround = false;
            MyMovementController.SubAdjustOffset.z = _DefaultSubAdjustOffset;
        }
    }
}
