/*
 * Four enemy actions share one pattern on top of Base: request picks a motion tag, start prepares
 * state, the handlers wired in registerProcess react to motion-state tags, and end restores what
 * start changed. DoorOpen chooses one of four door motions from the side of the door the owner
 * stands on. PatrolBugInstruct and BugHoleInstruct spawn helper enemies through
 * MyThink.spawnManager and leave their looping motion by setting the bEnd FSM variable.
 * DLC_TestAction plays order motions and times its stun loop the same way. isActionEnd, set from
 * the handlers, is what lets isPermitToNext hand over to the next action.
 */
using System;
using System.Collections.Generic;
using via;

namespace app.Em3100.Action
{

    /// <summary>
    /// Action 20: a one-shot door-opening motion whose variant is chosen on each request, and which
    /// releases MyThink.useDoor when it ends.
    /// </summary>
    public class DoorOpen : Base
    {
        /// <summary>
        /// Values of ActionCode.Type that request turns into the L or R family of door motion
        /// names.
        /// </summary>
        public enum Type
        {
            Left,
            Right
        }

        public override int ID { get { return 20; } }

        public override uint commandID
        {
            get
            {
                return Command.Em3100CommandID.DoorOpen;
            }
        }

        /// <summary>
        /// A switch is allowed at once while MyThink.Target is set or when the next action's No is
        /// 11; otherwise the door motion has to finish first.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            if (MyThink.Target || next.No == 11)
            {
                return true;
            }
            return isActionEnd;
        }

        /// <summary>
        /// Returns true only when a door motion was requested; an unmatched Type, or a null
        /// DoorAction, falls through to false.
        /// </summary>
        public override bool request(ActionCode actionCode)
        {
            switch (actionCode.Type)
            {
            case (int)Type.Left:
                // さっき更新したドア情報から、ドアの正面か背面かを判断して、Actionを変える。
                if (DoorAction != null)
                {
                    // The side is judged from the owner's position against the used door's
                    // transform, so the same Left request plays OpenDoorL_Front or OpenDoorL_Back
                    // depending on where the enemy stands.
                    if (MathEx.isFrontDeg(MyThink.useDoor.GameObject.Transform, Owner.Transform.Position))
                    {
                        return requestDoorAction(MyThink.useDoor.GameObject, "OpenDoorL_Front");
                    }
                    else
                    {
                        return requestDoorAction(MyThink.useDoor.GameObject, "OpenDoorL_Back");
                    }
                }
                break;

            // Mirrors the Left case with the R motion names.
            case (int)Type.Right:
                // さっき更新したドア情報から、ドアの正面か背面かを判断して、Actionを変える。
                if (DoorAction != null)
                {
                    if (MathEx.isFrontDeg(MyThink.useDoor.GameObject.Transform, Owner.Transform.Position))
                    {
                        return requestDoorAction(MyThink.useDoor.GameObject, "OpenDoorR_Front");
                    }
                    else
                    {
                        return requestDoorAction(MyThink.useDoor.GameObject, "OpenDoorR_Back");
                    }
                }
                break;
            }
            return false;
        }


        public override void end()
        {
            base.end();
            // The door is released after base.end, so a later DoorOpen request works on whatever
            // door MyThink.useDoor holds at that time.
            MyThink.useDoor = null;
        }

        /// <summary>
        /// No tag handlers are added, so the door motion runs without per-tick work from this
        /// action.
        /// </summary>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
        }
    } // end of class DoorOpen

    /*
     * Javier用バグ指示アクション
     *
     */

    public class PatrolBugInstruct : Base
    {
        /// <summary>
        /// Hashes of the three motion tags this action listens for; getState maps a received hash
        /// back to State.
        /// </summary>
        private class Tag
        {
            public static readonly uint Start = MotionDelegate.makeHash("PatrolBugInstructStart");
            public static readonly uint Loop = MotionDelegate.makeHash("PatrolBugInstructLoop");
            public static readonly uint End = MotionDelegate.makeHash("PatrolBugInstructEnd");
        }

        // ステート
        private enum State
        {
            /// <summary>
            /// INVALID is what getState returns for a hash that matches none of the three tags.
            /// </summary>
            INVALID,
            Start,
            Loop,
            End
        }

        /// <summary>
        /// Taken from the thinking object in setup; the Run handler reads the patrol track through
        /// it, so setup has to run before any tag fires.
        /// </summary>
        private SequenceController MySequence;

        /// <summary>
        /// Keeps IsAutoActionEnd as it was before start, so end can put it back.
        /// </summary>
        private bool MyIsAutoActionEndBuf;

        public override int ID { get { return 25; } }

        /// <summary>
        /// Hands over when the action has finished, when the status allows cancelling, or when a
        /// patrol dash is allowed.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            return isActionEnd || MyStatus.IsCancelToAction || MyStatus.IsCanPatrolDash;
        }

        public override bool request(ActionCode actionCode)
        {
            // PatrolBugInstruct is the tag that Em3100ActionTag registers as an attack action.
            RequestParam.TagHash = Em3100ActionTag.PatrolBugInstruct;
            return requestAction();
        }

        //-------------------------------------------------------------------------

        public override void setup(via.GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);

            MySequence = MyThink.GameObject.getComponent<SequenceController>();
        }

        protected override void setupMessageList()
        {
            // The base list is kept and extended, first with the patrol instruct lines and then
            // with the lost-player lines; these are the same two groups the Start and End states
            // pick from.
            base.setupMessageList();

            // パトロール開始時の指示
            List<Em3100.Message.TagMessage> newList = Em3100.Message.Em3100MessageData.getTagListFromRandomGroup(Em3100.Message.TagRandomMessageGroup.PatrolInstruct);
            // 見失い時のメッセージ
            newList.AddRange(Em3100.Message.Em3100MessageData.getTagListFromRandomGroup(Em3100.Message.TagRandomMessageGroup.PatrolLostPlayer));

            UseTagMessageList = newList;
        }

        //-------------------------------------------------------------------------

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);

            // Auto end is switched off, so only the End state handler finishes the action; end
            // restores the saved value.
            MyIsAutoActionEndBuf = IsAutoActionEnd;
            IsAutoActionEnd = false;

            // Push-back weapon activation stays on for the whole action and is turned off again in
            // end.
            MyAction.setPushBackWeaponActivation(true);

            MyAction.movementController.SubAdjustOffset.z = 0.5f;
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Tag.Start);
            param.Hashes.Add(Tag.Loop);
            param.Hashes.Add(Tag.End);

            // One handler serves all three tags. On each tick it checks the track first, then runs
            // the step for the current state, then does homing.
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {

                // 巡回情報でPATROL開始時の指示を決める
                MySequence.doSomethingFromHighestWeightTrackObj<SequenceTrackObject.Em3100PatrolTrack>(arg.LayerIndex, MyTrack, (obj) =>
                {
                    if (obj.IsSet == false)
                    {
                        return;
                    }

                    if (obj.IsGeneratableEm5400)
                    {
                        MyThink.spawnManager.spawnEm5400(MyThink.currentDirective.patrolParam.NumInstructEm5400,
                                                                MyThink.currentDirective.patrolParam.NumInstructEm5400,
                                                                Em3100SpawnManager.UseType.Patrol);
                    }
                    if (obj.IsGeneratableEm5520)
                    {
                        MyThink.spawnManager.spawnEm5520(MyThink.currentDirective.patrolParam.NumInstructEm5520,
                                                                MyThink.currentDirective.patrolParam.NumInstructEm5520,
                                                                Em3100SpawnManager.UseType.Patrol);
                    }
                });

                switch (getState(arg.TagHash))
                {
                     // 開始
                    case State.Start:
                        // The message is set only once the Start motion on this layer has ended,
                        // and it is drawn at random from the PatrolInstruct group.
                        if (MotionMgr.isMotionEnd(arg.LayerIndex))
                        {
                            // 一回だけ
                            List<Em3100.Message.TagMessage> messageList = Em3100.Message.Em3100MessageData.getTagListFromRandomGroup(Em3100.Message.TagRandomMessageGroup.PatrolInstruct);
                            setMessage(messageList[Util.getRandI(0, messageList.Count - 1)]);
                        }
                        break;

                    // ループ
                    case State.Loop:
                        // The loop is cut short only when the status reports both a door in the
                        // path and occlusion; otherwise the Loop motion keeps running.
                        if (MyStatus.HasDoorInPath)
                        {
                            if (MyStatus.isOccluded)
                            {
                                MotionMgr.setBoolToMotionFsmVariable(Em3100Hash.Variables.bEnd, true);
                            }
                        }
                        break;

                    // 終わり
                    case State.End:
                        // isActionEnd is set only here, after the End motion has ended. With auto
                        // end off, this is the action's one way to finish from its own handler.
                        if (MotionMgr.isMotionEnd(arg.LayerIndex))
                        {
                            // 一回だけ
                            List<Em3100.Message.TagMessage> messageList = Em3100.Message.Em3100MessageData.getTagListFromRandomGroup(Em3100.Message.TagRandomMessageGroup.PatrolLostPlayer);
                            setMessage(messageList[Util.getRandI(0, messageList.Count - 1)]);

                            // 終わる
                            isActionEnd = true;
                        }
                        break;

                    default:
                        // 基本は抜けてこない
                        via.debug.errorLine("[Em3100Action.PatrolBugInstruct]wrong case input in switch getState( arg.TagHash)");
                        break;
                }

                // Homing runs on every tag tick with 200 as its argument, after the state step.
                updateHoming(200f);
            };
        }

        public override void end()
        {
            // Undoes start: restores auto end, finishes the bug enemies through the spawn manager,
            // drops the target and turns push-back weapon activation off.
            base.end();

            IsAutoActionEnd = MyIsAutoActionEndBuf;
            MyThink.spawnManager.finishBugEnemy();
            MyThink.setTarget(null);
            MyAction.setPushBackWeaponActivation(false);
        }

        /// <summary>
        /// A plain chain of comparisons returning Start, Loop or End, and INVALID otherwise, which
        /// the Run handler logs as an error.
        /// </summary>
        private State getState(uint hash)
        {
            if (Tag.Start == hash)
            {
                return State.Start;
            }
            if (Tag.Loop == hash)
            {
                return State.Loop;
            }
            if (Tag.End == hash)
            {
                return State.End;
            }

            return State.INVALID;
        }

        // 巡回情報
        private SequenceTrackObject.Em3100PatrolTrack MyTrack = new SequenceTrackObject.Em3100PatrolTrack();

    } // end of class PatrolBugInstruct

    /*
     * チャプター9: Javier用バグ穴周辺で生み出したエネミーを指示するアクション
     *
     */

    public class BugHoleInstruct : Base
    {
        private EquipManager MyEquipManager;

        // 現在生成中のEm5520一覧
        private List<EnemySpawnInfo> CurrentSpawnList;

        /// <summary>
        /// Measures the Loop state's length, which start takes from the bug hole directive's
        /// InstructLoopTimerSec; the Run handler polls it only while in the Loop state.
        /// </summary>
        private TinyTimer LoopTimer = new TinyTimer();

        public override int ID { get { return (26); } }

        public override void setup(via.GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);

            MyEquipManager = Owner.getComponent<EquipManager>();
        }

        protected override void setupMessageList()
        {
            // The list is built fresh, with common instructions followed by the high-level ones,
            // without calling base.setupMessageList.
            List<Em3100.Message.TagMessage> newList = new List<Em3100.Message.TagMessage>();
            // 通常の指示
            newList.AddRange(Em3100.Message.Em3100MessageData.getTagListFromRandomGroup(Em3100.Message.TagRandomMessageGroup.BugHole_Instruct_Common));
            // Lv3BUGなら指示
            newList.AddRange(Em3100.Message.Em3100MessageData.getTagListFromRandomGroup(Em3100.Message.TagRandomMessageGroup.BugHole_Instruct_High));

            UseTagMessageList = newList;
        }

        public override bool isPermitToNext(ActionCode next)
        {
            return base.isPermitToNext(next);
        }

        public override bool request(ActionCode actionCode)
        {
            // Plays BugHoleInstruct; its inner Start, Loop and End states are the
            // Em3100Hash.MotionStateTag values handled below.
            RequestParam.TagHash = Em3100ActionTag.BugHoleInstruct;

            return requestAction();
        }

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);

            // getRandI(0, 1) decides whether start sets a message; when it does, setMessage is
            // called without an argument.
            if (Util.getRandI(0, 1) == 0)
            {
                setMessage();
            }

            // loopをやめる
            MyAction.movementController.RootTransScaleZero = true;

            // loopのtime
            LoopTimer.set(MyThink.currentDirective.bugHoleParam.InstructLoopTimerSec, false);
            // 自分で終われるように。いつもこの変数にfalseをセットしているみたいだが、基本的tにactionに変数が設定されている時はactionからの設定を信じて
            // actionに変数が設定されていない時はstartとかendとかでactionクラスでのセットが必要になってくるのかなと思っている
            MotionMgr.setBoolToMotionFsmVariable(Em3100Hash.Variables.bEnd, false);
            // 自動終了offにする
            IsAutoActionEnd = false;
            // スポーンリストのクリア
            if (CurrentSpawnList != null)
            {
                // start also zeroes root translation, arms LoopTimer, resets bEnd to false so the
                // motion loops, and turns auto end off. CurrentSpawnList stays null until the
                // Enter handler first sees BugHoleInstructStart, which is why it is checked before
                // clearing.
                CurrentSpawnList.Clear();
            }
        }

        public override void end()
        {
            base.end();

            if (CurrentSpawnList != null)
            {
                // Spawned Em5520 are finished here only when the status asks for bug hole
                // generation to be cancelled; otherwise end leaves them to the spawn manager.
                if(MyStatus.IsBugHoleGenerateCancel )
                {
                    MyThink.spawnManager.finishBugEnemy(CurrentSpawnList);
                }
            }
            // loopをもどす
            MyAction.movementController.RootTransScaleZero = false;

            // isActionEnd is forced true even when end comes before the End state has set it.
            isActionEnd = true;
        } // end of function end()

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // The action tag and all three inner state tags are added so that Enter and Run
            // receive each of them.
            param.Hashes.Add(Em3100ActionTag.BugHoleInstruct);
            param.Hashes.Add(Em3100Hash.MotionStateTag.BugHoleInstructStart);
            param.Hashes.Add(Em3100Hash.MotionStateTag.BugHoleInstructLoop);
            param.Hashes.Add(Em3100Hash.MotionStateTag.BugHoleInstructEnd);

            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {

                // Spawning happens in Enter, so it runs once on entering the Start state rather
                // than on every tick.
                if(arg.TagHash == Em3100Hash.MotionStateTag.BugHoleInstructStart)
                {
                    // バグ穴から少し離れた場所から出す。GameObjectからみて前に２ｍ
                    via.vec3 generatePos = Owner.Transform.Position + Owner.Transform.AxisZ * 2.0f;
                    
                    // Enemies appear 2 m ahead along the owner's AxisZ; for example, an owner at
                    // (0,0,0) facing +Z spawns them at (0,0,2). The directive count goes into both
                    // count arguments, and the returned list is kept for end.
                    CurrentSpawnList = MyThink.spawnManager.spawnEm5520(generatePos, 
                                                        MyThink.currentDirective.bugHoleParam.NumInstructEm5520,
                                                        MyThink.currentDirective.bugHoleParam.NumInstructEm5520,
                                                        Em3100SpawnManager.UseType.BugHole);
                }
                
            };

            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                // switchにすると無駄な処理がループで呼ばれる可能性があるのでifにする
                if (arg.TagHash == Em3100Hash.MotionStateTag.BugHoleInstructLoop)
                {
                    // LoopTimer is polled on each Loop tick; when checkUpdate returns true,
                    // raising bEnd moves the motion on to the End state.
                    if (LoopTimer.checkUpdate())
                    {
                        // ループをやめる
                        MotionMgr.setBoolToMotionFsmVariable(Em3100Hash.Variables.bEnd, true);

                    }
                }
                else if (arg.TagHash == Em3100Hash.MotionStateTag.BugHoleInstructEnd)
                {
                    // 終わりの判定はendMotionの時でないと。
                    if (SmoothAnim.isNearlyEndExecuting == true || MyThink.spawnManager.isUseEm5520SpawnEnemy() == false)
                    {
       
                        // Finishes when the End motion is nearly over, or sooner when the spawn
                        // manager no longer reports Em5520 spawn enemies in use.
                        isActionEnd = true;

                        
                    }
                }
            };
        } // end of function registerProcess

    } // end of class BugHoleInstruct


    /*
     * オーダーテスト用のクラス
     *
     */
    public class DLC_TestAction : Base
    {
        /// <summary>
        /// request maps each value to its own Order tag, and only OrderStun gets a timed loop in
        /// start.
        /// </summary>
        public enum Type
        {
            OrderBugHoleInstructEnd,
            OrderBusInstructEnd,
            OrderStun
        }

        /// <summary>
        /// Times the OrderStun loop; it is armed in start and polled by the Run handler.
        /// </summary>
        private TinyTimer OrderStunTimer = new TinyTimer();

        public override int ID { get { return 27; } }

        /// <summary>
        /// A next action whose No is 0 waits for this one to end; any other next action may take
        /// over at once.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            // この辺はテスト用なので仕様書とかは適当。
            // 指定以外は何かにつなげる必要が無いと思う。
            if (next.No == 0)
            {
                return isActionEnd;
            }
            return true;
        }

        public override bool request(ActionCode actionCode)
        {
            // Each Type selects one of the three Order tags from Em3100ActionTag.
            switch(actionCode.Type)
            {
            case (int)Type.OrderBugHoleInstructEnd:
                RequestParam.TagHash = Em3100ActionTag.OrderBugholeInstructEnd;
                break;
            case (int)Type.OrderBusInstructEnd:
                RequestParam.TagHash = Em3100ActionTag.OrderBugInstructEnd;
                break;
            case (int)Type.OrderStun:
                RequestParam.TagHash = Em3100ActionTag.OrderStun;
                break;
            }

            return requestAction();
        }

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);

            // For OrderStun, auto end is off and bEnd is reset, so the loop runs until the timer
            // raises bEnd and the End handler sets isActionEnd. The other orders end on their own.
            if (actionCode.Type == (int)Type.OrderStun)
            {
                IsAutoActionEnd = false;
                // stunは自動で終われるようにする
                MotionMgr.setBoolToMotionFsmVariable(Em3100Hash.Variables.bEnd, false);
                // The loop length comes from the order's DLC test parameters; when an Em3100Order
                // has none, a trace is written and 1 is used.
                Em3100Order mo = MyAction.enemyOrder as Em3100Order;
                if (null != mo)
                {
                    Em3100DLCTestActionParam prm = mo.getDLCTestActionParam();
                    if (prm != null)
                    {
                        OrderStunTimer.set(prm.orderStunLoopSec, false);
                    }
                    else
                    {
                        via.debug.traceLine("Em3100DLCTestActionでオーダーからパラメータを取得できませんでした");
                        OrderStunTimer.set(1, false);
                    }
                }
            }
            else
            {
                IsAutoActionEnd = true;
            }
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3100ActionTag.OrderBugholeInstructEnd);
            param.Hashes.Add(Em3100ActionTag.OrderBugInstructEnd);
            param.Hashes.Add(Em3100ActionTag.OrderStun);
            param.Hashes.Add(Em3100Hash.MotionStateTag.OrderStunStart);
            param.Hashes.Add(Em3100Hash.MotionStateTag.OrderStunLoop);
            param.Hashes.Add(Em3100Hash.MotionStateTag.OrderStunEnd);

            // Loop ticks poll the timer and raise bEnd; End ticks set isActionEnd once the motion
            // is nearly finished.
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {

                if (arg.TagHash == Em3100Hash.MotionStateTag.OrderStunEnd)
                {
                    if (SmoothAnim.isNearlyEndExecuting == true)
                    {

                        isActionEnd = true;
                    }
                }
                else if (arg.TagHash == Em3100Hash.MotionStateTag.OrderStunLoop)
                {
                    if (OrderStunTimer.checkUpdate())
                    {
                        MotionMgr.setBoolToMotionFsmVariable(Em3100Hash.Variables.bEnd, true);
                    }
                }
            };

        }
    } // end of class DLC_TestAction

} // end of namespace app.Em3100.Action
