/*
 * Replaces the spawn and despawn cycle of MansionAISetController with a single wall-break
 * behaviour for this enemy. doAwake is left empty, so the base goal list is never built. doStart
 * first lets base.doStart resolve the enemy object, order and status, then sets up the updater
 * with one WallBreak goal. While the player is in the enemy's zone, WallBreak enables the enemy's
 * points and adds one score-ranked sub-goal per point, and each point goal adds one
 * WallBreakExecute per set info. The chosen execute goal starts the target object's interaction,
 * passes the set info to the enemy order and stores it in Memory.LastSetInfo, and its success is
 * forwarded up through each parent's SuccessHandler.
 */
using System;
using System.Collections.Generic;
using via;

namespace app.AI
{
    public class Em2000MansionAISetController : MansionAISetController
    {
        protected override void doAwake() 
        {
            // 継承先でbaseが設定されると邪魔なので、
            // 何もしないのが○
        }

        protected override void doStart()
        {
            base.doStart();

            // Setup runs here instead of in doAwake; Memory and MansionAISetUpdater are field
            // initialisers of the base class, so they already exist at this point.
            this.MansionAISetUpdater.setup(this, this.Memory);
            this.MansionAISetUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
            {
                selectMode = GoalArbitrator.Mode.StepLoop,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            // WallBreak is the only basic goal, so no spawn, despawn or wait goals run for this
            // controller.
            this.MansionAISetUpdater.addBasicGoal(new WallBreak());
        }

        /// <summary>
        /// Parent goal for the wall-break points; it can start only while the player is inside the
        /// zone that GoalBase.doSetup found for this enemy.
        /// </summary>
        private class WallBreak : GoalBase
        {
            /// <summary>
            /// Filled on every activation and used again by terminateOwn to switch the same points
            /// off.
            /// </summary>
            private List<MansionAIPoint> CurrentPoints;

            public override bool precondition()
            {
                if (!this.Zone.isPlayerInZone)
                {
                    return false;
                }

                return base.precondition();
            }

            protected override void activateOwn()
            {
                base.activateOwn();

                this.CurrentPoints = SingletonBehavior<MansionAI>.Instance.findPoints(this.Zone.enemyID);
                // With no points found, no sub-goals are added and this goal has nothing to
                // select.
                if (this.CurrentPoints.Count > 0)
                {
                    // ポイント機能を有効化
                    this.CurrentPoints.ForEach((p) => p.Enabled = true);

                    // 基本
                    this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
                    {
                        selectMode = GoalArbitrator.Mode.HighScore,
                        selectCycle = GoalArbitrator.Cycle.Permitted
                    };

                    // Each point becomes one sub-goal; HighScore selection picks among them by
                    // their evaluator score, and a success from any of them is reported as this
                    // goal's success.
                    foreach (var point in this.CurrentPoints)
                    {
                        var goal = this.make_WallBreakExecuteGoal(point);
                        goal.SuccessHandler += () => this.sendSuccessEvent();
                        this.SubGoalUpdater.addBasicGoal(goal);
                    }
                }
            }

            protected override bool processOwn()
            {
                base.processOwn();

                // Entering or leaving the zone rebuilds the goal: termination disables the current
                // points, and the new activation fetches a fresh point list.
                if (Zone.isPlayerInZoneChanged)
                {
                    this.reActivate();

                    return true;
                }

                return false;
            }

            protected override void terminateOwn()
            {
                base.terminateOwn();

                // ポイント機能を無効化
                this.CurrentPoints.ForEach((p) => p.Enabled = false);
            }

            /// <summary>
            /// Builds one point goal whose score comes from an EnemyPointActiveDistanceTimer
            /// evaluator bound to the same point.
            /// </summary>
            private WallBreakExecuteFromPoint make_WallBreakExecuteGoal(MansionAIPoint point)
            {
                var goal = new WallBreakExecuteFromPoint
                {
                    Point = point
                };

                goal.evaluation.addEvaluator(new MansionAIEvaluator.EnemyPointActiveDistanceTimer { Point = point });

                return goal;
            }

            /// <summary>
            /// Adds one WallBreakExecute per set info on its point; a set info that is not an
            /// Em2000WallBreakMansionAISetInfo becomes a null SetInfo, which
            /// WallBreakExecute.precondition rejects.
            /// </summary>
            private class WallBreakExecuteFromPoint : GoalBase
            {
                public MansionAIPoint Point { get; set; }

                public override bool precondition()
                {
                    if (this.Point == null)
                    {
                        return false;
                    }

                    return base.precondition();
                }

                protected override void activateOwn()
                {
                    base.activateOwn();

                    this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
                    {
                        selectMode = GoalArbitrator.Mode.HighScore,
                        selectCycle = GoalArbitrator.Cycle.Permitted
                    };

                    foreach (var setInfo in this.Point.setInfos)
                    {
                        var goal = new WallBreakExecute
                        {
                            SetInfo = setInfo as Em2000WallBreakMansionAISetInfo
                        };
                        goal.SuccessHandler += () => this.sendSuccessEvent();
                        this.SubGoalUpdater.addBasicGoal(goal);
                    }
                }
            }

            /// <summary>
            /// Runs the wall break for one set info: doSetup resolves the interaction object and
            /// its components, precondition checks them together with the enemy's state, and
            /// activateOwn triggers the interaction.
            /// </summary>
            private class WallBreakExecute : GoalBase
            {
                public Em2000WallBreakMansionAISetInfo SetInfo { get; set; }

                private GameObject InteractEventObject;
                private InteractEventAction InteractEventAction;
                private MotionDestruct MotionDestruct;

                protected override void doSetup()
                {
                    base.doSetup();

                    GameManager.getCharacter(this.SetInfo.interactEventObjectID, ref this.InteractEventObject);
                    if (this.InteractEventObject == null)
                    {
                        // レベルに配置されていなかったりすると不正
                        via.debug.warningLine("Em2000MansionAI: InteractEventObject is not set");
                        return;
                    }

                    this.InteractEventAction = Util.getComponentInGameObjectOrChildren<InteractEventAction>(this.InteractEventObject);
                    if (this.InteractEventAction == null)
                    {
                        // レベルに配置されていなかったりすると不正
                        via.debug.warningLine("Em2000MansionAI: Cannot find InteractEventAction in InteractEventGameObject");
                        return;
                    }

                    // MotionDestruct is optional; when present it only serves the broken check in
                    // precondition.
                    this.MotionDestruct = Util.getComponentInGameObjectOrChildren<MotionDestruct>(this.InteractEventObject);
                }

                public override bool precondition()
                {
                    // If doSetup could not resolve the interaction component, this goal never
                    // starts.
                    if (this.InteractEventAction == null)
                    {
                        return false;
                    }

                    if (this.MotionDestruct != null &&
                        this.MotionDestruct.isBroken)
                    {
                        return false;
                    }

                    // The next checks block the wall break while the enemy cannot move, is already
                    // running an external motion task, or has discovered the player.
                    if (!Context.enemyStatus.IsMove)
                    {
                        return false;
                    }

                    if (Context.enemyStatus.isSetMotionExternalTask)
                    {
                        return false;
                    }

                    if (Context.enemyStatus.isDiscovery)
                    {
                        return false;
                    }

                    if (this.SetInfo == null)
                    {
                        return false;
                    }

                    return base.precondition();
                }

                protected override void activateOwn()
                {
                    base.activateOwn();

                    // DoorPush is optional; objects without it skip the door-state check.
                    var doorPush = Util.getComponentInGameObjectOrChildren<DoorPush>(this.InteractEventObject);
                    if (doorPush != null)
                    {
                        // 開いていたり、施錠されているときはやらない
                        if (doorPush.doorState != DoorPush.State.Closed &&
                            doorPush.doorState != DoorPush.State.Locked)
                        {
                            // Returning here skips the interaction, the order update and
                            // LastSetInfo, yet processOwn still reports success.
                            return;
                        }

                        // Door.stateはUpdateSelfを有効化したがらないので、無理に有効化する
                        // → 開閉終了が伝わらなくなる
                        // 本来はDO側で対策すべき.暫定で,ここで対策する
                        this.InteractEventAction.GameObject.UpdateSelf = true;
                    }

                    // Every AIMapEffectorController on the object or its children is switched off
                    // before the interaction starts.
                    var effectors = Util.getComponentsInGameObjectOrChildren<AIMapEffectorController>(this.InteractEventObject);
                    foreach (var effector in effectors)
                    {
                        effector.setEnabled(false, true);
                    }

                    if (this.SetInfo.eventSettingType != Em2000WallBreakMansionAISetInfo.InteractEventType.None)
                    {
                        // A named event setting selects the interaction by its enum name;
                        // None uses the default interaction.
                        this.InteractEventAction.startInteract(this.SetInfo.eventSettingType.ToString());
                    }
                    else
                    {
                        this.InteractEventAction.startInteract();
                    }

                    // Hands the set info to the enemy through its Em2000 order interface.
                    var order = Context.enemyOrder as IEm2000Order;
                    order.setWallBreakSetInfo(this.SetInfo);

                    Memory.LastSetInfo = this.SetInfo;
                }

                /// <summary>
                /// The goal succeeds on its first process step; it does not wait for the
                /// interaction to finish.
                /// </summary>
                protected override bool processOwn()
                {
                    /// Em2000が指定の壁にいるようになったと見なして終了する
                    this.sendSuccessEvent();

                    return true;
                }

                protected override void terminateOwn()
                {
                    base.terminateOwn();
                }
            }
        }
    }
}
