/*
 * Defines em2100's motion-driven actions: three strafing walks at different speeds, a jog, a pivot
 * turn, a generic damage reaction and a staged light-damage reaction. Each action class reports an
 * action number and a command ID, and its request starts a tagged motion. In registerProcess it
 * binds animation groups to its tag hashes and installs Enter, Run and Exit handlers. The movement
 * actions steer toward their command's direction on each Run tick and flip a flag on Enter and
 * Exit, so other code can see whether the motion is active. DamageLight chains three motions
 * itself and ends only when the last one finishes.
 */
using System;
using via;
using via.attribute;
using via.motion;

namespace app.Em2100.Action
{
    /// <summary>
    /// Normal-speed strafe walk. Unlike WalkSlow and WalkFast, it starts through requestWalkAction
    /// instead of requestAction and follows the shared Walk command from CommonID.
    /// </summary>
    public class Walk : Move
    {
        public override int ID
        {
            get { return (int)ActionNo.Walk; }
        }

        public override uint commandID
        {
            get { return Command.CommonID.Walk; }
        }

        public bool IsWalk { get; private set; }
        public bool IsFast { get; private set; }
        public bool IsSlow { get; private set; }


        public override void setup(GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);
        }

        /// <summary>
        /// actionCode is ignored, so every request starts the same NormalStrafe tag.
        /// </summary>
        public override bool request(ActionCode actionCode)
        {
            return requestWalkAction(Tag.NormalStrafe);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // Binds one scared-strafe motion group per diagonal direction to the tag.
            BasicAnimController.registerStrafeAction(
                Tag.NormalStrafe,
                MotionGroupIDList.em2100.WalkScaredStrafe_LeftFront,
                MotionGroupIDList.em2100.WalkScaredStrafe_RightFront,
                MotionGroupIDList.em2100.WalkScaredStrafe_LeftBack,
                MotionGroupIDList.em2100.WalkScaredStrafe_RightBack);
            // Attaches the normal move-speed animator parameter to the same tag. WalkSlow and
            // WalkFast register their own speed parameters the same way, and that parameter is
            // what sets the three walks apart besides their clips.
            BasicAnimController.registerAnimatorParams(
                Tag.NormalStrafe,
                new BasicAnimationController.AnimatorParam[] { Em2100AnimatorParam.MoveSpeedNormal });
            // Lists the tag that the Enter, Run and Exit handlers below are attached to.
            param.Hashes.Add(Tag.NormalStrafe);
            // IsWalk stays true from entering the tag until its Exit handler runs.
            param.Enter = (MotionDelegate.HandlerArg arg) => {
                IsWalk = true;
            };
            // On each tick, the move heading is turned toward the Walk command at
            // getRotateSpeed(), and the body is turned separately by the BodyDirection command, so
            // heading and facing are steered by different commands.
            param.Run = (MotionDelegate.HandlerArg arg) => {
                updateMoveDirection(commandID,getRotateSpeed());
                updateBodyDirection(Command.CommonID.BodyDirection);
            };
            param.Exit = (MotionDelegate.HandlerArg arg) => {
                IsWalk = false;
            };
        }

        /// <summary>
        /// Tag hash computed once from its name by makeHash and shared by request and
        /// registerProcess.
        /// </summary>
        public class Tag
        {
            public static readonly uint NormalStrafe = MotionDelegate.makeHash("WalkStrafe");
        }
    }

    /// <summary>
    /// Slow variant of the strafe walk, driven by the em2100-specific WalkSlow command, with the
    /// command ID and rotate speed passed straight to requestAction.
    /// </summary>
    public class WalkSlow : Move
    {
        public override int ID
        {
            get { return (int)ActionNo.WalkSlow; }
        }

        public override uint commandID
        {
            get { return Command.Em2100CommandID.WalkSlow; }
        }

        public bool IsWalk { get; private set; }

        public override bool request(ActionCode actionCode)
        {
            return requestAction(Tag.WalkStrafeSlow, commandID, getRotateSpeed());
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            BasicAnimController.registerStrafeAction(
                Tag.WalkStrafeSlow,
                MotionGroupIDList.em2100.WalkScaredSlowStrafe_LeftFront,
                MotionGroupIDList.em2100.WalkScaredSlowStrafe_RightFront,
                MotionGroupIDList.em2100.WalkScaredSlowStrafe_LeftBack,
                MotionGroupIDList.em2100.WalkScaredSlowStrafe_RightBack);
            // The MoveSpeedSlow parameter and the slow clips above are what distinguish this walk
            // from Walk and WalkFast.
            BasicAnimController.registerAnimatorParams(
                Tag.WalkStrafeSlow,
                new BasicAnimationController.AnimatorParam[] { Em2100AnimatorParam.MoveSpeedSlow });
            param.Hashes.Add(Tag.WalkStrafeSlow);
            param.Enter = (MotionDelegate.HandlerArg arg) => {
                IsWalk = true;
            };
            param.Run = (MotionDelegate.HandlerArg arg) => {
                // Same steering as Walk, but the move heading follows this class's own WalkSlow
                // command ID.
                updateMoveDirection(commandID, getRotateSpeed());
                updateBodyDirection(Command.CommonID.BodyDirection);
            };
            param.Exit = (MotionDelegate.HandlerArg arg) => {
                IsWalk = false;
            };
        }

        public class Tag
        {
            public static readonly uint WalkStrafeSlow = MotionDelegate.makeHash("WalkStrafeSlow");
        }
    }

    /// <summary>
    /// Fast variant of the strafe walk, driven by the em2100-specific WalkFast command.
    /// </summary>
    public class WalkFast : Move
    {
        public override int ID
        {
            get { return (int)ActionNo.WalkFast; }
        }

        public override uint commandID
        {
            get { return Command.Em2100CommandID.WalkFast; }
        }

        public bool IsWalk { get; private set; }

        public override bool request(ActionCode actionCode)
        {
            return requestAction(Tag.WalkStrafeFast, commandID, getRotateSpeed());
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            BasicAnimController.registerStrafeAction(
                Tag.WalkStrafeFast,
                MotionGroupIDList.em2100.WalkScaredFastStrafe_LeftFront,
                MotionGroupIDList.em2100.WalkScaredFastStrafe_RightFront,
                MotionGroupIDList.em2100.WalkScaredFastStrafe_LeftBack,
                MotionGroupIDList.em2100.WalkScaredFastStrafe_RightBack);
            // Pairs the fast clips with MoveSpeedFast, the counterpart of MoveSpeedNormal and
            // MoveSpeedSlow in the other walks.
            BasicAnimController.registerAnimatorParams(
                Tag.WalkStrafeFast,
                new BasicAnimationController.AnimatorParam[] { Em2100AnimatorParam.MoveSpeedFast });
            param.Hashes.Add(Tag.WalkStrafeFast);
            param.Enter = (MotionDelegate.HandlerArg arg) => {
                IsWalk = true;
            };
            param.Run = (MotionDelegate.HandlerArg arg) => {
                updateMoveDirection(commandID, getRotateSpeed());
                updateBodyDirection(Command.CommonID.BodyDirection);
            };
            param.Exit = (MotionDelegate.HandlerArg arg) => {
                IsWalk = false;
            };
        }

        public class Tag
        {
            public static readonly uint WalkStrafeFast = MotionDelegate.makeHash("WalkStrafeFast");
        }
    }

    /// <summary>
    /// Forward jog that registers only left and right motion groups through
    /// registerNormalMoveAction, rather than the four diagonal strafe clips the walks use.
    /// </summary>
    public class Jog : Move
    {
        public override int ID
        {
            get { return (int)ActionNo.Jog; }
        }

        public override uint commandID
        {
            get { return Command.CommonID.Jog; }
        }

        public bool IsJog { get; private set; }

        /// <summary>
        /// Fixed value passed in the slot where the walks pass getRotateSpeed(), both in request
        /// and on every Run tick.
        /// </summary>
        private const float JogSpeed = 200f;

        public override bool request(ActionCode actionCode)
        {
            return requestAction(Tag.Jog, commandID, JogSpeed);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            BasicAnimController.registerNormalMoveAction(
                Tag.Jog,
                MotionGroupIDList.em2100.Jog_Left,
                MotionGroupIDList.em2100.Jog_Right);
            param.Hashes.Add(Tag.Jog);
            param.Enter = (MotionDelegate.HandlerArg arg) => {
                IsJog = true;
            };
            param.Run = (MotionDelegate.HandlerArg arg) => {
                updateMoveDirection(commandID, JogSpeed);
                // The body direction follows the Jog command itself rather than BodyDirection, so
                // heading and facing come from the same command.
                updateBodyDirection(commandID);
            };
            param.Exit = (MotionDelegate.HandlerArg arg) => {
                IsJog = false;
            };
        }

        public class Tag
        {
            public static readonly uint Jog = MotionDelegate.makeHash("Jog");
        }
    }

    /// <summary>
    /// In-place pivot turn with left and right scared variants, started at the fixed TurnSpeed.
    /// </summary>
    public class Turn : Base
    {
        public override int ID
        {
            get { return (int)ActionNo.Turn; }
        }

        public override uint commandID
        {
            get { return Command.EnemyCommonID.Turn; }
        }

        private const float TurnSpeed = 200f;

        /// <summary>
        /// Any move action may cut the turn short; every other transition falls back to the base
        /// rule.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            if (isMoveAction(next))
            {
                return true;
            }
            return base.isPermitToNext(next);
        }

        public override bool request(ActionCode actionCode)
        {
            return requestAction(Tag.TurnScared, commandID, TurnSpeed);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            BasicAnimController.registerPivotTurnAction(
                Tag.TurnScared,
                MotionGroupIDList.em2100.PivotTurnScared_Left,
                MotionGroupIDList.em2100.PivotTurnScared_Right);
            param.Hashes.Add(Tag.TurnScared);
            param.Enter = (MotionDelegate.HandlerArg arg) => {
            };
            param.Run = (MotionDelegate.HandlerArg arg) => {
                // Steers by the shared MoveDirection command rather than the Turn command ID used
                // in request, and has no body-direction step.
                updateMoveDirection(Command.CommonID.MoveDirection, TurnSpeed);
            };
            param.Exit = (MotionDelegate.HandlerArg arg) => {
            };
        }

        public class Tag
        {
            public static readonly uint TurnScared = MotionDelegate.makeHash("TurnScared");
        }
    }

    public class Damage : Base
    {
        public override int ID
        {
            get { return (int)ActionNo.Damage; }
        }

        /// <summary>
        /// actionCode.Type is read as this enum's numeric value, so High is 0 and Bottom is 4.
        /// </summary>
        public enum Type
        {
            High,
            Mid,
            Low,
            Rear,
            Bottom,
        }

        public override void setup(GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);
        }

        public override bool request(ActionCode actionCode)
        {
            // Builds the motion FSM state name from the damage type; for example, Type 2 gives
            // "Damage_Low". For a value outside 0 to 4, Enum.GetName returns null and the
            // concatenation yields only "Damage_".
            var stateName = "Damage_" + Enum.GetName(typeof(Type), actionCode.Type);
            return requestMotionFsmState(stateName, Tag.Damage, 20f, false, 0f);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Tag.Damage);
            param.Enter = (MotionDelegate.HandlerArg arg) => {
            };
            param.Run = (MotionDelegate.HandlerArg arg) => {
            };
            param.Exit = (MotionDelegate.HandlerArg arg) => {
            };
        }

        public class Tag
        {
            public static readonly uint Damage = MotionDelegate.makeHash("Damage");
        }
    }

    /// <summary>
    /// Light hit reaction played in three stages (start, loop, end). It lets other actions in only
    /// while ContinueTimer reports isMove.
    /// </summary>
    public class DamageLight : Base
    {
        public override int ID
        {
            get { return (int)ActionNo.DamageLight; }
        }

        public override uint commandID
        {
            get { return Command.CommonID.Attack; }
        }

        /// <summary>
        /// ContinueTimer is armed with this value in start and advanced in process.
        /// </summary>
        private const float ContinueTime = 5f;
        TinyTimer ContinueTimer = new TinyTimer();

        public override void setup(GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);
            // Turns off automatic ending, so the action finishes only when Run sets isActionEnd
            // after the End motion.
            IsAutoActionEnd = false;
        }

        public override bool request(ActionCode actionCode)
        {
            return requestAction(Tag.DamageLightStart);
        }

        public override bool isPermitToNext(ActionCode next)
        {
            // Action number 7 follows the base permission rule; any other next action is allowed
            // only while ContinueTimer.isMove holds.
            if (next.No == 7)
            {
                return base.isPermitToNext(next);
            }
            if (ContinueTimer.isMove)
            {
                return true;
            }
            return false;
        }

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            // Re-arms the timer on every start, counting up toward ContinueTime.
            ContinueTimer.set(ContinueTime, false, TinyTimer.Mode.Up);
        }

        public override void process()
        {
            base.process();
            // Because reset comes before update, a tick where isSatisfy holds restarts the timer
            // instead of advancing it.
            if (isSatisfy) ContinueTimer.reset();
            ContinueTimer.update();
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // Start and End are one-shot motions; Loop is registered as an idle-style motion
            // between them.
            BasicAnimController.registerOneMotionAction(
                Tag.DamageLightStart,
                MotionGroupIDList.em2100.DamageLightStart);
            BasicAnimController.registerOneMotionAction(
                Tag.DamageLightEnd,
                MotionGroupIDList.em2100.DamageLightEnd);
            BasicAnimController.registerIdleAction(
                Tag.DamageLightLoop,
                MotionGroupIDList.em2100.DamageLightLoop);
            // All four tags share the single set of handlers below, which tell the stages apart by
            // arg.TagHash.
            param.Hashes.Add(Tag.DamageLight);
            param.Hashes.Add(Tag.DamageLightStart);
            param.Hashes.Add(Tag.DamageLightLoop);
            param.Hashes.Add(Tag.DamageLightEnd);
            param.Enter = (MotionDelegate.HandlerArg arg) => {
                via.debug.traceLine("Damage Light Enter.");
            };
            param.Run = (MotionDelegate.HandlerArg arg) => {
                // Chains Start, then Loop, then End; each branch requests the next tag once its
                // own motion has finished on the handler's layer.
                if(arg.TagHash == Tag.DamageLightStart)
                {
                    if (MotionMgr.isMotionEnd(arg.LayerIndex))
                    {
                        requestAction(Tag.DamageLightLoop);
                    }
                }
                else if (arg.TagHash == Tag.DamageLightLoop)
                {
                    if (MotionMgr.isMotionEnd(arg.LayerIndex))
                    {
                        requestAction(Tag.DamageLightEnd);
                    }
                }
                else if (arg.TagHash == Tag.DamageLightEnd)
                {
                    if (MotionMgr.isMotionEnd(arg.LayerIndex))
                    {
                        // This is the only place the action ends, since IsAutoActionEnd is off.
                        isActionEnd = true;
                    }
                }
            };
            param.Exit = (MotionDelegate.HandlerArg arg) => {
                via.debug.traceLine("Damage Light Exit.");
            };
        }

        public class Tag
        {
            public static readonly uint DamageLight = MotionDelegate.makeHash("DamageLight");
            public static readonly uint DamageLightStart = MotionDelegate.makeHash("DamageLightStart");
            public static readonly uint DamageLightLoop = MotionDelegate.makeHash("DamageLightLoop");
            public static readonly uint DamageLightEnd = MotionDelegate.makeHash("DamageLightEnd");
        }

    }
}
