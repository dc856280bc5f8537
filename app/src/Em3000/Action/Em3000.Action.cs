/*
 * Defines the enemy's action classes: appearance, walking, turning, turn attacks, step-in attacks,
 * zigzag movement, branch search and wander turns. Each class's request maps an ActionCode's Type
 * to a motion tag hash, fills RequestParam and calls requestAction. Its registerProcess lists the
 * tags it handles and installs Enter, Run and Exit lambdas, which run while a motion with one of
 * those tags plays and finish the action by setting isActionEnd. The classes share state through
 * MyAction flags such as IsWalkEnd and MoveSpeed, and read tuning values from MyThink according to
 * the battle mode. Walk, StepIn and Zigzag derive from Move, which supplies the stick-driven
 * request helper and the rotate-speed tiers.
 */
using System;
using via;
using via.behaviortree;
using via.motion;


using app;
using app.Command;
using app.Collision;
using app.Em3000.Goal;

namespace app.Em3000.Action
{
    /// <summary>
    /// 敵初登場（仮）
    /// </summary>
    public class Appear : Base
    {
        /// <summary>
        /// メッセージが終了しているか
        /// </summary>
        bool _IsMessageEnd;

        /// <summary>
        /// 初登場種類
        /// </summary>
        public enum Type
        {
            Front,
            Right,
            Left,
        }

        /// <summary>
        /// Each class here returns its own fixed ID, running from 3 to 10, paired with a commandID;
        /// keep the ID distinct when adding another action.
        /// </summary>
        public override int ID { get { return 3; } }
        public override uint commandID { get { return Em3000CommandID.Appear; } }

        /// <summary>
        /// 次へ進めるか
        /// </summary>
        /// <param name="next"></param>
        /// <returns></returns>
        public override bool isPermitToNext(ActionCode next)
        {
            // From the appearance, only sudden walk, sudden attack and turn-back attack are
            // accepted directly; any other next action is decided by the base class rule.
            if (next.No == (int)ActionNo.Em3000_SuddenWalk) return true;
            if (next.No == (int)ActionNo.Em3000_SuddenAttack) return true;
            if (next.No == (int)ActionNo.Em3000_TurnBackAttack) return true;

            return base.isPermitToNext(next);
        }

        /// <summary>
        /// アクションの要求
        /// </summary>
        /// <param name="actionCode"></param>
        /// <returns></returns>
        public override bool request(ActionCode actionCode)
        {
            // Type picks which of the three appearance tags is requested; for example, Type 1
            // (Right) sets AppearR. A Type outside Front, Right and Left requests nothing and
            // returns false.
            if (actionCode.Type == (int)Type.Front)
            {
                RequestParam.TagHash = Em3000ActionTag.AppearF;
                return requestAction();

            }
            else if (actionCode.Type == (int)Type.Right)
            {
                RequestParam.TagHash = Em3000ActionTag.AppearR;
                return requestAction();

            }
            else if (actionCode.Type == (int)Type.Left)
            {
                RequestParam.TagHash = Em3000ActionTag.AppearL;
                return requestAction();
            }

            return false;
        }

        /// <summary>
        /// 開始
        /// </summary>
        /// <param name="actionCode"></param>
        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);

            // Sets the Layer0_Root interpolation preset with zero for both values. It runs after
            // base.start, so these values are the ones in place when start returns.
            MotionMgr.InterpolationJointGroup.setInterpolation
            (InterpolationJointGroup.Preset.Layer0_Root, 0f, 0f);
        }

        /// <summary>
        /// アクション毎に呼び出される処理の登録
        /// </summary>
        /// <param name="param"></param>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // The Enter and Run handlers below fire for all three appearance tags. request sets
            // exactly one of them, so the two lists must stay in step.
            param.Hashes.Add(Em3000ActionTag.AppearF);
            param.Hashes.Add(Em3000ActionTag.AppearR);
            param.Hashes.Add(Em3000ActionTag.AppearL);


            // 開始イベント
            param.Enter = (arg) =>
            {
                // Both flags are reset on every entry, so a result left over from an earlier
                // appearance, or IsWalkEnd set true by Walk, does not carry into this one.
                _IsMessageEnd = false;
                MyAction.IsWalkEnd = false;

                if (MyThink.Target != null)
                {
                    // The horizontal (XZ) distance to the target chooses the message. At or below
                    // MessageDistanceShort it is DiscoveryShort, and beyond it DiscoveryMiddle;
                    // for example, with a threshold of 5 a target 3 away gives DiscoveryShort.
                    // With no target the message is UnDiscovery.
                    float dis = MathEx.distanceXZ(Owner, MyThink.Target);

                    if (dis <= MyThink.BattleDirective.chapter3Battle2.MessageDistanceShort)
                    {
                        _IsMessageEnd = MyAction.setAppearMessage(AppearMessageStatus.DiscoveryShort);
                    }
                    else
                    {
                        _IsMessageEnd = MyAction.setAppearMessage(AppearMessageStatus.DiscoveryMiddle);
                    }
                }
                else
                {
                    _IsMessageEnd = MyAction.setAppearMessage(AppearMessageStatus.UnDiscovery);
                }

                // _IsMessageEnd holds the result of setAppearMessage; a false result leaves
                // IsMessageDelayTimerSetEnd at whatever value it already had.
                if (_IsMessageEnd)
                {
                    MyAction.IsMessageDelayTimerSetEnd = false; // 登場アクション終了後に一定時間待機してから敵が行動を開始する処理用に変数初期化
                }


                // 登場アクション全体遷移で終了する種類のモーションは、利用側で終了判定しない
                if (arg.TagHash == Em3000ActionTag.AppearF)
                {
                    // Only AppearF is flagged as ended on entry, so Run's distance test makes no
                    // difference for it. In this class, AppearR and AppearL are flagged ended only
                    // by that distance test in Run.
                    isActionEnd = true;
                }
            };


            // 実行イベント
            param.Run = (arg) =>
            {
                // プレイヤーを取得
                Transform oldTransform = ObjectManager.Instance.getPlayer().Transform;

                // プレイヤーとの距離計算
                float dis = MathEx.distanceXZ(oldTransform.Position, Owner.Transform.Position);

                // Run measures the player's XZ distance, not MyThink.Target's, against
                // DistanceZero on every frame. For example, with DistanceZero 1.5 and the player
                // 1.2 away, isActionEnd becomes true.
                if (dis <= MyThink.BattleDirective.chapter3Battle2.DistanceZero)
                {
                    isActionEnd = true;
                }
            };
        }

        /// <summary>
        /// 終了
        /// </summary>
        public override void end()
        {
            // end only defers to the base class; nothing set in Enter, such as _IsMessageEnd, is
            // undone here.
            base.end();
        }
    }


    /// <summary>
    /// 移動基底クラス
    /// </summary>
    public abstract class Move : Base
    {
        /// <summary>
        /// 歩きアクションの要求処理
        /// </summary>
        /// <param name="tagHash"></param>
        /// <returns></returns>
        protected bool requestWalkAction(uint tagHash)
        {
            // 入力デバイスから移動方向取得
            float moveDirectionLocal = Commander.getStickDirectionLocalForCharaDirection(commandID);
            // Two stick directions are read for the same commandID. The one relative to the
            // character's facing becomes the move angle, and the plain local one becomes the root
            // angle.
            float rootDirectionLocal = Commander.getStickDirectionLocal(commandID);
            // While a BodyDirection command is requested, its stick direction replaces the root
            // angle; the move angle still comes from commandID.
            if (Commander.isRequested(CommonID.BodyDirection))
            {
                rootDirectionLocal = Commander.getStickDirectionLocal(CommonID.BodyDirection);
            }

            // 歩きアクションに移行
            RequestParam.TagHash = tagHash;
            // The rotate speed comes from getRotateSpeed, which reads currentCode, so it reflects
            // whichever action code is current at the moment of the request.
            RequestParam.MoveAngle = moveDirectionLocal;
            RequestParam.RotateSpeed = getRotateSpeed();
            RequestParam.RootAngle = rootDirectionLocal;

            return requestAction();
        }

        /// <summary>
        /// 回転速度の取得
        /// </summary>
        /// <returns></returns>
        protected float getRotateSpeed()
        {
            // 200 is the result for every action other than Walk and Em8000_Walk, and also for
            // walk speeds outside the -100 to 100 range.
            float rotateSpeed = 200;

            ActionNo actionNo = (ActionNo)currentCode.No;
            // For the two walk actions, MoveSpeed in [-100, -50] gives 60, (-50, 50) gives 100 and
            // [50, 100] gives 200. For example, -70 gives 60, 20 gives 100, and 150 matches no
            // tier and keeps 200.
            if((actionNo == ActionNo.Walk) ||
               (actionNo == ActionNo.Em8000_Walk))
            {
                // 移動速度より回転速度が決まる
                if (-100 <= MyAction.MoveSpeed && MyAction.MoveSpeed <= -50)
                {
                    rotateSpeed = 60;

                } else if (-50 < MyAction.MoveSpeed && MyAction.MoveSpeed < 50)
                {
                    rotateSpeed = 100;

                } else if ( 50 <= MyAction.MoveSpeed && MyAction.MoveSpeed <= 100)
                {
                    rotateSpeed = 200;
                }
            }

            return rotateSpeed;
        }
    }


    /// <summary>
    /// 歩き
    /// </summary>
    public class Walk : Move
    {
        /// <summary>
        /// 歩き種類
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// The values must match the branches in request: Normal, Strafe and Fire select
            /// WalkNormal, WalkStrafe and WalkFire.
            /// </summary>
            Normal,
            Strafe,
            Fire,
        }

        public override int ID { get { return 4; } }
        /// <summary>
        /// commandID is CommonID.Walk. It is the command whose stick input requestWalkAction reads
        /// and which Run passes to updateMoveDirection.
        /// </summary>
        public override uint commandID { get { return CommonID.Walk; } }

        /// <summary>
        /// 次へ進めるか
        /// </summary>
        /// <param name="next"></param>
        /// <returns></returns>
        public override bool isPermitToNext(ActionCode next)
        {
            // Walk accepts any next action without consulting the base class rule.
            return true;
        }

        /// <summary>
        /// アクションの要求
        /// </summary>
        /// <param name="actionCode"></param>
        /// <returns></returns>
        public override bool request(ActionCode actionCode)
        {
            Em3000Think.Mode mode = MyThink.BattleMode;
            // In Chapter3Battle2, alignment to the ground is switched off before any tag is
            // chosen. This happens even when Type is invalid and request then returns false.
            if (mode == Em3000Think.Mode.Chapter3Battle2)
            {
                // 垂直方向には偏向させない（登場アクションで傾けたものを戻す）
                MyMovementController.IsVerticalToGround = false;
            }


            // Each walk type goes through requestWalkAction, so it takes its angles from the
            // stick; an unknown Type returns false.
            if (actionCode.Type == (int)Type.Normal)
            {
                return requestWalkAction(Em3000ActionTag.WalkNormal);

            }
            else if (actionCode.Type == (int)Type.Strafe)
            {
                return requestWalkAction(Em3000ActionTag.WalkStrafe);

            }
            else if (actionCode.Type == (int)Type.Fire)
            {
                return requestWalkAction(Em3000ActionTag.WalkFire);
            }

            return false;
        }
         
        /// <summary>
        /// アクション毎に呼び出される処理の登録
        /// </summary>
        /// <param name="param"></param>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // All three walk tags share the Enter, Run and Exit handlers below.
            param.Hashes.Add(Em3000ActionTag.WalkNormal);
            param.Hashes.Add(Em3000ActionTag.WalkStrafe);
            param.Hashes.Add(Em3000ActionTag.WalkFire);


            // 開始イベント
            param.Enter = (arg) =>
            {
                // Weapon pushback is switched on here, and Exit switches it off again, so the two
                // must stay paired.
                MyAction.isPushbackWeapon(true);

                // Entering a walk sets IsWalkEnd true. Appear, TurnAttack and Branch clear it on
                // entry, and StepIn and Zigzag clear it in request.
                MyAction.IsWalkEnd = true;


                // 怒り状態の時は
                // モーション速度を調整し、歩く速度を速める
                if (MyStatus.IsAnger)
                {
                    // When angry, the walk motion plays at MotionSpeedForWalk, otherwise at 1.0.
                    // Exit restores 1.0, so the adjusted speed does not carry over to the next
                    // motion.
                    MotionMgr.setMotionPlaySpeed(MyThink.BattleDirective.common.MotionSpeedForWalk);
                }
                else
                {
                    MotionMgr.setMotionPlaySpeed(1.0f);
                }
            };


            // 実行イベント
            param.Run = (arg) =>
            {
                // All five tuning values start at 0. For a battle mode not listed in the switch
                // they stay 0, so the clamp below forces MoveSpeed to 0 and the behind-player
                // boost also sets it to 0.
                float moveSpeedUpPerSec = 0;
                float moveSpeedDownPerSec = 0;
                float moveSpeedSlowMax = 0;
                float moveSpeedFastMax = 0;
                float moveSpeedFast = 0;

                // Chapter3Battle1 and Chapter3Battle2 read their own sections of BattleDirective,
                // while Chapter3Battle1Final, Em8000Hand and Em8000Axe share BattleDirectiveAxe.
                switch (MyThink.BattleMode)
                {
                    case Em3000Think.Mode.Chapter3Battle1:
                        moveSpeedUpPerSec = MyThink.BattleDirective.chapter3Battle1.MoveSpeedUpPerSec;
                        moveSpeedDownPerSec = MyThink.BattleDirective.chapter3Battle1.MoveSpeedDownPerSec;
                        moveSpeedSlowMax = MyThink.BattleDirective.chapter3Battle1.MoveSpeedSlowMax;
                        moveSpeedFastMax = MyThink.BattleDirective.chapter3Battle1.MoveSpeedFastMax;
                        moveSpeedFast = MyThink.BattleDirective.chapter3Battle1.MoveSpeedFast;
                        break;

                    case Em3000Think.Mode.Chapter3Battle1Final:
                    case Em3000Think.Mode.Em8000Hand:
                    case Em3000Think.Mode.Em8000Axe:
                        moveSpeedUpPerSec = MyThink.BattleDirectiveAxe.MoveSpeedUpPerSec;
                        moveSpeedDownPerSec = MyThink.BattleDirectiveAxe.MoveSpeedDownPerSec;
                        moveSpeedSlowMax = MyThink.BattleDirectiveAxe.MoveSpeedSlowMax;
                        moveSpeedFastMax = MyThink.BattleDirectiveAxe.MoveSpeedFastMax;
                        moveSpeedFast = MyThink.BattleDirectiveAxe.MoveSpeedFast;
                        break;

                    case Em3000Think.Mode.Chapter3Battle2:
                        moveSpeedUpPerSec = MyThink.BattleDirective.chapter3Battle2.MoveSpeedUpPerSec;
                        moveSpeedDownPerSec = MyThink.BattleDirective.chapter3Battle2.MoveSpeedDownPerSec;
                        moveSpeedSlowMax = MyThink.BattleDirective.chapter3Battle2.MoveSpeedSlowMax;
                        moveSpeedFastMax = MyThink.BattleDirective.chapter3Battle2.MoveSpeedFastMax;
                        moveSpeedFast = MyThink.BattleDirective.chapter3Battle2.MoveSpeedFast;
                        break;
                }


                // 移動速度パラメータの加算
                if (MyAction.IsWalkSlow)
                {
                    // ゆっくり歩く
                    MyAction.MoveSpeed -= moveSpeedDownPerSec * Application.ElapsedSecond;
                }
                else if (MyAction.IsFastWalk || MyStatus.IsAnger)
                {
                    // 速く歩く
                    MyAction.MoveSpeed += moveSpeedUpPerSec * Application.ElapsedSecond;
                }
                else if (MyAction.MoveSpeed >= moveSpeedSlowMax &&
                         MyAction.MoveSpeed <  0)
                {
                    // ゆっくり歩く（最大値を下回る場合）
                    MyAction.MoveSpeed += moveSpeedUpPerSec * Application.ElapsedSecond;

                }
                else if (MyAction.MoveSpeed <= moveSpeedFastMax &&
                         MyAction.MoveSpeed  > 0)
                {
                    // 速く歩く（最大値を上回る場合）
                    MyAction.MoveSpeed -= moveSpeedDownPerSec * Application.ElapsedSecond;
                }


                // 移動速度パラメータの補正
                if (MyAction.MoveSpeed < moveSpeedSlowMax)
                {
                    // The step above changes MoveSpeed by a per-second rate times ElapsedSecond. A
                    // slow walk always lowers it, and a fast walk or anger raises it; otherwise a
                    // value in [SlowMax, 0) rises and one in (0, FastMax] falls, easing it toward
                    // 0. This clamp then bounds the result. Example: SlowMax -100, MoveSpeed -95,
                    // DownPerSec 50 and 0.2 s give -105, which is clamped to -100.
                    MyAction.MoveSpeed = moveSpeedSlowMax;
                }
                // The upper bound is applied second, so when both bounds are equal, MoveSpeed ends
                // at that value whatever it was.
                if (MyAction.MoveSpeed > moveSpeedFastMax)
                {
                    MyAction.MoveSpeed = moveSpeedFastMax;
                }


                // プレイヤーを取得
                GameObject player = ObjectManager.Instance.getPlayer();


                // プレイヤーが背後にいれば、速く歩く
                if (player != null)
                {
                    // When the player is behind within a 180-degree test and the enemy is not
                    // walking slowly, MoveSpeed jumps straight to moveSpeedFast. This comes after
                    // the clamp, so for this frame the value may lie outside [SlowMax, FastMax].
                    if (MyAction.IsWalkSlow == false &&
                        MathEx.isBackDeg(player.Transform, Owner.Transform.Position, 180))
                    {
                        MyAction.MoveSpeed = moveSpeedFast;
                    }
                }


                // The final MoveSpeed is written to the MoveSpeed motion variable every frame. The
                // same value feeds the rotate-speed tiers in getRotateSpeed.
                MotionMgr.setFloatToMotionVariable(BasicAnimationController.Param.MoveSpeed, MyAction.MoveSpeed);


                // 移動方向の計算
                updateMoveDirection(commandID, getRotateSpeed());
                // The body direction is updated from the BodyDirection command after the move
                // direction, which used the walk command and the tiered rotate speed.
                updateBodyDirection(CommonID.BodyDirection);
            };


            // 終了イベント
            param.Exit = (arg) =>
            {
                // Undoes both changes made in Enter: weapon pushback is switched off and the play
                // speed returns to 1.0.
                MyAction.isPushbackWeapon(false);

                MotionMgr.setMotionPlaySpeed(1.0f);
            };
        }
    }


    /// <summary>
    /// 旋回
    /// </summary>
    public class Turn : Base
    {
        /// <summary>
        /// Pivot and Fast select PivotTurn and FastTurn in request.
        /// </summary>
        public enum Type
        {
            Pivot,
            Fast,
        }

        public override int ID { get { return 5; } }
        /// <summary>
        /// commandID is EnemyCommonID.Turn, which request stores in RequestParam.CommandID.
        /// </summary>
        public override uint commandID { get { return EnemyCommonID.Turn; } }

        /// <summary>
        /// 次へ進めるか
        /// </summary>
        /// <param name="next"></param>
        /// <returns></returns>
        public override bool isPermitToNext(ActionCode next)
        {
            // 移動可能
            if (next.No == (int)ActionNo.Em3000_WalkNormal) return true;
            // The turn accepts Em3000 movement and the listed Em3000 and Em8000 attack numbers;
            // anything else goes to the base class rule.
            if (next.No == (int)ActionNo.Em3000_WalkStrafe) return true;
            if (next.No == (int)ActionNo.Em3000_QuickTurn) return true;
            if (next.No == (int)ActionNo.Em3000_WalkFire) return true;

            // 攻撃可能
            if (next.No == (int)ActionNo.Em3000_SuddenWalk) return true;
            if (next.No == (int)ActionNo.Em3000_Zigzag) return true;
            if (next.No == (int)ActionNo.Em8000_Zigzag) return true;
            if (next.No == (int)ActionNo.Em8000_TZigzag) return true;
            if (next.No == (int)ActionNo.Em8000_StepIn) return true;
            if (next.No == (int)ActionNo.Em8000_SuddenAttack) return true;
            if (next.No == (int)ActionNo.Em8000_Turn) return true;
            if (next.No == (int)ActionNo.Em8000_TurnBackAttack) return true;

            return base.isPermitToNext(next);
        }

        /// <summary>
        /// アクションの要求
        /// </summary>
        /// <param name="actionCode"></param>
        /// <returns></returns>
        public override bool request(ActionCode actionCode)
        {
            // Both types send the same CommandID and a rotate speed of 200; only the tag differs.
            // An unknown Type returns false.
            if (actionCode.Type == (int)Type.Pivot)
            {
                RequestParam.TagHash = Em3000ActionTag.PivotTurn;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200;
                return requestAction();

            }
            else if (actionCode.Type == (int)Type.Fast)
            {
                RequestParam.TagHash = Em3000ActionTag.FastTurn;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200;
                return requestAction();
            }

            return false;
        }

        /// <summary>
        /// アクション毎に呼び出される処理の登録
        /// </summary>
        /// <param name="param"></param>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // Both turn tags share the single Run handler; no Enter or Exit handler is installed.
            param.Hashes.Add(Em3000ActionTag.PivotTurn);
            param.Hashes.Add(Em3000ActionTag.FastTurn);


            // 実行イベント
            param.Run = (arg) =>
            {
                // Every frame the move direction is steered from the MoveDirection command at a
                // fixed speed of 200, not from the turn command.
                updateMoveDirection(CommonID.MoveDirection, 200);

                // The turn is flagged ended when the sequence on this layer ends or when the
                // smooth animator reports it is nearly finished, whichever comes first.
                if (isSeqEnd(arg.LayerIndex))
                {
                    isActionEnd = true;
                }
                else if (MySmoothAnimator.isNearlyEndExecuting)
                {
                    isActionEnd = true;
                }
            };
        }

        /// <summary>
        /// 終了
        /// </summary>
        public override void end()
        {
            // end only defers to the base class.
            base.end();
        }
    }


    /// <summary>
    /// 戦槌攻撃Ｆ
    /// </summary>
    public class TurnAttack : Base
    {
        /// <summary>
        /// Forward, Right, Left and Back each select their own TurnAttack tag in request.
        /// </summary>
        public enum Type
        {
            Forward,
            Right,
            Left,
            Back,
        }

        public override int ID { get { return 6; } }
        /// <summary>
        /// commandID is Em3000CommandID.TurnAttack, which request stores in RequestParam.CommandID.
        /// </summary>
        public override uint commandID { get { return Em3000CommandID.TurnAttack; } }

        /// <summary>
        /// 次へ進めるか
        /// </summary>
        /// <param name="next"></param>
        /// <returns></returns>
        public override bool isPermitToNext(ActionCode next)
        {
            // 移動可能
            if (next.No == (int)ActionNo.Em3000_WalkNormal) return true;
            // After a turn attack, walking, quick turn and three Em8000 attacks are accepted;
            // anything else goes to the base class rule.
            if (next.No == (int)ActionNo.Em3000_WalkStrafe) return true;
            if (next.No == (int)ActionNo.Em3000_QuickTurn) return true;

            // 攻撃可能
            if (next.No == (int)ActionNo.Em8000_Zigzag) return true;
            if (next.No == (int)ActionNo.Em8000_SuddenAttack) return true;
            if (next.No == (int)ActionNo.Em8000_TurnBackAttack) return true;

            return base.isPermitToNext(next);
        }

        /// <summary>
        /// アクションの要求
        /// </summary>
        /// <param name="actionCode"></param>
        /// <returns></returns>
        public override bool request(ActionCode actionCode)
        {
            // All four directions send the same CommandID and a rotate speed of 200; only the tag
            // differs. An unknown Type returns false.
            if (actionCode.Type == (int)Type.Forward)
            {
                RequestParam.TagHash = Em3000ActionTag.TurnAttackF;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200;
                return requestAction();

            }
            else if (actionCode.Type == (int)Type.Right)
            {
                RequestParam.TagHash = Em3000ActionTag.TurnAttackR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200;
                return requestAction();

            }
            else if (actionCode.Type == (int)Type.Left)
            {
                RequestParam.TagHash = Em3000ActionTag.TurnAttackL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200;
                return requestAction();

            }
            else if (actionCode.Type == (int)Type.Back)
            {
                RequestParam.TagHash = Em3000ActionTag.TurnAttackB;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200;
                return requestAction();
            }

            return false;
        }

        /// <summary>
        /// 開始
        /// </summary>
        /// <param name="actionCode"></param>
        public override void start(ActionCode actionCode)
        {
            // start only defers to the base class.
            base.start(actionCode);
        }

        /// <summary>
        /// アクション毎に呼び出される処理の登録
        /// </summary>
        /// <param name="param"></param>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // All four attack tags share the Enter and Run handlers below.
            param.Hashes.Add(Em3000ActionTag.TurnAttackF);
            param.Hashes.Add(Em3000ActionTag.TurnAttackR);
            param.Hashes.Add(Em3000ActionTag.TurnAttackL);
            param.Hashes.Add(Em3000ActionTag.TurnAttackB);


            // 開始イベント
            param.Enter = (arg) =>
            {
                // Clears IsWalkEnd on entry, as the other non-walk actions do.
                MyAction.IsWalkEnd = false;
            };


            // 実行イベント
            param.Run = (arg) =>
            {
                // The attack is flagged ended only when MyAction.IsFinishMove is set; this handler
                // makes no sequence-end check of its own.
                if (MyAction.IsFinishMove)
                {
                    isActionEnd = true;
                }
            };
        }

        /// <summary>
        /// 終了
        /// </summary>
        public override void end()
        {
            // end only defers to the base class.
            base.end();
        }
    }


    /// <summary>
    /// 踏み込み
    /// </summary>
    public class StepIn : Move
    {
        /// <summary>
        /// The T-prefixed values mirror the first four and select the TStepIn tags in request.
        /// </summary>
        public enum Type
        {
            Straight,
            Side,
            Thrust,
            Grab,
            TStraight,
            TSide,
            TThrust,
            TGrab,
        }

        /// <summary>
        /// commandID is Em3000CommandID.StepIn, the command whose stick input requestWalkAction
        /// reads.
        /// </summary>
        public override int ID { get { return 7; } }
        public override uint commandID { get { return Em3000CommandID.StepIn; } }

        /// <summary>
        /// 次へ進めるか
        /// </summary>
        /// <param name="next"></param>
        /// <returns></returns>
        public override bool isPermitToNext(ActionCode next)
        {
            // 移動可能
            if (next.No == (int)ActionNo.Em3000_WalkNormal) return true;
            // Walking and quick turn are always accepted after a step-in.
            if (next.No == (int)ActionNo.Em3000_WalkStrafe) return true;
            if (next.No == (int)ActionNo.Em3000_QuickTurn) return true;

            // 攻撃可能
            if (MyStatus.IsCancelToAttack)
            {
                // These three follow-ups are accepted only while MyStatus.IsCancelToAttack is set;
                // the attacks listed after the block are accepted regardless.
                if (next.No == (int)ActionNo.Em3000_SuddenWalk) return true;
                if (next.No == (int)ActionNo.Em3000_Zigzag) return true;
                if (next.No == (int)ActionNo.Em3000_TZigzag) return true;
            }
            if (next.No == (int)ActionNo.Em3000_SuddenAttack) return true;
            if (next.No == (int)ActionNo.Em3000_TurnBackAttack) return true;
            if (next.No == (int)ActionNo.Em3000_FrontStepAttack) return true;
            if (next.No == (int)ActionNo.Em8000_Zigzag) return true;
            if (next.No == (int)ActionNo.Em8000_StepIn) return true;
            if (next.No == (int)ActionNo.Em8000_SuddenAttack) return true;
            if (next.No == (int)ActionNo.Em8000_TurnBackAttack) return true;

            return base.isPermitToNext(next);
        }

        /// <summary>
        /// アクションの要求
        /// </summary>
        /// <param name="actionCode"></param>
        /// <returns></returns>
        public override bool request(ActionCode actionCode)
        {
            // Both flags are cleared before the type is examined, so even an unknown Type that
            // returns false leaves them cleared.
            MyAction.IsAttackToGrappleForStepIn = false;
            MyAction.IsWalkEnd = false;
            if (actionCode.Type == (int)Type.Straight)
            {
                // Every step-in type goes through requestWalkAction, so its move and root angles
                // come from the stick at request time.
                return requestWalkAction(Em3000ActionTag.StepInStraight);

            }
            else if (actionCode.Type == (int)Type.Side)
            {
                return requestWalkAction(Em3000ActionTag.StepInSide);

            }
            else if (actionCode.Type == (int)Type.Thrust)
            {
                return requestWalkAction(Em3000ActionTag.StepInThrust);

            }
            else if (actionCode.Type == (int)Type.Grab)
            {
                // Only Grab and TGrab turn the grapple flag back on after the reset at the top of
                // request.
                MyAction.IsAttackToGrappleForStepIn = true; // 掴みは行うか？
                return requestWalkAction(Em3000ActionTag.StepInGrab);

            }
            else if (actionCode.Type == (int)Type.TStraight)
            {
                return requestWalkAction(Em3000ActionTag.TStepInStraight);

            }
            else if (actionCode.Type == (int)Type.TSide)
            {
                return requestWalkAction(Em3000ActionTag.TStepInSide);

            }
            else if (actionCode.Type == (int)Type.TThrust)
            {
                return requestWalkAction(Em3000ActionTag.TStepInThrust);

            }
            else if (actionCode.Type == (int)Type.TGrab)
            {
                MyAction.IsAttackToGrappleForStepIn = true; // 掴みは行うか？
                return requestWalkAction(Em3000ActionTag.TStepInGrab);
            }

            return false;
        }
         
        /// <summary>
        /// 開始
        /// </summary>
        /// <param name="actionCode"></param>
        public override void start(ActionCode actionCode)
        {
            // start only defers to the base class.
            base.start(actionCode);
        }

        /// <summary>
        /// アクション毎に呼び出される処理の登録
        /// </summary>
        /// <param name="param"></param>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // All eight step-in tags share the Enter, Run and Exit handlers below.
            param.Hashes.Add(Em3000ActionTag.StepInStraight);
            param.Hashes.Add(Em3000ActionTag.StepInSide);
            param.Hashes.Add(Em3000ActionTag.StepInThrust);
            param.Hashes.Add(Em3000ActionTag.StepInGrab);
            param.Hashes.Add(Em3000ActionTag.TStepInStraight);
            param.Hashes.Add(Em3000ActionTag.TStepInSide);
            param.Hashes.Add(Em3000ActionTag.TStepInThrust);
            param.Hashes.Add(Em3000ActionTag.TStepInGrab);


            // 開始イベント
            param.Enter = (arg) =>
            {
                // 怒り状態の時は
                // モーション速度を調整し、歩く速度を速める
                if (MyStatus.IsAnger)
                {
                    // When angry, the step-in motion plays at MotionSpeedForStepIn, otherwise at
                    // 1.0; both Exit and end restore 1.0.
                    MotionMgr.setMotionPlaySpeed(MyThink.BattleDirective.common.MotionSpeedForStepIn);
                }
                else
                {
                    MotionMgr.setMotionPlaySpeed(1.0f);
                }
            };


            // 実行イベント
            param.Run = (arg) =>
            {
                // Except in Em8000Axe mode, the step-in is cut short by a door currently in use, a
                // knockable object in front, or IsNearLinkUpDown. Any one is enough; the checks do
                // not return, so the rest of Run still executes this frame.
                if (MyThink.BattleMode != Em3000Think.Mode.Em8000Axe)
                {
                    if (MyThink.navigation.currentUseDoorInfo.valid)
                    {
                        isActionEnd = true;
                    }

                    if (MyAction.isNearFrontKnockable())
                    {
                        // 前方に倒せるものがあればアクションを終了する
                        isActionEnd = true;
                    }

                    if (MyAction.IsNearLinkUpDown)
                    {
                        isActionEnd = true;
                    }
                }


                // 掴みは、ヒットすればアクション中断
                if ((arg.TagHash == Em3000ActionTag.StepInGrab) ||
                    (arg.TagHash == Em3000ActionTag.TStepInGrab))
                {
                    // Grab variants also stop as soon as a grapple hit is reported. The other
                    // variants ignore IsHitAttackToGrapple.
                    if (MyAction.IsHitAttackToGrapple)
                    {
                        isActionEnd = true;
                    }
                }


                // モーションの再生が終了していれば
                if (isSeqEnd(arg.LayerIndex) ||
                    MyMotionManager.isMotionEnd(arg.LayerIndex))
                {
                    // 攻撃が外れた後に、スタンするか？
                    app.Collision.HitController.StrikeInfo strikeInfo = MyStrike.getStrikeInfo();
                    // When either end check holds, the current strike info is passed to
                    // setActionDelayTimer.
                    MyAction.setActionDelayTimer(strikeInfo);


                    // 怒りゲージを加算
                    if (MyThink.AngerParam != null)
                    {
                        // The anger gain is AngerParam.MissAttack, except in Em8000Scissors mode,
                        // where it is getEm8000AngerScoreMiss. When AngerParam is null nothing is
                        // added, even in Scissors mode.
                        MyStatus.AngerRate += MyThink.BattleMode != Em3000Think.Mode.Em8000Scissors ?
                                              MyThink.AngerParam.MissAttack :
                                              MyAction.getEm8000AngerScoreMiss();
                    }
                }


                // ダメージ判定を発生させるか
                MyAction.IsCanDamageRun = isSeqDamageRun(arg.LayerIndex);


                // 移動方向の計算
                if (MyStatus.IsHomingable)
                {
                    // The move direction is steered only while IsHomingable. getRotateSpeed is
                    // used, which gives 200 here because the current action is not a walk.
                    updateMoveDirection(CommonID.MoveDirection, getRotateSpeed());
                }
            };


            // 終了イベント
            param.Exit = (arg) =>
            {
                // Restores normal play speed when the step-in motion exits.
                MotionMgr.setMotionPlaySpeed(1.0f);
            };
        }

        /// <summary>
        /// 終了
        /// </summary>
        public override void end()
        {
            // After base.end, weapon pushback is switched off, the grapple flag is cleared and the
            // play speed is set to 1.0. These apply whether or not Exit ran.
            base.end();

            MyAction.isPushbackWeapon(false);

            MyAction.IsAttackToGrappleForStepIn = false;

            MotionMgr.setMotionPlaySpeed(1.0f);
        }
    }


    /// <summary>
    /// \字移動
    /// </summary>
    public class Zigzag : Move
    {
        /// <summary>
        /// Normal and TNormal select the Zigzag and TZigzag tags in request.
        /// </summary>
        public enum Type
        {
            Normal,
            TNormal,
        }

        public override int ID { get { return 8; } }
        /// <summary>
        /// commandID is Em3000CommandID.Zigzag, the command whose stick input requestWalkAction
        /// reads.
        /// </summary>
        public override uint commandID { get { return Em3000CommandID.Zigzag; } }

        /// <summary>
        /// 次へ進めるか
        /// </summary>
        /// <param name="next"></param>
        /// <returns></returns>
        public override bool isPermitToNext(ActionCode next)
        {
            // 移動可能
            if (next.No == (int)ActionNo.Em3000_WalkNormal) return true;
            // Walking and quick turn are always accepted after a zigzag.
            if (next.No == (int)ActionNo.Em3000_WalkStrafe) return true;
            if (next.No == (int)ActionNo.Em3000_QuickTurn) return true;

            // 攻撃可能
            if (next.No == (int)ActionNo.Em3000_SuddenWalk) return true;
            // Unlike StepIn, these follow-ups need no IsCancelToAttack check, and a zigzag may be
            // chained into another zigzag.
            if (next.No == (int)ActionNo.Em3000_Zigzag) return true;
            if (next.No == (int)ActionNo.Em3000_TZigzag) return true;
            if (next.No == (int)ActionNo.Em3000_SuddenAttack) return true;
            if (next.No == (int)ActionNo.Em3000_TurnBackAttack) return true;
            if (next.No == (int)ActionNo.Em3000_FrontStepAttack) return true;
            if (next.No == (int)ActionNo.Em8000_Zigzag) return true;
            if (next.No == (int)ActionNo.Em8000_StepIn) return true;
            if (next.No == (int)ActionNo.Em8000_SuddenAttack) return true;
            if (next.No == (int)ActionNo.Em8000_TurnBackAttack) return true;

            return base.isPermitToNext(next);
        }

        /// <summary>
        /// アクションの要求
        /// </summary>
        /// <param name="actionCode"></param>
        /// <returns></returns>
        public override bool request(ActionCode actionCode)
        {
            // IsWalkEnd is cleared before the type is examined, so an unknown Type still clears it
            // and returns false.
            MyAction.IsWalkEnd = false;
            if (actionCode.Type == (int)Type.Normal)
            {
                // Both variants go through requestWalkAction, so their angles come from the stick.
                return requestWalkAction(Em3000ActionTag.Zigzag);

            }
            else if (actionCode.Type == (int)Type.TNormal)
            {
                return requestWalkAction(Em3000ActionTag.TZigzag);
            }

            return false;
        }

        /// <summary>
        /// 開始
        /// </summary>
        /// <param name="actionCode"></param>
        public override void start(ActionCode actionCode)
        {
            // start only defers to the base class.
            base.start(actionCode);
        }

        /// <summary>
        /// アクション毎に呼び出される処理の登録
        /// </summary>
        /// <param name="param"></param>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // Both zigzag tags share the single Run handler; no Enter or Exit handler is
            // installed.
            param.Hashes.Add(Em3000ActionTag.Zigzag);
            param.Hashes.Add(Em3000ActionTag.TZigzag);


            // 実行イベント
            param.Run = (arg) =>
            {
                // Same early-end rules as StepIn: outside Em8000Axe mode, a door in use, a
                // knockable object in front or IsNearLinkUpDown ends the zigzag.
                if (MyThink.BattleMode != Em3000Think.Mode.Em8000Axe)
                {
                    if (MyThink.navigation.currentUseDoorInfo.valid)
                    {
                        isActionEnd = true;
                    }

                    if (MyAction.isNearFrontKnockable())
                    {
                        // 前方に倒せるものがあればアクションを終了する
                        isActionEnd = true;
                    }

                    if (MyAction.IsNearLinkUpDown)
                    {
                        isActionEnd = true;
                    }
                }


                // モーションの再生が終了していれば
                if (isSeqEnd(arg.LayerIndex) ||
                    MyMotionManager.isMotionEnd(arg.LayerIndex))
                {
                    // 攻撃が外れた後に、スタンするか？
                    app.Collision.HitController.StrikeInfo strikeInfo = MyStrike.getStrikeInfo();
                    // At motion end the strike info sets the delay timer as in StepIn, but no
                    // anger is added here.
                    MyAction.setActionDelayTimer(strikeInfo);
                }


                // ダメージ判定を発生させるか
                MyAction.IsCanDamageRun = isSeqDamageRun(arg.LayerIndex);


                // 移動方向の計算
                if (MyStatus.IsHomingable)
                {
                    // Homing uses the same rule as StepIn: the move direction is steered only
                    // while IsHomingable.
                    updateMoveDirection(CommonID.MoveDirection, getRotateSpeed());
                }
            };
        }

        /// <summary>
        /// 終了
        /// </summary>
        public override void end()
        {
            // end only defers to the base class.
            base.end();
        }
    }


    /// <summary>
    /// 通路の分岐を探索
    /// </summary>
    public class Branch : Base
    {
        /// <summary>
        /// commandID is Em3000CommandID.Branch; the class defines no Type enum.
        /// </summary>
        public override int ID { get { return 9; } }
        public override uint commandID { get { return Em3000CommandID.Branch; } }

        /// <summary>
        /// 次へ進めるか
        /// </summary>
        /// <param name="next"></param>
        /// <returns></returns>
        public override bool isPermitToNext(ActionCode next)
        {
            // Only normal walk and quick turn are accepted directly after a branch search.
            if (next.No == (int)ActionNo.Em3000_WalkNormal) return true;
            if (next.No == (int)ActionNo.Em3000_QuickTurn) return true;

            return base.isPermitToNext(next);
        }

        /// <summary>
        /// アクションの要求
        /// </summary>
        /// <param name="actionCode"></param>
        /// <returns></returns>
        public override bool request(ActionCode actionCode)
        {
            // The ActionCode's Type is ignored; the single Branch tag is always requested.
            RequestParam.TagHash = Em3000ActionTag.Branch;
            return requestAction();
        }

        /// <summary>
        /// アクション毎に呼び出される処理の登録
        /// </summary>
        /// <param name="param"></param>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // One tag, with the Enter and Run handlers below.
            param.Hashes.Add(Em3000ActionTag.Branch);


            // 開始イベント
            param.Enter = (arg) =>
            {
                // Clears IsWalkEnd on entry, as the other non-walk actions do.
                MyAction.IsWalkEnd = false;
            };


            // 実行イベント
            param.Run = (arg) =>
            {
                // 探索が終わったら
                if (MyThink.Target != null)
                {
                    // The search ends once MyThink has a target or MyAction has a hearing node;
                    // either one is enough.
                    isActionEnd = true;
                }

                // 部屋の音を聞いて
                if (MyAction.HearingNode != null)
                {
                    isActionEnd = true;
                }
            };
        }

        /// <summary>
        /// 終了
        /// </summary>
        public override void end()
        {
            base.end();
        }
    }


    /// <summary>
    /// [徘徊]通路を端まで移動して、振り向く。
    /// </summary>
    public class TurnForWander : Base
    {
        /// <summary>
        /// [徘徊]振り向き種類
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// Right, Left, BranchR and BranchL each select their own TurnForWander tag in request.
            /// </summary>
            Right,
            Left,
            BranchR,
            BranchL,
        }

        /// <summary>
        /// モーションシーケンスタグハッシュ
        /// </summary>
        public class Tag
        {
            /// <summary>
            /// The handlers are registered under these three hashes, built by makeHash from fixed
            /// names, not under the TurnForWander tags that request sends.
            /// </summary>
            public static readonly uint TurnStart = MotionDelegate.makeHash("TurnStart");
            public static readonly uint TurnLoop = MotionDelegate.makeHash("TurnLoop");
            public static readonly uint TurnEnd = MotionDelegate.makeHash("TurnEnd");
        };

        /// <summary>
        /// commandID is Em3000CommandID.TurnForWander.
        /// </summary>
        public override int ID { get { return 10; } }
        public override uint commandID { get { return Em3000CommandID.TurnForWander; } }

        /// <summary>
        /// 次へ進めるか
        /// </summary>
        /// <param name="next"></param>
        /// <returns></returns>
        public override bool isPermitToNext(ActionCode next)
        {
            // Only normal walk and quick turn are accepted directly after a wander turn.
            if (next.No == (int)ActionNo.Em3000_WalkNormal) return true;
            if (next.No == (int)ActionNo.Em3000_QuickTurn) return true;

            return base.isPermitToNext(next);
        }

        /// <summary>
        /// アクションの要求
        /// </summary>
        /// <param name="actionCode"></param>
        /// <returns></returns>
        public override bool request(ActionCode actionCode)
        {
            // IsAutoActionEnd is set false before the type is examined, so it is cleared even when
            // an unknown Type makes request return false.
            IsAutoActionEnd = false;
            if (actionCode.Type == (int)Type.Right)
            {
                RequestParam.TagHash = Em3000ActionTag.TurnForWanderR;
                return requestAction();

            }
            else if (actionCode.Type == (int)Type.Left)
            {
                RequestParam.TagHash = Em3000ActionTag.TurnForWanderL;
                return requestAction();

            }
            else if (actionCode.Type == (int)Type.BranchR)
            {
                RequestParam.TagHash = Em3000ActionTag.TurnForWanderBranchR;
                return requestAction();

            }
            else if (actionCode.Type == (int)Type.BranchL)
            {
                RequestParam.TagHash = Em3000ActionTag.TurnForWanderBranchL;
                return requestAction();
            }

            return false;
        }

        /// <summary>
        /// アクション毎に呼び出される処理の登録
        /// </summary>
        /// <param name="param"></param>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // Registering the start, loop and end phases lets Enter and Run below tell them apart
            // by arg.TagHash.
            param.Hashes.Add(Tag.TurnStart);
            param.Hashes.Add(Tag.TurnLoop);
            param.Hashes.Add(Tag.TurnEnd);


            // 開始イベント
            param.Enter = (arg) =>
            {
                // bDiscovery is reset only when the TurnStart phase is entered. Without the reset,
                // a discovery from an earlier turn would still be set when the loop begins.
                if (arg.TagHash == Tag.TurnStart)
                {
                    // 通路振り向きスタート処理内でレイキャストで敵を探すため、敵発見中フラグを初期化しておく
                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bDiscovery, false);
                }

                // IsWalkEnd is set true on entry to each of the three phases.
                MyAction.IsWalkEnd = true;
            };


            // 実行イベント
            param.Run = (arg) =>
            {
                // During TurnLoop, finding a target or a hearing node sets bDiscovery true.
                // Nothing in this class sets it back to false except the next TurnStart.
                if (arg.TagHash == Tag.TurnLoop)
                {
                    // [レイキャスト内で敵発見判定時] 通路曲がり曲がりループに入る時にチェック
                    if (MyThink.Target != null)
                    {
                        MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bDiscovery, true);
                    }

                    // [ノード情報捜索結果取得時] 通路曲がり曲がりループに入る時にチェック
                    if (MyAction.HearingNode != null)
                    {
                        MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bDiscovery, true);
                    }
                }
                else if (arg.TagHash == Tag.TurnEnd)
                {
                    // Only the TurnEnd phase can flag the action ended, once its sequence or
                    // motion on this layer has finished.
                    if (isSeqEnd(arg.LayerIndex) ||
                        MyMotionManager.isMotionEnd(arg.LayerIndex))
                    {
                        isActionEnd = true;
                    }
                }
            };
        }

        /// <summary>
        /// 終了
        /// </summary>
        public override void end()
        {
            // end only defers to the base class.
            base.end();
        }
    }
}
