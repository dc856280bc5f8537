/*
 * Defines the goals that drive the Em5520 enemy's AI: attacking and backing off, dying, appearing,
 * suspending, retreating during damage wait, and two families of movement goals. Each goal's
 * precondition reads status or action flags. Its activateOwn queues subgoals into SubGoalUpdater
 * with a selection mode, and processOwn runs on each update until sendSuccessEvent or
 * sendFailEvent ends the goal. Goals share state through Context and the MyAction flags. For
 * example, DamageWait clears IsDamageWait when it finishes, and that lets Attack's precondition
 * pass again. The movement goals turn a direction vector into a stick move request, plus a MoveUp
 * or MoveDown analog button taken from its vertical part.
 */
using System;
using via;
using app.Command;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em5520.Goal
{
/// <summary>
/// Runs the main attack action as the basic goal and pushes toward a point in front of the camera
/// on each update, with Leave registered as the interrupt goal.
/// </summary>
public class Attack : Base
{
    public override bool precondition()
    {
        // Damage wait takes priority: while the flag is set this goal is not eligible, even if an
        // attack hit is recorded.
        if (MyAction.IsDamageWait == true) return false;

        return MyStatus.IsAttackHit;
    }

    protected override void activateOwn()
    {
        base.activateOwn();

        Context.resetFollowBugDist();

        // With FirstScore selection the only basic goal is the attack action, and its success
        // handler ends this goal.
        SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

        var action = new AI.CommonGoal.Action()
        {
            ActionCode = Em5520ActionCode.AttackMain.new_(),
        };
        action.SuccessHandler += () => sendSuccessEvent();
        SubGoalUpdater.addBasicGoal(action);

        // Leave is added as an interrupt goal, so its time-based precondition decides when the
        // retreat starts.
        SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
        var leave = new Leave();

        SubGoalUpdater.addInterruptGoal(leave);
    }

    protected override bool processOwn()
    {
        base.updateMoveDesire();

        // NMのためプレイヤーに向かって近づく。
        if (Context.Target && CameraManager.Instance != null)
        {
            // The aim point is the target's chest joint pushed 1.0 unit along the main camera's
            // forward vector. For example, a chest at (0,1.5,0) with camera forward (0,0,1) gives
            // (0,1.5,1).
            vec3 basePos =
                Context.Target.Transform.getJointByHash(HumanJoint.Hash.Chest).Position;
            vec3 movePos =
                basePos + CameraManager.getCameraForward(CameraManager.Instance.mainCamera) * 1.0F;

            // Moves only when the aim point is in the allowed range and farther than MoveDist.
            // Squared distances are compared, so 0.20 becomes 0.04, and within 0.2 units no
            // request is sent.
            if (isCheckPosInMoveRange(movePos) &&
                MathEx.distanceSq(Context.GameObject.Transform.Position, movePos) > MathEx.sq(MoveDist))
            {
                if (MyAction.myCommandRequester)
                {
                    MyAction.myCommandRequester.addRequestWithStickTargetPos(
                        EnemyCommonID.Move, 1.0f, movePos);

                    // The Move request handles the stick direction. The vertical offset is sent
                    // separately as an analog button of strength |y|: for example, y = -0.5 gives
                    // MoveDown at 0.5, and y = 0 sends neither.
                    vec3 moveVec = movePos - Context.GameObject.Transform.Position;

                    if (moveVec.y > 0.0f)
                    {
                        MyAction.myCommandRequester.addRequestWithAnalogButton(
                            Em5520CommandID.MoveUp, moveVec.y
                        );
                    }
                    else if (moveVec.y < 0.0f)
                    {
                        MyAction.myCommandRequester.addRequestWithAnalogButton(
                            Em5520CommandID.MoveDown, via.math.abs(moveVec.y)
                        );
                    }
                }
            }
        }

        // Returns false on every update; the goal's own end is signalled by the attack action's
        // success handler.
        return false;
    }

    /// <summary>
    /// Distance threshold for the aim point in processOwn; below it no move request is made.
    /// </summary>
    private float MoveDist = 0.20f;
}

/// <summary>
/// Backs off with AttackLeaveBack once the enemy has been attacking for the directive's AttackTime.
/// </summary>
public class Leave : Base
{
    /// <summary>
    /// Seconds spent in the attack state, accumulated by precondition itself rather than by
    /// processOwn.
    /// </summary>
    private float AttackActionCnt;

    public override bool precondition()
    {
        // The counter ticks only while attacking and drops to zero otherwise, so AttackTime must
        // pass in one unbroken attack. The check runs before the add: with AttackTime 2.0 and 0.5
        // s frames the calls see 0, 0.5, 1.0 and 1.5, and the fifth call returns true at 2.0.
        if (MyStatus.IsAttack == true)
        {
            var param = Context.CurrentDirective;
            if (AttackActionCnt >= param.MyAttackParam.AttackTime)
            {
                return true;
            }
            AttackActionCnt += via.Application.ElapsedSecond;
        }
        else
        {
            AttackActionCnt = 0.0f;
        }

        return false;
    }

    protected override void activateOwn()
    {
        base.activateOwn();

        // Reset so the next attack phase starts timing from zero after this retreat.
        AttackActionCnt = 0.0f;

        SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

        var action = new AI.CommonGoal.Action()
        {
            ActionCode = Em5520ActionCode.AttackLeaveBack.new_(),
        };
        action.SuccessHandler += () => sendSuccessEvent();
        SubGoalUpdater.addBasicGoal(action);
    }

    protected override bool processOwn()
    {
        return false;
    }
}

/// <summary>
/// Base for moving through the volume-space navigator. activateOwn starts navigation toward
/// aiTarget. Each processOwn refreshes Info, checks arrival and issues a move request, and
/// terminateOwn stops the navigation.
/// </summary>
public abstract class VolumeSpaceMoveToBase : Base
{
    /// <summary>
    /// Per-update snapshot of the navigation output, handed to EndHandler, checkMoveEnd and
    /// moveProcess.
    /// </summary>
    public class NaviInfo
    {
        public vec3 CurrentTargetPos;
        public vec3 FinalTargetPos;
        public vec3 DirVec;
        public vec3 NaviVec;
    };

    protected CommandRequester CommandRequester;

    protected CommandActionController CommandAction;
    ActionCode MoveActionCode;

    /// <summary>
    /// A single instance reused on every update; updateNaviInfo overwrites all four fields each
    /// time.
    /// </summary>
    NaviInfo Info = new NaviInfo();

    protected VolumeSpaceMoveToBase()
    {
    }

    // endDistanceは到着の判定距離。
    public Func<NaviInfo, bool> EndHandler;    // trueで到着判定をする。通常の到着判定はbypassする。

    /// <summary>
    /// The components are cached here, so moveProcess depends on setup having run first.
    /// </summary>
    protected override void doSetup()
    {
        base.doSetup();

        CommandAction = Context.GameObject.getComponent<CommandActionController>();
        CommandRequester = Context.GameObject.getComponent<CommandRequester>();
    }

    public override bool precondition()
    {
        // Without aiTarget there is nothing to navigate to, and updateNaviInfo reads it when
        // navigation is not valid.
        return aiTarget != null;
    }

    protected override void activateOwn()
    {
        base.activateOwn();

        Context.volumeSpaceNavigation.start(aiTarget, 0.1f);
    }

    protected override bool processOwn()
    {
        // Info is refreshed before the end checks so they see this update's destination.
        updateNaviInfo(Context.volumeSpaceNavigation.valid);

        // Navigator completion sends success and returns true with no final move request. When
        // EndHandler is set it replaces checkMoveEnd entirely. In those two cases success is sent,
        // but moveProcess still runs this update and false is returned.
        if (Context.volumeSpaceNavigation.result == AINavigationHelper.ResultType.Complete)
        {
            sendSuccessEvent();
            return true;
        }
        else if (EndHandler != null)
        {
            if (EndHandler(Info))
            {
                sendSuccessEvent();
            }
        }
        else if (checkMoveEnd(Info))
        {
            sendSuccessEvent();
        }

        moveProcess(Info);
        return false;
    }

    protected override void terminateOwn()
    {
        base.terminateOwn();

        // Pairs with the start call in activateOwn; the navigator belongs to Context, not to this
        // goal.
        Context.volumeSpaceNavigation.stop();
    }

    /// <summary>
    /// Default arrival radius of 1.0, used by checkMoveEnd and readable by an EndHandler through
    /// endDistance.
    /// </summary>
    float EndDistance = 1.0f;

    public ActionCode moveActionCode { get { return MoveActionCode; } set { MoveActionCode = value; } }
    public AITarget aiTarget { get; set; }
    public float endDistance { get { return EndDistance; } set {EndDistance = value;} }

    protected virtual void moveProcess(NaviInfo info) // infoにDirがある。
    {
        if (info == null) return;

        // Horizontal steering comes from DirVec at full stick strength 1.0. The y component is
        // then sent as MoveUp or MoveDown with magnitude |y|, and a level direction sends neither.
        CommandAction.requestCommandActionStickTargetDir(MoveActionCode, 1.0f, info.DirVec);

        if (info.DirVec.y > 0)
        {
            CommandRequester.addRequestWithAnalogButton(
                Em5520CommandID.MoveUp, info.DirVec.y
            );
        }
        else if (info.DirVec.y < 0)
        {
            CommandRequester.addRequestWithAnalogButton(
                Em5520CommandID.MoveDown, via.math.abs(info.DirVec.y)
            );
        }
    }

    // infoのFinalTargetPosがtarget。
    protected virtual bool checkMoveEnd(NaviInfo info)
    {
        // Squared distances avoid a square root. With endDistance 1.0, a point 0.9 away gives 0.81
        // < 1.0 and counts as arrived.
        var length2 = MathEx.distanceSq(Context.GameObject.Transform.Position, info.FinalTargetPos);
        return length2 < MathEx.sq(endDistance);
    }

    private void updateNaviInfo(bool bNavi)
    {
        // With valid navigation, the navigator supplies the waypoint, direction and final
        // destination. Otherwise the target is approached in a straight line, so the current and
        // final targets coincide and DirVec equals NaviVec.
        if (bNavi == true)
        {
            var VolumeSpace = Context.volumeSpaceNavigation;

            Info.CurrentTargetPos = VolumeSpace.currentDestination;
            Info.DirVec = VolumeSpace.directionVector;
            Info.FinalTargetPos = VolumeSpace.finalDestination;
            Info.NaviVec = VolumeSpace.navigationVector;
        }
        else
        {
            Info.CurrentTargetPos = aiTarget.getPosition();
            Info.DirVec = MathEx.normalize(Info.CurrentTargetPos - Context.GameObject.Transform.Position);
            Info.FinalTargetPos = Info.CurrentTargetPos; // navigation使わないのでこれが最終的な目的地
            Info.NaviVec = Info.DirVec;
        }
    }
}

// 途中で対象が移動しても追いかける。
public class VolumeSpaceMoveToTarget : VolumeSpaceMoveToBase
{
    public VolumeSpaceMoveToTarget(AITarget target)
    {
        // Stores the given AITarget itself; updateNaviInfo reads its position on every update.
        aiTarget = target;
    }

    public VolumeSpaceMoveToTarget(AITarget target, vec3 offset)
        : this(target)
    {
        // The offset is written onto the caller's AITarget instance.
        aiTarget.OffsetPos = offset;
    }
}

// 簡易な移動クラス。目的地までvolumeSpace上の直線で移動して終わる挙動。移動対象へは気にせず移動し、対象が移動しても追いかけない。
public class VolumeSpaceMoveToPosition : VolumeSpaceMoveToBase
{
    public VolumeSpaceMoveToPosition(vec3 pos)
    {
        // A fresh AITarget holding only a fixed position, so the destination does not follow any
        // object.
        aiTarget = new AITarget() { TargetPos = pos };
    }
}

/// <summary>
/// Ground-navigation counterpart built on the common MoveToTarget goal, adding Em5520 vertical
/// movement and an optional completion handler.
/// </summary>
public abstract class MoveToBase : AI.CommonGoal.MoveToTarget
{
    protected CommandRequester CommandRequester;

    ActionCode MoveActionCode;

    private IEm5520Status MyStatus;
    private Em5520Think MyThink;

    protected override void doSetup()
    {
        base.doSetup();

        MyStatus = Util.getCharacterStatus<IEm5520Status>(Context.GameObject);
        CommandRequester = Context.GameObject.getComponent<CommandRequester>();
        // The as-cast leaves MyThink null when Context is not an Em5520Think, and moveProcess
        // checks for that.
        MyThink = Context as Em5520Think;
    }

    protected override void activateOwn()
    {
        base.activateOwn();

        navigationStopOnTerminate = true;
    }

    public ActionCode moveActionCode { get { return MoveActionCode; } set { MoveActionCode = value; } }

    protected override void moveProcess(MoveInfo info)
    {
        // Publishes the latest move info to the think component on each update.
        if (MyThink) MyThink.moveTargetInfo = info;

        // Same direction handling as VolumeSpaceMoveToBase.moveProcess: a full-strength stick
        // along info.direction, plus MoveUp or MoveDown by |y|.
        CommandAction.requestCommandActionStickTargetDir(MoveActionCode, 1.0f, info.direction);

        if (info.direction.y > 0)
        {
            CommandRequester.addRequestWithAnalogButton(
                Em5520CommandID.MoveUp, info.direction.y
            );
        }
        else if (info.direction.y < 0)
        {
            CommandRequester.addRequestWithAnalogButton(
                Em5520CommandID.MoveDown, via.math.abs(info.direction.y)
            );
        }
    }

    protected override bool checkMoveEnd(MoveInfo info)
    {
        // A handler that returns false does not replace the default test here, because the base
        // arrival check still runs. A true result sends success and reports the move as ended.
        if (EndHandler != null &&
            EndHandler(info))
        {
            sendSuccessEvent();
            return true;
        }
        else
        {
            return base.checkMoveEnd(info);
        }
    }

    public Func<MoveInfo, bool> EndHandler;    // trueで完了判定をする。通常の到着判定はbypassする。
}

public class MoveToPosition : MoveToBase
{
    public MoveToPosition(vec3 targetPos)
    {
        aiTarget = new AITarget();
        aiTarget.TargetPos = targetPos;
    }
}

public class MoveToTarget : MoveToBase
{
    public MoveToTarget(GameObject targetObj)
    {
        aiTarget = new AITarget();
        aiTarget.TargetObj = targetObj;
    }

    public MoveToTarget(GameObject targetObj, vec3 offset)
        : this(targetObj)
    {
        aiTarget.OffsetPos = offset;
    }
}

/// <summary>
/// Eligible once the status reports death. It queues the DeadStart action with stick input, and its
/// processOwn never returns true.
/// </summary>
public class Dead : Base
{
    public override bool precondition()
    {
        return MyStatus.IsDead;
    }

    protected override void activateOwn()
    {
        base.activateOwn();
        AI.CommonGoal.ActionWithStick action = new AI.CommonGoal.ActionWithStick();
        action.ActionCode = Em5520ActionCode.DeadStart.new_();
        SubGoalUpdater.addBasicGoal(action);
    }

    protected override bool processOwn()
    {
        return false;
    }

    protected override void terminateOwn()
    {
        base.terminateOwn();
    }
}

/// <summary>
/// Plays the appear action selected by the pending appear type, then a leave-back action. A Call
/// appearance waits up to a timer before it succeeds.
/// </summary>
public class Appear : Base
{
    public override bool precondition()
    {
        // Eligible while an appear type is pending. terminateOwn resets the type to None, so the
        // goal does not re-enter after it finishes.
        return Context.currentAppearType != Em5520Order.Appear.Type.None;
    }

    protected override void activateOwn()
    {
        base.activateOwn();

        int appearType = getAppearType();

        // HighScore selection with weights 10 and 1 runs the appear action first. When that action
        // succeeds its weight drops to 0, which leaves the leave action, at weight 1, as the
        // highest-scoring basic goal.
        SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.HighScore;

        {
            var appear = new AI.CommonGoal.Action()
            {
                ActionCode = Em5520ActionCode.AppearMain1.new_(appearType),
                DoWaitPermitted = true,
                scoreWeight = 10.0f,
            };
            appear.SuccessHandler += () =>
            {
                appear.scoreWeight = 0.0f;
                // Non-Call appearances succeed as soon as the appear action succeeds. Call instead
                // starts a count-up timer of CallWaitTime (5 seconds), and processOwn sends
                // success when it expires.
                if (Context.currentAppearType != Em5520Order.Appear.Type.Call)
                {
                    sendSuccessEvent();
                }
                else
                {
                    CallWaitTimer.set(CallWaitTime, false, TinyTimer.Mode.Up);
                }
            };

            SubGoalUpdater.addBasicGoal(appear);
        }
        // ダメージ待ちの動作を入れるとダメージ待ちでCheckAppearActionが無限ループして固まる。

        var leave = new AI.CommonGoal.Action()
        {
            ActionCode = Em5520ActionCode.AppearLeaveBack.new_(), // arg2無しのIDを指定（終わったら無条件でＡＩを有効にしなければならない）
            DoWaitPermitted = true,
            scoreWeight = 1.0f,
        };

        SubGoalUpdater.addBasicGoal(leave);
    }

    protected override bool processOwn()
    {
        // The timer is cleared before success so it does not fire again on a later update.
        if (CallWaitTimer.isSet && CallWaitTimer.checkUpdate(false))
        {
            CallWaitTimer.clear();

            sendSuccessEvent();
        }

        // The start of a suspend fails the appearance whatever the timer state; the Suspend goal's
        // precondition reads the same flag.
        if (MyStatus.IsBeginSuspend)
        {
            CallWaitTimer.clear();

            sendFailEvent();
        }

        return false;
    }

    protected override void terminateOwn()
    {
        base.terminateOwn();

        MyAction.hitController.clrRequestSkipId();
        Context.currentAppearType = Em5520Order.Appear.Type.None;
    }

    private int getAppearType()
    {
        // Maps the pending type to AppearMain1's argument: Born gives 0, Gather and Call both give
        // 1, and None or any other value falls back to 0.
        switch (Context.currentAppearType)
        {
            case Em5520Order.Appear.Type.Born:
                return 0;
            case Em5520Order.Appear.Type.Gather:
            case Em5520Order.Appear.Type.Call:
                return 1;
            default:
                return 0;
        }
    }

    private TinyTimer CallWaitTimer = new TinyTimer();

    private static readonly float CallWaitTime = 5.0f;
}

/// <summary>
/// Queues SuspendAttackStart when the action controller reports the start of a suspend; its
/// processOwn returns true on every update.
/// </summary>
public class Suspend : Base
{
    public override bool precondition()
    {
        return MyStatus.IsBeginSuspend;
    }

    protected override void activateOwn()
    {
        base.activateOwn();

        AI.CommonGoal.Action action = new AI.CommonGoal.Action();
        action.ActionCode = Em5520ActionCode.SuspendAttackStart.new_();

        SubGoalUpdater.addBasicGoal(action);
    }

    protected override bool processOwn()
    {
        return true;
    }

    protected override void terminateOwn()
    {
        base.terminateOwn();
    }
}

public class DamageWait : Base
{
    public override bool precondition()
    {
        // A target is required because activateOwn reads the target's chest joint.
        return hasTarget() && MyAction.IsDamageWait;
    }

    protected override void activateOwn()
    {
        base.activateOwn();
        Em5520Directive param = Context.CurrentDirective;

        vec3
            chestPos = Context.Target.Transform.getJointByHash(HumanJoint.Hash.Chest).Position;
        float
            dist = MathEx.distanceSq(chestPos, Context.GameObject.Transform.Position);

        // Retreats only when a positive range is set and the target's chest is inside it.
        // Otherwise the flag is cleared and the goal succeeds at once without moving.
        if (param.MyDamageWaitParam.DamageDistRange > 0.0f &&
            dist < MathEx.sq(param.MyDamageWaitParam.DamageDistRange))
        {
            // Horizontal unit vector from this enemy toward the target. y is zeroed before
            // normalizing so the retreat stays level.
            vec3
                vecTargetToMe = Context.Target.Transform.Position - Context.GameObject.Transform.Position;
            vecTargetToMe.y = 0.0f;
            vecTargetToMe = MathEx.normalizeFast(vecTargetToMe);

            // Point DamageDistRange away from the chest, on this enemy's side. Example: chest
            // (0,1.5,0), self at (1,0,0) and range 3 give the direction (-1,0,0) and posWanted
            // (3,1.5,0).
            vec3
                posWanted = chestPos + (-vecTargetToMe) * param.MyDamageWaitParam.DamageDistRange;

            vec3
                posActual = Collision.Space.findSafePosition(posWanted, 0.2f, vecTargetToMe * 0.1f, vecTargetToMe * -0.1f, -1.0f);

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            {
                VolumeSpaceMoveToPosition
                    moveTo = new VolumeSpaceMoveToPosition(posActual);
                moveTo.moveActionCode = Em5520ActionCode.AppearLeave.new_();
                // Ends on reaching the destination within endDistance, or as soon as the chest
                // lies beyond DamageDistRange, whichever comes first. This handler replaces the
                // default arrival test.
                moveTo.EndHandler = (info) =>
                {
                    float length2 = MathEx.distanceSq(Context.GameObject.Transform.Position, info.FinalTargetPos);
                    if (length2 < MathEx.sq(moveTo.endDistance))
                    {
                        return true;
                    }

                    float dist2 = MathEx.distanceSq(
                            Context.GameObject.Transform.Position,
                            Context.Target.Transform.getJointByHash(HumanJoint.Hash.Chest).Position);

                    if (dist2 > MathEx.sq(param.MyDamageWaitParam.DamageDistRange))
                    {
                        return true;
                    }

                    return false;
                };

                // Success also clears IsDamageWait, which makes this goal ineligible and lets
                // Attack's precondition pass again.
                moveTo.SuccessHandler += () =>
                {
                    sendSuccessEvent();
                    MyAction.IsDamageWait = false;
                };

                SubGoalUpdater.addBasicGoal(moveTo);
            }
        }
        else
        {
            MyAction.IsDamageWait = false;
            sendSuccessEvent();
        }
    }

    protected override bool processOwn()
    {
        return false;
    }
}

}
