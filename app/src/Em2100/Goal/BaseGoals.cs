/*
 * Em2100 AI goals: Base fetches the character status and command action controller at setup, and
 * MoveToBase extends the common move-to-target goal with walk and jog subgoals. MoveToBase owns
 * one WorkingMemory of walking-state timers. It builds them in doSetup, clears them on each
 * activation and advances them on every processOwn, while the Move subgoals take a WorkingMemory
 * through their constructors. Each move step enters MoveToBase.moveProcess, which may skip the
 * step in obstruct-stop mode and otherwise forwards it to the active subgoal. Walk picks WalkFast,
 * Walk or WalkSlow from path distance and lead smoothing and also turns the body; Jog requests a
 * jog.
 */
using System;
using System.Collections.Generic;
using app.Collision;
using via;
using via.navigation;

namespace app.Em2100.Goal
{
    // キャラ個人向けゴール
    public abstract class Base : app.AI.AIGoal<Em2100Think>
    {
        protected IEm2000Status Status;
        protected app.AI.AIBeaconHolder BeaconHolder;
        protected CommandActionController CommandAction;

        /// <summary>
        /// Status and CommandAction are looked up once here; the Move subgoals inherit from Base
        /// and use CommandAction in moveProcess, so setup must run before any move step.
        /// </summary>
        protected override void doSetup()
        {
            base.doSetup();
            Status = Util.getCharacterStatus<IEm2000Status>(Context.GameObject);
            CommandAction = Context.GameObject.getComponent<CommandActionController>();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
        }
    }

    /// 移動ゴール
    public abstract class MoveToBase : app.AI.CommonGoal.MoveToTarget
    {
        /// <summary>
        /// Each timer tracks how long its walking state condition has held; the Move subgoals share
        /// this memory and use it to smooth speed changes.
        /// </summary>
        protected class WorkingMemory
        {
            public ConditionTimer WalkTimer;
            public ConditionTimer WalkSlowTimer;
            public ConditionTimer WalkFastTimer;
            public ConditionTimer WalkNormalTimer;
            /// <summary>
            /// Called from activateOwn; the timers are created in doSetup, which has to run first.
            /// </summary>
            public void clear()
            {
                WalkTimer.reset();
                WalkSlowTimer.reset();
                WalkFastTimer.reset();
                WalkNormalTimer.reset();
            }
        }

        protected IEm2000Status Status;

        //停止モード
        bool IsObstructStop = false;

        /// <summary>
        /// When true, moveProcess drops any step whose short forward probe hits the current sense
        /// target; it is false by default.
        /// </summary>
        public bool isObstructStop
        {
            get { return IsObstructStop; }
            set { IsObstructStop = value; }
        }
        /// <summary>
        /// Move subgoals take a WorkingMemory in their constructor and keep that reference; passing
        /// them this instance shares the timers advanced in processOwn.
        /// </summary>
        protected WorkingMemory Mem = new WorkingMemory();

        /// <summary>
        /// processOwn always returns false; a subgoal acts only through moveProcess, which
        /// MoveToBase calls on the active one.
        /// </summary>
        protected abstract class Move : Base
        {
            protected app.Command.CommandRequester CommandRequester;
            protected WorkingMemory Mem;
            public abstract void moveProcess(MoveInfo info);
            public Move(WorkingMemory mem)
            {
                Mem = mem;
            }
            protected override void doSetup()
            {
                base.doSetup();
                // Walk uses CommandRequester for the BodyDirection request that turns the body.
                CommandRequester = Context.GameObject.getComponent<app.Command.CommandRequester>();
            }
            protected override bool processOwn()
            {
                return false;
            }
        }

        protected override void doSetup()
        {
            base.doSetup();
            Status = Util.getCharacterStatus<IEm2000Status>(Context.GameObject);
            // Each lambda reads the Status field when its timer updates, not now; Status is
            // assigned on the line above, before any timer exists.
            Mem.WalkTimer = new ConditionTimer(() => Status.IsMoveWalk);
            Mem.WalkSlowTimer = new ConditionTimer(() => Status.IsMoveWalk && Status.IsMoveSlow);
            Mem.WalkFastTimer = new ConditionTimer(() => Status.IsMoveWalk && Status.IsMoveFast);
            // Normal walk means walking that is neither slow nor fast.
            Mem.WalkNormalTimer = new ConditionTimer(() => Status.IsMoveWalk && !Status.IsMoveSlow && !Status.IsMoveFast);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // The timers are reset on each activation so that earlier runs do not affect speed
            // selection.
            Mem.clear();
        }
        protected override bool processOwn()
        {
            // All four timers advance once per tick, before the base goal's own processing, and
            // only while this goal is being processed.
            Mem.WalkTimer.update();
            Mem.WalkSlowTimer.update();
            Mem.WalkFastTimer.update();
            Mem.WalkNormalTimer.update();
            return base.processOwn();
        }

        /// <summary>
        /// Example: with obstruct stop on and the target inside the 0.8 probe, nothing is requested
        /// this step. Otherwise the step goes to the active subgoal; when that is not a Move, or
        /// there is none, the cast yields null and nothing is requested.
        /// </summary>
        protected override void moveProcess(MoveInfo info)
        {
            // 停止モードだったら状況を見て止まる処理をしない
            if(IsObstructStop == true)
            {
                //タゲに障害物あるか
                if (isObstructOnGoing(info) == true)
                {
                    return;
                }
            }


            var move = SubGoalUpdater.activeGoal as Move;
            if (move != null)
            {
                move.moveProcess(info);
            }

        }

        // 目標の間に障害物があるか判定

        private bool isObstructOnGoing(MoveInfo info)
        {
            via.vec3 posSource = Context.GameObject.Transform.Position;
            posSource.y += 1;

            // The probe runs 0.8 units along the move direction, starting 1 unit above the
            // character's feet.
            via.vec3 posTarget = posSource + info.direction * 0.8f;
           
            // A fresh list per call collects the ray's hits for the scan below.
            var hitList = new System.Collections.Generic.List<CollisionSystem.HitResult>();

            if (CollisionSystem.Instance.castRay(posSource, posTarget, hitList, CollisionSystem.Filter.PressCheckDefault, false))
            {
                // Only a hit on the current sense target counts; hits on walls or other objects
                // return false and do not stop the move.
                for (int i = 0; i < hitList.Count; ++i)
                {
                    if (hitList[i].GameObject == Context.senseTarget.obj)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        protected class Walk : Move
        {
            /// <summary>
            /// These thresholds are scaled by distanceRate; at a rate of 0.5, fast walking needs a
            /// path longer than 2.0 and normal walking longer than 1.3.
            /// </summary>
            public const float WalkFastDistance = 4.0f;
            public const float WalkNormalDistance = 2.6f;

            /// <summary>
            /// Multiplies both distance thresholds; with the default 1.0 they are 4.0 and 2.6 as
            /// written.
            /// </summary>
            float DistanceRate = 1.0f;
            public float distanceRate
            {
                get { return DistanceRate; }
                set { DistanceRate = value; }
            }

            /// <summary>
            /// Turning this off keeps every path below WalkFast, including the action-order
            /// shortcut and lead smoothing, since all of them go through isEnableWalkFast.
            /// </summary>
            bool IsEnableFast = true;
            public bool isEnableFast
            {
                get { return IsEnableFast; }
                set { IsEnableFast = value; }
            }
            public Walk(WorkingMemory mem) : base(mem) { }
            /// <summary>
            /// Selects the walk speed, applies the walk-only cap, requests that action toward
            /// info.direction, then requests a body turn toward a direction partway between the
            /// current facing and info.direction.
            /// </summary>
            public override void moveProcess(MoveInfo info)
            {
                var action = selectWalkAction(info);
                var orderset = Context.thinkOrder.getOrderSet() as Em2100ThinkOrderSet;
                // 移動命令だったら歩き以上の移動を行わない
                if (orderset != null && orderset.isWalkOnly == true)
                {
                    // The walk-only override is applied after selection, so it caps WalkFast down
                    // to Walk, but it also raises WalkSlow up to Walk.
                    action = Em2100.Action.ActionNo.Walk;
                }
                CommandAction.requestCommandActionStickTargetDir(new ActionCode((int)action), 1.0f, info.direction);

                //身体のズレを計算して移動方向に回転
                via.vec3 stickTargetDir = info.direction;
                //現在の正面
                float angle = via.matrix.eulerAngleZXY(Context.GameObject.Transform.WorldMatrix).y;
                // angle is the Y rotation in radians taken from the world matrix; rotating the Z
                // axis by it gives the current facing in the XZ plane.
                via.vec3 currentDir = vector.transformNormal(vec3.AxisZ, matrix.makeRotateY(angle));
                float lerp_rate = 0.05f;
                //現在の正面から目標方向への差分
                float diffAngle = MathEx.diffAngleDeg(math.rad2deg(angle), info.angle);
                // The facing is converted to degrees before the difference is taken, so info.angle
                // is compared in degrees.
                float abs_diffAngle = math.abs(diffAngle);
                // 角度の差分で補正具合を変える
                if (abs_diffAngle >= 135)
                {
                    lerp_rate = 1f;
                }
                else if (abs_diffAngle >= 90)
                {
                    lerp_rate *= 1.5f;
                }
                else
                {
                    lerp_rate *= 0.5f;
                }
                // Worked numbers from the 0.05 base: a 150 degree gap gives 1, which makes the
                // lerp return info.direction itself; 100 degrees gives 0.075; 30 degrees gives
                // 0.025, so small gaps close over many steps. The clamp leaves all three values as
                // they are.
                lerp_rate = MathEx.clamp01(lerp_rate);

                //徐々に補正をかけるためのターゲットを作る
                stickTargetDir = vector.lerp(currentDir, stickTargetDir, lerp_rate);
                // 回転
                CommandRequester.addRequestWithStickTargetDir(app.Command.CommonID.BodyDirection, 1.0f, stickTargetDir);
            }
            /// <summary>
            /// Decisions run in this order: the action-order shortcut, then the distance gates on
            /// the current path, then lead smoothing that may move the result toward the action
            /// already playing.
            /// </summary>
            protected virtual Em2100.Action.ActionNo selectWalkAction(MoveInfo info)
            {
                // A valid action order forces fast walking whenever it is allowed, regardless of
                // path distance.
                if (Context.thinkActionOrder.isValid 
                    && isEnableWalkFast())
                {
                    return Em2100.Action.ActionNo.WalkFast;
                }
                Em2100.Action.ActionNo ans = Em2100.Action.ActionNo.Walk;
                // With no valid path, or with every gate failing, the result stays at Walk.
                if (Context.navigation.currentPathInfo.valid && Context.navigation.currentPathInfo.exist)
                {
                    // Example at distanceRate 1: a path of 5 gives WalkFast, 3 gives Walk and 2
                    // gives WalkSlow; with slow forbidden, 2 stays Walk. The Walk branch only
                    // keeps the default, but it stops the fall through to WalkSlow.
                    float distance = Context.navigation.currentPathInfo.distance;

                    if ( isEnableWalkFast() && distance > WalkFastDistance * distanceRate)
                    {
                        ans = Em2100.Action.ActionNo.WalkFast;
                    }
                    else if ( isEnableWalkNormal() && distance > WalkNormalDistance * distanceRate)
                    {
                        ans = Em2100.Action.ActionNo.Walk;
                    }
                    else if ( isEnableWalkSlow() )
                    {
                        ans = Em2100.Action.ActionNo.WalkSlow;
                    }
                }

                // リードしていたら相性のいいスピードにする
                if (Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.Lead))
                {
                    // Lead smoothing changes a new choice only when it differs from the action
                    // playing. Example: WalkFast is chosen while Walk plays and the normal-walk
                    // timer reads 0.2 s, below 0.5, so the result becomes Walk.
                    if (ans == Em2100.Action.ActionNo.WalkFast && !Status.IsCurrentAction((int)Em2100.Action.ActionNo.WalkFast))
                    {
                        if (isEnableWalkNormal() && Status.IsCurrentAction((int)Em2100.Action.ActionNo.Walk) && Mem.WalkNormalTimer.timerSec < 0.5f)
                        {
                            ans = Em2100.Action.ActionNo.Walk;
                        }
                        else if (isEnableWalkSlow() && Mem.WalkSlowTimer.timerSec < 0.5f)
                        {
                            // This fallback checks only the slow-walk timer, not which action is
                            // playing.
                            ans = Em2100.Action.ActionNo.WalkSlow;
                        }
                    }
                    else if (ans == Em2100.Action.ActionNo.Walk && !Status.IsCurrentAction((int)Em2100.Action.ActionNo.Walk))
                    {
                        // A chosen Walk keeps a playing WalkFast while the fast-walk timer is
                        // under 0.3 s; otherwise it may drop to WalkSlow under the 0.5 s slow
                        // timer.
                        if (isEnableWalkFast() && Status.IsCurrentAction((int)Em2100.Action.ActionNo.WalkFast) && Mem.WalkFastTimer.timerSec < 0.3f)
                        {
                            ans = Em2100.Action.ActionNo.WalkFast;
                        }
                        else if (isEnableWalkSlow() && Mem.WalkSlowTimer.timerSec < 0.5f)
                        {
                            ans = Em2100.Action.ActionNo.WalkSlow;
                        }
                    }
                    else if (ans == Em2100.Action.ActionNo.WalkSlow && !Status.IsCurrentAction((int)Em2100.Action.ActionNo.WalkSlow))
                    {
                        if (isEnableWalkNormal() && Status.IsCurrentAction((int)Em2100.Action.ActionNo.Walk) && Mem.WalkNormalTimer.timerSec < 0.3f)
                        {
                            ans = Em2100.Action.ActionNo.Walk;
                        }
                        // This check comes after the Walk check and can override it, so WalkFast
                        // wins when both conditions hold.
                        if (isEnableWalkFast() && Status.IsCurrentAction((int)Em2100.Action.ActionNo.WalkFast) && Mem.WalkFastTimer.timerSec < 0.3f)
                        {
                            ans = Em2100.Action.ActionNo.WalkFast;
                        }
                    }
                }


                return ans;
            }
            /// <summary>
            /// The debug flag wins over isEnableFast; both must allow it for WalkFast.
            /// </summary>
            protected bool isEnableWalkFast()
            {
                if (Context.debugParam.ForbidWalkFast)
                {
                    return false;
                }
                return isEnableFast;
            }
            protected bool isEnableWalkSlow()
            {
                if (Context.debugParam.ForbidWalkSlow)
                {
                    return false;
                }
                // スローはずぅっとオン
                return true;
            }
            /// <summary>
            /// Only the debug flag turns normal walking off; when it does, paths between the two
            /// thresholds fall through to WalkSlow if slow is allowed.
            /// </summary>
            protected bool isEnableWalkNormal()
            {
                if (Context.debugParam.ForbidWalkNormal)
                {
                    return false;
                }
                return true;
            }
        }

        protected class Jog : Move
        {
            public Jog(WorkingMemory mem) : base(mem) { }
            /// <summary>
            /// Unlike Walk, no speed selection or BodyDirection request is made; the jog, or its
            /// walk replacement, is requested toward info.direction.
            /// </summary>
            public override void moveProcess(MoveInfo info)
            {
                var orderset = Context.thinkOrder.getOrderSet() as Em2100ThinkOrderSet;
                // Under a walk-only order, jogging is turned into a walk toward the same
                // direction.
                if (orderset != null && orderset.isWalkOnly == true)
                {
                    CommandAction.requestCommandActionStickTargetDir(new ActionCode((int)Em2100.Action.ActionNo.Walk), 1.0f, info.direction);
                    return;
                }
                CommandAction.requestCommandActionStickTargetDir(new ActionCode((int)Em2100.Action.ActionNo.Jog), 1.0f, info.direction);
            }
        }

    }

}
