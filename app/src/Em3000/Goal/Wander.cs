/*
 * Drives patrol movement through the wander map and handles the goals that can interrupt it. Setup
 * takes the first shared move goal. Activation flags wandering, starts the wander helper from a
 * start chosen by battle mode, points the move at the helper's next node, and adds door, table,
 * get-down, turn and branch interrupts. Each update fails on death, damage down, a destroyed table
 * or wall, a cut leg, or, outside a turn, a target or noise. Otherwise it runs the turn and branch
 * timers and retargets the move when the next node changes.
 */
using System;
using app;
using app.AI;
using app.Collision;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using ItemID = app.ItemID;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
    /// <summary>
    /// 徘徊
    /// </summary>
    public class Wander : Base
    {
        /// <summary>
        /// 現在のノード
        /// </summary>
        private via.navigation.map.NodeInfo CurrentNode = null;
        /// <summary>
        /// ゴール先
        /// </summary>
        private AI.CommonGoal.MoveToTarget MoveToGoal = null;
        /// <summary>
        /// 分岐用のタイマー
        /// </summary>
        private TinyTimer BranchTimer = new TinyTimer();
        /// <summary>
        /// ターン用のタイマー
        /// </summary>
        private TinyTimer TurnTimer = new TinyTimer();

        public override bool precondition()
        {
            return this.Context.wander.isValid;
        }

        protected override void doSetup()
        {
            base.doSetup();

            // The move goal comes from the context rather than a fresh instance. It gets a new
            // AITarget here so processOwn can write its TargetPos.
            this.MoveToGoal = this.Context.getMoveToGoal(0);
            this.MoveToGoal.aiTarget = new AITarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // This player target is used only by the turn goal's Back evaluator below; the wander
            // start builds its own player targets.
            AITarget Target = new AITarget()
            {
                TargetObj = SingletonBehavior<ObjectManager>.Instance.getPlayer(),
            };

            // IsWander is raised before any subgoal is added, since the turn and branch goals'
            // IsWander evaluators and OpenDoor's variant choice read it.
            MyAction.IsWander = true;
            MyAction.setAngerRate(0f);
            MyAction.IsWalkSlow = false;


            this.Context.wander.mapName = "c03_AIMap_em3000_wander_way";


            this.Context.wander.evaluateType = AIWanderHelper.EvaluateType.Random;

            this.Context.wander.isPassedNodeRecordInfluence = true;

            // バトルモードにより徘徊の開始位置を指定
            switch (this.MyThink.BattleMode)
            {
                case Em3000Think.Mode.Chapter3Battle1:
                case Em3000Think.Mode.Chapter3Battle2:
                    // After a search ends, the wander starts around the player once. IsSearchEnd
                    // is then cleared, so the next activation uses the front-priority start.
                    if (MyAction.IsSearchEnd)
                    {
                        this.Context.wander.start
                            (new AIWanderHelper.StartNodeParamInfo
                            { StartTarget = new AITarget { TargetObj = SingletonBehavior<ObjectManager>.Instance.getPlayer() }, ZoneParam = new AIWanderHelper.WanderZoneParam { TargetObj = SingletonBehavior<ObjectManager>.Instance.getPlayer() } });
                        MyAction.IsSearchEnd = false;
                    }
                    else
                    {
                        this.Context.wander.start(new AIWanderHelper.StartNodeParamInfo { Priority = AIWanderHelper.StartNodeParamInfo.DirectionPriority.Front });
                    }
                    break;

                case Em3000Think.Mode.Chapter3Battle1Final:
                default:
                    {
                        this.Context.wander.start(null);
                        break;
                    }
            }

            // 目的地のノードを覚えておく
            this.CurrentNode = this.Context.wander.nextNode;

            // ゴールを設定する
            this.MoveToGoal.endDistance = this.Context.wander.agentDetectRadius;
            // The end distance follows the helper's agent detect radius rather than a fixed value
            // such as GotoWeapon's 1 unit.
            this.SubGoalUpdater.addBasicGoal(this.MoveToGoal);




            // 最優先・途中分岐のゴール
            OpenDoor openDoorGoal = new OpenDoor();
            openDoorGoal.evaluation.addEvaluator(new CurrentRouteNearDoor());
            openDoorGoal.evaluation.addEvaluator(new IsOpenDoor() { IsInverse = true });
            this.SubGoalUpdater.addInterruptGoal(openDoorGoal);

            // 最優先・途中分岐のゴール　テーブル
            ArriveTable arriveTableGoal = new ArriveTable();
            // The first evaluators limit the table goal to Chapter3Battle1 and the get-down goal
            // to Chapter3Battle2.
            arriveTableGoal.evaluation.addEvaluator(new IsChapter3Battle1());
            arriveTableGoal.evaluation.addEvaluator(new IsInEnemyExistAreaTable());
            arriveTableGoal.evaluation.addEvaluator(new IsArriveTableEnd() { IsInverse = true });
            arriveTableGoal.evaluation.addEvaluator(new IsDestroyTableOrder() { IsInverse = true });
            this.SubGoalUpdater.addInterruptGoal(arriveTableGoal);

            // 最優先・途中分岐のゴール　降りた 
            GetDown getDownGoal = new GetDown();

            getDownGoal.evaluation.addEvaluator(new IsChapter3Battle2());
            getDownGoal.evaluation.addEvaluator(new IsNearLinkUpDown());
            getDownGoal.evaluation.addEvaluator(new IsInEnemyExistArea());
            getDownGoal.evaluation.addEvaluator(new IsDamage() { IsInverse = true });
            getDownGoal.evaluation.addEvaluator(new IsGetDown() { IsInverse = true });
            this.SubGoalUpdater.addInterruptGoal(getDownGoal);

            // 最優先・途中分岐のゴール　プレイヤーの逆向き
            TurnForWander turnGoal = new TurnForWander();
            turnGoal.evaluation.addEvaluator(new app.AI.CommonEvaluator.Back(Target, 180f));
            turnGoal.evaluation.addEvaluator(new IsWander());
            turnGoal.evaluation.addEvaluator(new IsWanderTurn());
            turnGoal.evaluation.addEvaluator(new IsObstacle());
            // Resetting the turn timer when a turn ends restarts the countdown before IsWanderTurn
            // can be raised again.
            turnGoal.TerminateHandler += () => { this.TurnTimer.reset(); };
            this.SubGoalUpdater.addInterruptGoal(turnGoal);


                float time = 0f;

            // Em8000Hand, Em8000Scissors and any other mode not listed leave the delay at 0.
            switch ( MyThink.BattleMode )
            {
                case Em3000Think.Mode.Chapter3Battle1:
                    {
                        time = MyThink.BattleDirective.chapter3Battle1.TurnForWanderDelay;
                    break;
                    }

                case Em3000Think.Mode.Chapter3Battle1Final:
                case Em3000Think.Mode.Em8000Axe:
                    {
                        time = MyThink.BattleDirectiveAxe.TurnForWanderDelay;
                        break;
                    }

                case Em3000Think.Mode.Chapter3Battle2:
                    {
                        time = MyThink.BattleDirective.chapter3Battle2.TurnForWanderDelay;
                    break;
                    }
            }
            this.TurnTimer.set(time);

            Branch haveItem = new Branch();
            haveItem.evaluation.addEvaluator(new IsWander());
            haveItem.evaluation.addEvaluator(new IsWanderBranch());
            // The branch timer is reset when a branch action ends, and it is first set to 5 just
            // below.
            haveItem.TerminateHandler += () => { this.BranchTimer.reset(); };

            this.SubGoalUpdater.addInterruptGoal(haveItem);
            this.BranchTimer.set(5f);
        }

        protected override bool processOwn()
        {
            // The fail checks come first and each returns at once, so neither timer nor the move
            // target is updated on a failing call.
            if (MyStatus.IsDead || MyAction.IsDamageDown)
            {
                this.sendFailEvent();
                return true;
            }

            if ( MyAction.IsDestroyTable || MyAction.IsDestroyWall || MyAction.IsCutLeg )
            {
                this.sendFailEvent();
                return true;
            }

            // While IsWanderTurn is raised, a target or heard noise does not end the wander, so
            // the pending turn can play out first.
            if (MyAction.IsWanderTurn == false)
            {
                if ( this.Context.Target != null )
                {
                    this.sendFailEvent();
                    return true;
                }

                if ( MyAction.HearingNode != null )
                {
                    this.sendFailEvent();
                    return true;
                }
            }


            // 一定時間向きを変えてから徘徊を行う
            this.TurnTimer.update();
            // The flag is set on every call while the timer is over, and stays raised until
            // TurnForWander's terminateOwn clears it.
            if ( this.TurnTimer.isOver )
            {
                MyAction.IsWanderTurn = true;
            }


            this.BranchTimer.update();

            // 今向かっているノードが今までと変わったなら
            if ( this.CurrentNode != this.Context.wander.nextNode )
            {
                // 現在のノードを変更する
                this.CurrentNode = this.Context.wander.nextNode;

                // A branch needs both the 5 on the timer to have run out and a node change. For
                // example, a node change at 3 raises nothing, and the first change after 5 raises
                // IsWanderBranch.
                if ( this.BranchTimer.isOver )
                {
                    MyAction.IsWanderBranch = true;
                }
            }

            if(CurrentNode == null) { return true; }
            // 徘徊の目的地を変更する
            this.MoveToGoal.aiTarget.TargetPos = CurrentNode.Pos;

            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

            MyAction.IsWander = false;
            MyAction.IsWanderEnd = true;

            // IsWanderEnd is raised and the helper is stopped on every termination, whether the
            // wander failed or not.
            this.Context.wander.stop();
        }
    }
}
