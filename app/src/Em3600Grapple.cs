/*
 * Runs the grapple behavior of an enemy by attaching handlers to motion tags. Each process method
 * adds one tag hash to the handler parameter and sets some of its Enter, Run, Exit, LateEnter and
 * LateRun lambdas, and doAwake registers the methods through addProcess. For each grapple,
 * startProcess resets the loop counter, the timer and any grapple effect, and fetches the target's
 * status. The tag handlers then set the FSM booleans bEnd, bAttack and bDead, switch
 * movement-controller gravity and adjust flags, pick random messages and pin hand limb constraints
 * to the target's joints. The loop handlers share LoopTimer and LoopCnt, and endProcess and
 * clearVariables undo the flags and FSM variables.
 */
using System;
using via;
using via.motion;
using via.hid;
using via.attribute;
using Mathf = via.math;


namespace app
{
    #region
    public partial class Em3600Grapple
    {
        /// <summary>
        /// Holds one pose row for hand constraints: per hand, a joint hash on the base object plus
        /// a position offset and an Euler angle offset. The loop handlers' tables pass angles
        /// through deg2rad, so the angle offsets hold radians.
        /// </summary>
        public class HandConstParam
        {
            /// <summary>
            /// Hash of the joint on the base object that the right-hand constraint is measured
            /// from; it is resolved with getJointByHash only when a constraint is created.
            /// </summary>
            public uint RHandConstJointHash;
            public uint LHandConstJointHash;
            /// <summary>
            /// Offset from the base joint to the constrained hand, given in the joint's space as
            /// consumed by Humanoid.LimbConstraint.
            /// </summary>
            public vec3 RightHandOffsetPos;
            public vec3 LeftHandOffsetPos;
            public vec3 RightHandOffsetAngle;
            public vec3 LeftHandOffsetAngle;
            /// <summary>
            /// The parameters come in right-hand-first order, so the first joint, position and
            /// angle of each table row feed the right hand. For example, row 0 of the Cell table
            /// sets RHandConstJointHash to L_Shin and LHandConstJointHash to R_Shin.
            /// </summary>
            public HandConstParam(
                uint RHandConstJointNameHash, 
                vec3 RHandOffsetPos, 
                vec3 RHandOffsetAngle,
                uint LHandConstJointNameHash,
                vec3 LHandOffsetPos,
                vec3 LHandOffsetAngle
            )
            {
                this.RHandConstJointHash = RHandConstJointNameHash;
                this.LHandConstJointHash = LHandConstJointNameHash;
                this.RightHandOffsetPos = RHandOffsetPos;
                this.LeftHandOffsetPos = LHandOffsetPos;
                this.RightHandOffsetAngle = RHandOffsetAngle;
                this.LeftHandOffsetAngle = LHandOffsetAngle;
            }
            /// <summary>
            /// Builds the HandL constraint from the left-hand triple; the loop handlers pass this
            /// enemy as targetObj and the grappled TargetObj as baseObj.
            /// </summary>
            public Humanoid.LimbConstraint createLimbConstraintL(GameObject targetObj, GameObject baseObj)
            {
                return createLimbConstraint(targetObj, Humanoid.LimbType.HandL, baseObj, LHandConstJointHash, LeftHandOffsetPos, LeftHandOffsetAngle);
            }
            public Humanoid.LimbConstraint createLimbConstraintR(GameObject targetObj, GameObject baseObj)
            {
                return createLimbConstraint(targetObj, Humanoid.LimbType.HandR, baseObj, RHandConstJointHash, RightHandOffsetPos, RightHandOffsetAngle);
            }
            /// <summary>
            /// Resolves the base joint on baseObj's transform, then pins the given hand limb of
            /// targetObj to that joint with the offsets. A new LimbConstraint is created on every
            /// call, and the caller stores it and updates it each frame.
            /// </summary>
            private Humanoid.LimbConstraint createLimbConstraint(GameObject targetObj, Humanoid.LimbType type, GameObject baseObj, uint baseJointHash, vec3 offsetPos, vec3 offsetAngle)
            {
                Joint baseJoint = baseObj.Transform.getJointByHash(baseJointHash);
                return new Humanoid.LimbConstraint(targetObj, type, baseJoint, offsetPos, offsetAngle);
            }
        }
    }
    #endregion

    // ぽちまた
    [MenuCategory("Behavior/Enemy/Em3600/")]
    public partial class Em3600Grapple : EnemyGrappleBase
    {
        // Hash
        public class Hash : GrappleBase.Hash
        {
            /// <summary>
            /// Tag hashes for the motion segments handled below; each process method adds exactly
            /// one of these to its param.Hashes.
            /// </summary>
            public class Tag : GrappleBase.Hash.Tag
            {
                public static readonly uint Throw          = MotionDelegate.makeHash("Throw");
                public static readonly uint MountStart     = MotionDelegate.makeHash("MountStart");
                public static readonly uint MountEndBefore = MotionDelegate.makeHash("MountEndBefore");
                public static readonly uint MountEnd       = MotionDelegate.makeHash("MountEnd");
                public static readonly uint MountDeadEnd   = MotionDelegate.makeHash("MountDeadEnd");
                public static readonly uint DropStart      = MotionDelegate.makeHash("DropStart");
                public static readonly uint DropEndBefore  = MotionDelegate.makeHash("DropEndBefore");
                public static readonly uint DropEnd        = MotionDelegate.makeHash("DropEnd");
                public static readonly uint DropDeadEnd    = MotionDelegate.makeHash("DropDeadEnd");
                public static readonly uint CellStart      = MotionDelegate.makeHash("CellStart");
                public static readonly uint CellLoop       = MotionDelegate.makeHash("CellLoop");
                public static readonly uint CellUp         = MotionDelegate.makeHash("CellUp");
                public static readonly uint CellEatEnd     = MotionDelegate.makeHash("CellEatEnd");
                public static readonly uint CellEnd        = MotionDelegate.makeHash("CellEnd");
                public static readonly uint CellDeadEnd    = MotionDelegate.makeHash("CellDeadEnd");
                public static readonly uint ChokeStart     = MotionDelegate.makeHash("ChokeStart");
                public static readonly uint ChokeLoop      = MotionDelegate.makeHash("ChokeLoop");
                public static readonly uint ChokeUp        = MotionDelegate.makeHash("ChokeUp");
                public static readonly uint ChokeDownEnd   = MotionDelegate.makeHash("ChokeDownEnd");
                public static readonly uint ChokeEnd       = MotionDelegate.makeHash("ChokeEnd");
                public static readonly uint ChokeDeadEnd   = MotionDelegate.makeHash("ChokeDeadEnd");
                public static readonly uint FloorStart     = MotionDelegate.makeHash("FloorStart");
                public static readonly uint FloorLoop      = MotionDelegate.makeHash("FloorLoop");
                public static readonly uint FloorUp        = MotionDelegate.makeHash("FloorUp");
                public static readonly uint FloorEatEnd    = MotionDelegate.makeHash("FloorEatEnd");
                public static readonly uint FloorEnd       = MotionDelegate.makeHash("FloorEnd");
                public static readonly uint FloorDeadEnd   = MotionDelegate.makeHash("FloorDeadEnd");
                public static readonly uint WindowStart    = MotionDelegate.makeHash("WindowStart");
                public static readonly uint WindowLoop     = MotionDelegate.makeHash("WindowLoop");
                public static readonly uint WindowUp       = MotionDelegate.makeHash("WindowUp");
                public static readonly uint WindowEatEnd   = MotionDelegate.makeHash("WindowEatEnd");
                public static readonly uint WindowEnd      = MotionDelegate.makeHash("WindowEnd");
                public static readonly uint WindowDeadEnd  = MotionDelegate.makeHash("WindowDeadEnd");
                public static readonly uint RaiseStart     = MotionDelegate.makeHash("RaiseStart");
                public static readonly uint RaiseLoop      = MotionDelegate.makeHash("RaiseLoop");
                public static readonly uint RaiseEnd       = MotionDelegate.makeHash("RaiseEnd");
                public static readonly uint RaiseThrowEnd  = MotionDelegate.makeHash("RaiseThrowEnd");
            }
            /// <summary>
            /// Hashes of motion FSM variables that are written through setBoolToJackFsmBoth or
            /// setBoolToMotionFsmVariable and reset in clearVariables.
            /// </summary>
            public class Fsm : GrappleBase.Hash.Fsm
            {
                public static readonly uint bEnd = MotionDelegate.makeHash("bEnd");

                public static readonly uint bAttack = MotionDelegate.makeHash("bAttack");

                public static readonly uint bDead = MotionDelegate.makeHash("bDead");

                public static readonly uint fLoopBlendRate = MotionDelegate.makeHash("fLoopBlendRate");
                
            }
        }

        #region Monster Common Action
        /// <summary>
        /// Throw handler: on entering the tag, shows a throw message. During the run, once the
        /// common lerp is active, it sets up the safe-space search a single time for that entry.
        /// </summary>
        public void processThrow(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.Throw);

            // Local captured by both lambdas, so it persists between Enter and Run of the same
            // handler. Enter clears it so that each new entry into the tag sets the safe space up
            // again exactly once.
            bool IsSafeSpaceSetUp = false;
            param.Enter = arg => 
            {
                IsSafeSpaceSetUp = false;
                MyAction.setRandomMessage(ref MyAction.messageListPack.ThrowMessage, true, true);
            };
            param.Run = arg => 
            {
                // Waits for the common lerp before running the setup; the flag stops
                // setupSafeSpaceParam from being called again on later frames of the same entry.
                if (MyStatus.IsCommonLerp && !IsSafeSpaceSetUp)
                {
                    float radius = this.MyAction.movementController.OriginalControllerRadius;
                    // The search uses a 0.5 step, the original controller radius, a point 4 units
                    // along Z, and PI2 (2π, a full turn) as the angle range.
                    this.setupSafeSpaceParam(SafeSpaceParam.FindType.Direction, 0.5f, radius, vec3.AxisZ * 4.0f, vec3.Zero, math.PI2, SafeSpaceParam.BaseObjectType.Default);
                    IsSafeSpaceSetUp = true;
                }
            };
        }

        /// <summary>
        /// Mount entry: clears bEnd and bAttack on both FSMs (this enemy and the jacked target), so
        /// values left from an earlier pass don't end or attack the new mount at once.
        /// </summary>
        public void processMountStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.MountStart);

            param.Enter = arg => 
            {
                setBoolToJackFsmBoth(Hash.Fsm.bEnd, false);
                setBoolToJackFsmBoth(Hash.Fsm.bAttack, false);
                MyAction.setRandomMessage(ref MyAction.messageListPack.MountStartMessage, true, true);
            };
        }

        /// <summary>
        /// Polls the target every frame of the segment. When the target is dead, it raises bDead
        /// only on this enemy's own motion FSM, not on both FSMs as the loop handlers do.
        /// </summary>
        public void processMountEndBefore(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.MountEndBefore);

            param.Run = arg =>
            {
                if (MyTargetStatus.IsDead) {
                    MotionManager.setBoolToMotionFsmVariable(Hash.Fsm.bDead, true);
                }
            };
        }

        public void processMountEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.MountEnd);
        }

        public void processMountDeadEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.MountDeadEnd);
        }
        #endregion

        #region Cell
        
        /// <summary>
        /// Cell entry: drops the enemy under gravity, then lerps it onto the current sneak-attack
        /// hole while the grapple lerp runs. The PressSkip id added on Enter is removed again on
        /// Exit.
        /// </summary>
        public void processCellStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.CellStart);

            vec3 startPos = vec3.Zero;

            // Turns on gravity and falling with adjust off, and adds the PressSkip request to the
            // hit controller for the length of this segment. It then starts the grapple effect,
            // which CellEnd, CellEatEnd and CellDeadEnd finish.
            param.Enter = arg =>
            {
                this.MovementController.IsUseGravity = true;
                this.MovementController.IsAdjust = false;
                this.MovementController.isApplyGravityForEvent = true;
                this.MovementController.IsFall = true;
                this.MyAction.hitController.addRequestSkipId(Em3600SkipId.PressSkip);

                requestGrappleEffect();
                startPos = this.GameObject.Transform.Position;
                MyAction.setRandomMessage(ref MyAction.messageListPack.CellStartMessage, true, true);
            };
            param.Run = arg =>
            {
                // Two phases. Before the grapple lerp, the else branch sets IsAdjust once IsFall
                // is false. When the lerp starts, the first frame sees IsAdjust and turns adjust,
                // fall and gravity off, so the manual placement below is not fought by gravity.
                if (MyStatus.IsGrappleLerp)
                {
                    if (this.MovementController.IsAdjust)
                    {
                        this.MovementController.IsAdjust = false;
                        this.MovementController.IsFall = false;
                        this.MovementController.IsUseGravity = false;
                    }

                    // Placement only happens while a current sneak-attack hole is present; without
                    // one the enemy keeps its position and rotation.
                    var holePart = MyThink.currentMotherHoleInfo.currentSneakAttackHole;
                    if (holePart)
                    {
                        var m_pos = holePart.GameObject.Transform.Position;
                        var m_Rot = holePart.GameObject.Transform.Rotation;

                        // The blend factor grows with the motion's progress: rate = clamp01(10 ×
                        // normalizedTime × frameSeconds). For example, at normalized time 0.5 and
                        // 1/60 s per frame, rate ≈ 0.083, so each frame moves the position and
                        // rotation about 8% of the remaining way toward the hole. The clamp keeps
                        // a long frame from overshooting.
                        float time = MotionManager.getMotionNormalizedTime(0);
                        float speed = 10.0f;
                        float rate = MathEx.clamp01(speed * time * Application.ElapsedSecond);
                        vec3 pos = vector.lerp(GameObject.Transform.Position, m_pos, rate);
                        GameObject.Transform.Position = pos;
                        this.GameObject.Transform.Rotation = quaternion.lerp(GameObject.Transform.Rotation, m_Rot, rate);
                    }
                }
                else
                {
                    if (!this.MovementController.IsFall)
                    {
                        this.MovementController.IsAdjust = true;
                    }
                }
            };
            // Removes the skip id added on Enter and clears IsFall, so neither outlives the
            // segment if the motion leaves it before landing.
            param.Exit = arg =>
            {
                this.MyAction.hitController.delRequestSkipId(Em3600SkipId.PressSkip);

                this.MovementController.IsFall = false;
            };
        }

        /// <summary>
        /// Cell loop: arms the loop timer, and when it runs out raises bEnd (plus bDead if the
        /// target is dying). On late entry it pins both hands to the target's legs using the table
        /// row chosen by LoopCnt.
        /// </summary>
        public void processCellLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.CellLoop);

            // Three pose rows, built once when the handler is registered and reused for every
            // entry. Row LoopCnt is used at each LateEnter; LoopCnt starts at 0 in startProcess,
            // so the first Cell loop of a grapple uses row 0, the second uses row 1, and so on.
            HandConstParam[] constList = new HandConstParam[]{
                new HandConstParam(HumanJoint.Hash.L_Shin,  new vec3(0.02842f, -0.37680f, 0.08174f), new vec3(Mathf.deg2rad(-54.355f), Mathf.deg2rad(-17.095f), Mathf.deg2rad(-92.415f)), HumanJoint.Hash.R_Shin,  new vec3(-0.05102f, -0.37985f, 0.05430f), new vec3(Mathf.deg2rad(-47.105f), Mathf.deg2rad(-5.230f), Mathf.deg2rad(96.550f))),
                new HandConstParam(HumanJoint.Hash.L_Shin,  new vec3(0.07820f, -0.12569f, 0.08720f), new vec3(Mathf.deg2rad(-60.458f), Mathf.deg2rad(-19.045f), Mathf.deg2rad(-69.742f)), HumanJoint.Hash.R_Shin,  new vec3(-0.08812f, -0.18654f, 0.04360f), new vec3(Mathf.deg2rad(-51.215f), Mathf.deg2rad(-7.024f) , Mathf.deg2rad(85.209f))),
                new HandConstParam(HumanJoint.Hash.L_Thigh, new vec3(0.05947f, -0.43832f, 0.06883f), new vec3(Mathf.deg2rad(-39.409f), Mathf.deg2rad(9.462f)  , Mathf.deg2rad(-96.122f)), HumanJoint.Hash.R_Thigh, new vec3(-0.07570f, -0.48168f, 0.06941f), new vec3(Mathf.deg2rad(-26.157f), Mathf.deg2rad(-1.591f) , Mathf.deg2rad(83.967f))),
            };
            // Starts LoopTimer counting up to the directive's sneak-mode wait time and clears
            // bEnd, so the FSM stays in the loop until the timer fires.
            param.Enter = arg => 
            {
                var info  = MyThink.currentDirective;
                float waitTime = info.SneakModeParam.LoopWaitTime;
                this.LoopTimer.set(waitTime, false, TinyTimer.Mode.Up);
                this.setBoolToJackFsmBoth(Hash.Fsm.bEnd, false);
            };
            param.Run = arg => 
            {
                // When checkUpdate reports the timer done, bEnd is set on both FSMs so they leave
                // the loop together; bDead is added when the target is dying.
                if (this.LoopTimer.checkUpdate())
                {
                    this.setBoolToJackFsmBoth(Hash.Fsm.bEnd, true);
                    if (isTargetKill())
                    {
                        this.setBoolToJackFsmBoth(Hash.Fsm.bDead, true);
                    }
                }
            };
            // Replaces both stored hand constraints with new ones for this entry, then advances
            // LoopCnt. LoopCnt is shared with the Choke, Floor and Window loops, so their entries
            // also advance it.
            param.LateEnter = arg => 
            {
                this.LimbConstraint_HandL = constList[LoopCnt].createLimbConstraintL(this.GameObject, TargetObj);
                this.LimbConstraint_HandR = constList[LoopCnt].createLimbConstraintR(this.GameObject, TargetObj);
                LoopCnt++;
            };
            // Applies the constraints at full weight every late frame. The null checks cover the
            // stage before any loop's LateEnter has assigned a constraint.
            param.LateRun = arg => 
            {
                if (LimbConstraint_HandL != null) LimbConstraint_HandL.update(1.0f);
                if (LimbConstraint_HandR != null) LimbConstraint_HandR.update(1.0f);
            };

        }
        public void processCellUp(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.CellUp);
        }

        /// <summary>
        /// Eat end of the Cell sequence: drops auto-constraint, so updateProcess turns IsAdjust on
        /// each frame, and chooses a bite message by phase. Exit restores gravity and adjustment
        /// and finishes the effect started in CellStart.
        /// </summary>
        public void processCellEatEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.CellEatEnd);

            param.Enter = arg =>
            {
                // なんとしてもメッセージ出力優先
                isAutoConst = false;
                // In the Angry or Last phase, the high bite list is tried first, otherwise the
                // normal bite list. When the call returns false, the LMFAO list is tried with the
                // second flag true and the third false.
                if ((MyThink.currentPhase == Em3600Think.Phase.Angry) || (MyThink.currentPhase == Em3600Think.Phase.Last)) {
                    if(!MyAction.setRandomMessage(ref MyAction.messageListPack.BiteHighMessage, true, true))
                        MyAction.setRandomMessage(ref MyAction.messageListPack.LMFAOMessage, true, false);
                } else {
                    if(!MyAction.setRandomMessage(ref MyAction.messageListPack.BiteMessage, true, true))
                        MyAction.setRandomMessage(ref MyAction.messageListPack.LMFAOMessage, true, false);
                }

            };
            // Gives the movement controller back gravity and adjustment that CellStart switched
            // off, and finishes the grapple effect.
            param.Exit = arg => 
            {
                this.MovementController.IsUseGravity = true;
                
                finishGrappleEffect();
                this.MovementController.IsAdjust = true;
            };
        }
        
        /// <summary>
        /// Exit undoes the same CellStart state as the other Cell endings (gravity, effect,
        /// adjust), so the enemy is restored whichever ending the FSM takes.
        /// </summary>
        public void processCellDeadEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.CellDeadEnd);

            param.Exit = arg => 
            {
                this.MovementController.IsUseGravity = true;
                finishGrappleEffect();
                this.MovementController.IsAdjust = true;
            };
        }

        /// <summary>
        /// Normal Cell ending: clears auto-constraint on entry, then restores gravity and adjust
        /// and finishes the effect on exit.
        /// </summary>
        public void processCellEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.CellEnd);

            param.Enter = arg => 
            {
                isAutoConst = false;
            };
            param.Exit = arg =>
            {
                this.MovementController.IsUseGravity = true;
                this.MovementController.IsAdjust = true;
                finishGrappleEffect();
            };
        }

        #endregion

        #region Choke
        /// <summary>
        /// Choke entry: sets auto-constraint, which stops updateProcess from forcing IsAdjust, and
        /// disables gravity. ChokeDownEnd and ChokeEnd turn gravity back on when they exit.
        /// </summary>
        public void processChokeStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChokeStart);

            param.Enter = arg => 
            {
                isAutoConst = true;
                this.MovementController.IsUseGravity = false;
                MyAction.setRandomMessage(ref MyAction.messageListPack.ChokeStartMessage, true, true);
            };
        }
        
        /// <summary>
        /// Choke loop: the same timer and constraint flow as the Cell loop, but both hands are
        /// pinned to the target's Neck joint.
        /// </summary>
        public void processChokeLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChokeLoop);

            // Rows differ only by small offsets, so which row LoopCnt selects changes the pose
            // only slightly.
            HandConstParam[] constList = new HandConstParam[]{
                new HandConstParam(HumanJoint.Hash.Neck,  new vec3( 0.07051f,  -0.01207f,  0.15948f),  new vec3(Mathf.deg2rad(-51.639f), Mathf.deg2rad(-40.590f)  , Mathf.deg2rad(-58.621f)),  HumanJoint.Hash.Neck,  new vec3(-0.07526f, -0.01274f, 0.12940f), new vec3(Mathf.deg2rad(-39.776f), Mathf.deg2rad(38.456f), Mathf.deg2rad(65.796f))),
                new HandConstParam(HumanJoint.Hash.Neck,  new vec3( 0.07008f,  -0.01207f,  0.15967f),  new vec3(Mathf.deg2rad(-51.639f), Mathf.deg2rad(-40.743f)  , Mathf.deg2rad(-58.621f)),  HumanJoint.Hash.Neck,  new vec3(-0.07562f, -0.01274f, 0.12922f), new vec3(Mathf.deg2rad(-39.776f), Mathf.deg2rad(38.304f), Mathf.deg2rad(65.793f))),
                new HandConstParam(HumanJoint.Hash.Neck,  new vec3( 0.07048f,  -0.01213f,  0.15946f),  new vec3(Mathf.deg2rad(-51.639f), Mathf.deg2rad(-40.590f)  , Mathf.deg2rad(-58.621f)),  HumanJoint.Hash.Neck,  new vec3(-0.07534f, -0.01275f, 0.12947f), new vec3(Mathf.deg2rad(-39.776f), Mathf.deg2rad(38.456f), Mathf.deg2rad(65.796f))),
            };
            param.Enter = arg => 
            {
                var info  = MyThink.currentDirective;
                // Takes its wait time from the normal-mode choke parameters, while the Cell, Floor
                // and Window loops read the sneak-mode value.
                float waitTime = info.NormalModeParam.Choke.LoopWaitTime;
                LoopTimer.set(waitTime, false, TinyTimer.Mode.Up);
                setBoolToJackFsmBoth(Hash.Fsm.bEnd, false);
            };
            param.Run = arg =>
            {
                if (this.LoopTimer.checkUpdate()) 
                {
                    this.setBoolToJackFsmBoth(Hash.Fsm.bEnd, true);
                    if (isTargetKill())
                    {
                        this.setBoolToJackFsmBoth(Hash.Fsm.bDead, true);
                    }
                } 
            };
            param.LateEnter = arg => 
            {
                this.LimbConstraint_HandL = constList[LoopCnt].createLimbConstraintL(this.GameObject, TargetObj);
                this.LimbConstraint_HandR = constList[LoopCnt].createLimbConstraintR(this.GameObject, TargetObj);
                LoopCnt++;
            };
            param.LateRun = arg => 
            {
                if (LimbConstraint_HandL != null) LimbConstraint_HandL.update(1.0f);
                if (LimbConstraint_HandR != null) LimbConstraint_HandR.update(1.0f);
            };
        }

        public void processChokeUp(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChokeUp);
        }
        
        /// <summary>
        /// Down end of the Choke sequence: picks a bite message by phase, with the same fallback as
        /// the other eat ends. On exit it restores gravity, and requests game over when the target
        /// is dead.
        /// </summary>
        public void processChokeDownEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChokeDownEnd);

            param.Enter = arg =>
            {
                if ((MyThink.currentPhase == Em3600Think.Phase.Angry) || (MyThink.currentPhase == Em3600Think.Phase.Last)) {
                    if(!MyAction.setRandomMessage(ref MyAction.messageListPack.BiteHighMessage, true, true))
                        MyAction.setRandomMessage(ref MyAction.messageListPack.LMFAOMessage, true, false);
                } else {
                    if(!MyAction.setRandomMessage(ref MyAction.messageListPack.BiteMessage, true, true))
                        MyAction.setRandomMessage(ref MyAction.messageListPack.LMFAOMessage, true, false);
                }

            };
            param.Exit = arg => 
            {
                this.MovementController.IsUseGravity = true;
                
                // Checked on exit rather than on entry, so the game-over request comes after the
                // full down-end motion has played.
                if (MyTargetStatus.IsDead) requestGameOver();
            };
        }
        public void processChokeDeadEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChokeDeadEnd);

        }


        public void processChokeEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChokeEnd);

            param.Exit = arg => 
            {
                this.MovementController.IsUseGravity = true;
            };
        }

        #endregion
        
        #region Drop
        /// <summary>
        /// Drop entry: aligns the movement root's up axis with the enemy's current up. DropEnd and
        /// DropDeadEnd set it back to world Y on exit. It reuses the mount start message list.
        /// </summary>
        public void processDropStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.DropStart);

            param.Enter = arg => 
            {
                this.MovementController.setRootAxisY(GameObject.Transform.AxisY);
                MyAction.setRandomMessage(ref MyAction.messageListPack.MountStartMessage, true, true);
            };
        }
        
        /// <summary>
        /// Same polling as MountEndBefore: a dead target raises bDead on this enemy's own FSM, so
        /// the FSM can branch to the dead ending.
        /// </summary>
        public void processDropEndBefore(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.DropEndBefore);

            param.Run = arg =>
            {
                if (MyTargetStatus.IsDead) {
                    MotionManager.setBoolToMotionFsmVariable(Hash.Fsm.bDead, true);
                }
            };
        }

        /// <summary>
        /// Restores the world up axis on exit, undoing DropStart; entry clears auto-constraint so
        /// updateProcess brings IsAdjust back.
        /// </summary>
        public void processDropEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.DropEnd);

            param.Enter = arg => 
            {
                isAutoConst = false;
            };
            param.Exit = arg => 
            {
                this.MovementController.setRootAxisY(vec3.AxisY);
            };
        }

        /// <summary>
        /// Same restoration as DropEnd, so the root axis is reset whichever ending is taken.
        /// </summary>
        public void processDropDeadEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.DropDeadEnd);

            param.Enter = arg => 
            {
                isAutoConst = false;
            };
            param.Exit = arg => 
            {
                this.MovementController.setRootAxisY(vec3.AxisY);
            };
        }

        #endregion

        #region Floor
        /// <summary>
        /// Floor entry: disables gravity for the floor sequence. The exits of FloorEatEnd,
        /// FloorDeadEnd and FloorEnd each set it back.
        /// </summary>
        public void processFloorStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.FloorStart);

            param.Enter = arg => 
            {
                this.MovementController.IsUseGravity = false;
                MyAction.setRandomMessage(ref MyAction.messageListPack.FloorStartMessage, true, true);
            };
        }
        
        /// <summary>
        /// Floor loop: timer flow matches the other loops, but only one hand is constrained.
        /// </summary>
        public void processFloorLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.FloorLoop);

            // LateEnter builds only the right-hand constraint, so of each row only the first
            // triple (L_Shin or L_Thigh with its offsets) is applied.
            HandConstParam[] constList = new HandConstParam[]{
                new HandConstParam(HumanJoint.Hash.L_Shin,  new vec3(-0.02799f, -0.39642f,  0.09748f),  new vec3(Mathf.deg2rad(-35.592f), Mathf.deg2rad(-91.831f)  , Mathf.deg2rad(-65.113f)),  HumanJoint.Hash.root,  vec3.Zero, vec3.Zero),
                new HandConstParam(HumanJoint.Hash.L_Shin,  new vec3( 0.00933f, -0.23590f,  0.09143f),  new vec3(Mathf.deg2rad(-45.741f), Mathf.deg2rad(-43.745f)  , Mathf.deg2rad(-88.456f)),  HumanJoint.Hash.root,  vec3.Zero, vec3.Zero),
                new HandConstParam(HumanJoint.Hash.L_Thigh, new vec3(-0.03045f, -0.26956f,  0.14893f),  new vec3(Mathf.deg2rad(-33.076f), Mathf.deg2rad(-69.058f)  , Mathf.deg2rad(-89.928f)),  HumanJoint.Hash.root,  vec3.Zero, vec3.Zero),
            };

            param.Enter = arg => 
            {
                var info  = MyThink.currentDirective;
                float waitTime = info.SneakModeParam.LoopWaitTime;
                LoopTimer.set(waitTime, false, TinyTimer.Mode.Up);
                setBoolToJackFsmBoth(Hash.Fsm.bEnd, false);
            };
            param.Run = arg => 
            {
                if (this.LoopTimer.checkUpdate() ) 
                {
                    this.setBoolToJackFsmBoth(Hash.Fsm.bEnd, true);
                    if (isTargetKill())
                    {
                        this.setBoolToJackFsmBoth(Hash.Fsm.bDead, true);
                    }
                } 
            };
            // Leaves LimbConstraint_HandL as it is and advances the shared LoopCnt like the
            // two-hand loops.
            param.LateEnter = arg => 
            {
                this.LimbConstraint_HandR = constList[LoopCnt].createLimbConstraintR(this.GameObject, TargetObj);
                LoopCnt++;
            };
            // Updates only the right-hand constraint at full weight, matching what LateEnter
            // built.
            param.LateRun = arg => 
            {
                if (LimbConstraint_HandR != null) LimbConstraint_HandR.update(1.0f);
            };

        }
        public void processFloorUp(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.FloorUp);
        }

        /// <summary>
        /// Chooses the bite message by phase with the LMFAO fallback, and restores gravity on exit,
        /// undoing FloorStart.
        /// </summary>
        public void processFloorEatEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.FloorEatEnd);

            param.Enter = arg =>
            {
                if ((MyThink.currentPhase == Em3600Think.Phase.Angry) || (MyThink.currentPhase == Em3600Think.Phase.Last)) {
                    if(!MyAction.setRandomMessage(ref MyAction.messageListPack.BiteHighMessage, true, true))
                        MyAction.setRandomMessage(ref MyAction.messageListPack.LMFAOMessage, true, false);
                } else {
                    if(!MyAction.setRandomMessage(ref MyAction.messageListPack.BiteMessage, true, true))
                        MyAction.setRandomMessage(ref MyAction.messageListPack.LMFAOMessage, true, false);
                }

            };
            param.Exit = arg => 
            {
                this.MovementController.IsUseGravity = true;
            };
        }
        /// <summary>
        /// Restores gravity on exit, undoing FloorStart.
        /// </summary>
        public void processFloorDeadEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.FloorDeadEnd);

            param.Exit = arg => 
            {
                this.MovementController.IsUseGravity = true;
            };
        }
        /// <summary>
        /// Restores gravity on exit, the same as the other Floor endings.
        /// </summary>
        public void processFloorEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.FloorEnd);
            param.Exit = arg =>
            {
                this.MovementController.IsUseGravity = true;
            };
        }
        #endregion

        #region Window
        public void processWindowStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.WindowStart);

            param.Enter = arg => 
            {   
                MyAction.setRandomMessage(ref MyAction.messageListPack.WindowStartMessage, true, true);
            };
        }
        
        /// <summary>
        /// Window loop: the same two-hand flow as the Cell loop, with both hands pinned to the
        /// target's shins.
        /// </summary>
        public void processWindowLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.WindowLoop);

            HandConstParam[] constList = new HandConstParam[]{
                new HandConstParam(HumanJoint.Hash.L_Shin,  new vec3( 0.01704f, -0.34349f, 0.10704f), new vec3(Mathf.deg2rad(-78.638f), Mathf.deg2rad(  9.454f), Mathf.deg2rad(-116.678f)), HumanJoint.Hash.R_Shin,  new vec3(0.04447f, -0.33744f,  0.10190f), new vec3(Mathf.deg2rad(-79.093f), Mathf.deg2rad( 10.300f), Mathf.deg2rad(128.139f))),
                new HandConstParam(HumanJoint.Hash.L_Shin,  new vec3( 0.01728f, -0.21486f, 0.10784f), new vec3(Mathf.deg2rad(-77.986f), Mathf.deg2rad( 10.584f), Mathf.deg2rad(-122.139f)), HumanJoint.Hash.R_Shin,  new vec3(0.04404f, -0.26614f,  0.10118f), new vec3(Mathf.deg2rad(-79.960f), Mathf.deg2rad( 14.945f), Mathf.deg2rad(122.605f))),
                new HandConstParam(HumanJoint.Hash.L_Shin,  new vec3( 0.02198f, -0.14433f, 0.10065f), new vec3(Mathf.deg2rad(-61.431f), Mathf.deg2rad(-27.832f), Mathf.deg2rad( -87.245f)), HumanJoint.Hash.R_Shin,  new vec3(-0.03536f, -0.17621f, 0.08215f), new vec3(Mathf.deg2rad(-53.353f), Mathf.deg2rad( 15.416f), Mathf.deg2rad(98.314f))),
            };
            // Uses the sneak-mode wait time and clears bEnd, so the loop lasts until the timer
            // fires.
            param.Enter = arg =>
            {
                var info  = MyThink.currentDirective;
                float waitTime = info.SneakModeParam.LoopWaitTime;
                LoopTimer.set(waitTime, false, TinyTimer.Mode.Up);
                setBoolToJackFsmBoth(Hash.Fsm.bEnd, false);
            };
            param.Run = arg => 
            {
                if (this.LoopTimer.checkUpdate()) {
                    this.setBoolToJackFsmBoth(Hash.Fsm.bEnd, true);
                    if (isTargetKill())
                    {
                        this.setBoolToJackFsmBoth(Hash.Fsm.bDead, true);
                    }
                }
            };

            // Selects the row by the shared LoopCnt, replaces both stored constraints, then
            // advances the counter.
            param.LateEnter = arg =>
            {
                this.LimbConstraint_HandL = constList[LoopCnt].createLimbConstraintL(this.GameObject, TargetObj);
                this.LimbConstraint_HandR = constList[LoopCnt].createLimbConstraintR(this.GameObject, TargetObj);
                LoopCnt++;
            };
            param.LateRun = arg =>
            {
                if (LimbConstraint_HandL != null) LimbConstraint_HandL.update(1.0f);
                if (LimbConstraint_HandR != null) LimbConstraint_HandR.update(1.0f);
            };
        }
        
        public void processWindowUp(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.WindowUp);
        }

        /// <summary>
        /// Chooses the bite message by phase with the LMFAO fallback; this eat end changes no
        /// movement flags.
        /// </summary>
        public void processWindowEatEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.WindowEatEnd);

            param.Enter = arg =>
            {
                if ((MyThink.currentPhase == Em3600Think.Phase.Angry) || (MyThink.currentPhase == Em3600Think.Phase.Last)) {
                    if(!MyAction.setRandomMessage(ref MyAction.messageListPack.BiteHighMessage, true, true))
                        MyAction.setRandomMessage(ref MyAction.messageListPack.LMFAOMessage, true, false);
                } else {
                    if(!MyAction.setRandomMessage(ref MyAction.messageListPack.BiteMessage, true, true))
                        MyAction.setRandomMessage(ref MyAction.messageListPack.LMFAOMessage, true, false);
                }

            };
        }
        public void processWindowDeadEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.WindowDeadEnd);
        }

        public void processWindowEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.WindowEnd);
        }
   

        #endregion

        #region Raise
        /// <summary>
        /// Raise entry: sets auto-constraint and clears bEnd and bAttack on both FSMs, so the loop
        /// starts without a pending end or attack.
        /// </summary>
        public void processRaiseStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RaiseStart);

            param.Enter = arg =>
            {
                isAutoConst = true;
                setBoolToJackFsmBoth(Hash.Fsm.bEnd, false);
                setBoolToJackFsmBoth(Hash.Fsm.bAttack, false);
            };

        }
        /// <summary>
        /// Raise loop: waits the normal-mode raise time, then raises bEnd on both FSMs. It has no
        /// dying check and no limb constraints.
        /// </summary>
        public void processRaiseLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RaiseLoop);

            param.Enter = arg =>
            {
                var info = MyThink.currentDirective;
                LoopTimer.set(info.NormalModeParam.Raise.LoopWaitTime, false, TinyTimer.Mode.Up);
            };
            param.Run = arg =>
            {
                if (LoopTimer.checkUpdate())
                {
                    this.setBoolToJackFsmBoth(Hash.Fsm.bEnd, true);
                }
            };
        }

        public void processRaiseEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RaiseEnd);
        }

        public void processRaiseThrowEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RaiseThrowEnd);
        }
        #endregion

        /// <summary>
        /// Fetched in doAwake from the same GameObject; it supplies the current directive, phase
        /// and mother-hole info used by the handlers.
        /// </summary>
        protected Em3600Think MyThink;

        /// <summary>
        /// Source of message lists, the movement and hit controllers, the effect manager and shell
        /// creation.
        /// </summary>
        protected Em3600ActionController MyAction;

        /// <summary>
        /// Obtained through an as-cast in doAwake, so it is null when the action controller's
        /// look-at controller is a different type.
        /// </summary>
        protected Em3600LookAtController MyLookAt;

        protected IEm3600Status MyStatus;

        protected CreatedEffectContainer GrappleEffect;

        /// <summary>
        /// Status of the grappled target, fetched anew in each startProcess because TargetObj
        /// changes per grapple.
        /// </summary>
        protected IPlayerStatus MyTargetStatus;

        /// <summary>
        /// Constraints pinning this enemy's hands to the target, created in the loop handlers'
        /// LateEnter and applied in their LateRun.
        /// </summary>
        private Humanoid.LimbConstraint LimbConstraint_HandL = null;
        private Humanoid.LimbConstraint LimbConstraint_HandR = null;
        /// <summary>
        /// Shared by all loop handlers; each one re-arms it on Enter, and startProcess resets it.
        /// </summary>
        private TinyTimer LoopTimer = new TinyTimer();
        private PosLerp SafePosLerp = new PosLerp();

        /// <summary>
        /// Index into the loop handlers' three-row pose tables. It is zeroed in startProcess and
        /// incremented at each loop LateEnter.
        /// </summary>
        private int LoopCnt = 0;

        /// <summary>
        /// Prefab set as data; createCellGrappleDeadBody does nothing unless both the left and
        /// right prefabs are assigned.
        /// </summary>
        [via.attribute.DataMemberAttribute]
        private via.Prefab GrappleCellPlayerDeadBody_Left;
        
        [via.attribute.DataMemberAttribute]
        private via.Prefab GrappleCellPlayerDeadBody_Right;

        /// <summary>
        /// Instances spawned by createCellGrappleDeadBody; while both exist, updateProcess moves
        /// them to the Null_Offset joint every frame.
        /// </summary>
        private via.GameObject PlDeadBody_Left;
        private via.GameObject PlDeadBody_Right;

        /// <summary>
        /// Registers the tag handlers after the base setup, then caches the status, think, action
        /// and look-at components from this GameObject.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            addProcess(processThrow);
            // Mount
            addProcess(processMountStart);
            addProcess(processMountEndBefore);
            addProcess(processMountEnd);
            addProcess(processMountDeadEnd);
            // Cell
            addProcess(processCellStart);
            addProcess(processCellLoop);
            addProcess(processCellUp);
            addProcess(processCellEnd);
            addProcess(processCellEatEnd);
            addProcess(processCellDeadEnd);
            // Drop
            addProcess(processDropStart);
            addProcess(processDropEndBefore);
            addProcess(processDropEnd);
            addProcess(processDropDeadEnd);
            // Choke
            addProcess(processChokeStart);
            addProcess(processChokeLoop);
            addProcess(processChokeUp);
            addProcess(processChokeEnd);
            addProcess(processChokeDownEnd);
            // Floor
            addProcess(processFloorStart);
            addProcess(processFloorLoop);
            addProcess(processFloorUp);
            addProcess(processFloorEnd);
            addProcess(processFloorEatEnd);
            // Window
            addProcess(processWindowStart);
            addProcess(processWindowLoop);
            addProcess(processWindowUp);
            addProcess(processWindowEnd);
            addProcess(processWindowEatEnd);
            // Raise
            addProcess(processRaiseStart);
            addProcess(processRaiseLoop);
            addProcess(processRaiseEnd);
            addProcess(processRaiseThrowEnd);

            MyStatus = Util.getCharacterStatus<IEm3600Status>(GameObject);
            MyThink = GameObject.getComponent<Em3600Think>();
            MyAction = GameObject.getComponent<Em3600ActionController>();
            MyLookAt = MyAction.lookAtController as Em3600LookAtController;
        }

        /// <summary>
        /// Per-grapple reset, run after the base start: fetches the target's status, resets the
        /// timer and resistance, and kills any effect left from before. It zeroes LoopCnt so the
        /// first loop uses row 0, then turns on auto-constraint and aims the eyes at the target's
        /// head.
        /// </summary>
        protected override void startProcess()
        {
            base.startProcess();

            MyTargetStatus = Util.getCharacterStatus<IPlayerStatus>(TargetObj);
            LoopTimer.reset();
            MyAction.ResistReset();

            if (GrappleEffect != null) GrappleEffect.killAll();
            LoopCnt = 0;


            // 最初の固定はInThinkでやる 間の処理はアクションに投げる
            isAutoConst = true;
            // 咥えられる時の基本的な目線を設定
            MyLookAt.setLookAtTargetEyeOnly(TargetObj, HumanJoint.Hash.Head);
        }

        /// <summary>
        /// Per-frame work: a failed aim-damage flag raises bAttack on both FSMs, the spawned dead
        /// bodies follow the Null_Offset joint, and while auto-constraint is off IsAdjust is turned
        /// back on.
        /// </summary>
        protected override void updateProcess()
        {
            base.updateProcess();
            if (this.MyStatus.IsGrappleAimDamageFail)
            {
                setBoolToJackFsmBoth(Hash.Fsm.bAttack, true);
            }
            // Both bodies must exist; their position and rotation are copied from the joint every
            // frame, on top of being parented to this transform.
            if (PlDeadBody_Left && PlDeadBody_Right)
            {
                var pl_null_offset_joint = GameObject.Transform.getJointByHash(HumanJoint.Hash.Null_Offset);
                PlDeadBody_Left.Transform.Position = pl_null_offset_joint.Position;
                PlDeadBody_Left.Transform.Rotation = pl_null_offset_joint.Rotation;
                PlDeadBody_Right.Transform.Position = pl_null_offset_joint.Position;
                PlDeadBody_Right.Transform.Rotation = pl_null_offset_joint.Rotation;
            }
            // The handlers that clear isAutoConst (CellEatEnd, CellEnd, DropEnd, DropDeadEnd) rely
            // on this to bring adjustment back on without setting it themselves.
            if (!isAutoConst && !MovementController.IsAdjust)
            {
                MovementController.IsAdjust = true;
            }
        }

        /// <summary>
        /// Undoes per-grapple state: clears auto-constraint, PosLerp, the aim-damage failure flag
        /// and the eye-only look-at target set in startProcess.
        /// </summary>
        protected override void endProcess()
        {
            base.endProcess();
            isAutoConst = false;
            PosLerp.clear();
            MyStatus.IsGrappleAimDamageFail = false;
            MyLookAt.clearTargetEyeOnly();
        }

        /// <summary>
        /// Resets the three FSM booleans this behavior writes on the given motion manager, after
        /// the base class clears its own.
        /// </summary>
        public override void clearVariables(MotionManager motionMgr)
        {
            base.clearVariables(motionMgr);

            motionMgr.resetMotionFsmVariable(Hash.Fsm.bAttack);
            motionMgr.resetMotionFsmVariable(Hash.Fsm.bEnd);
            motionMgr.resetMotionFsmVariable(Hash.Fsm.bDead);
        }

        /// <summary>
        /// Forwards to the action controller's shell creation at the given position.
        /// </summary>
        public GameObject createShell(vec3 pos)
        {
            return this.MyAction.createShell(pos);
        }

        /// <summary>
        /// Stores the effect container so that finishGrappleEffect can finish it later and
        /// startProcess can kill it.
        /// </summary>
        private void requestGrappleEffect()
        {
            var effectId = Em3600Effect.IDHolder.getID(Em3600Effect.IDAlias.Grapple);
            GrappleEffect = MyAction.objectEffectManager.requestEffect(effectId);
        }
        /// <summary>
        /// Guarded because the Cell endings can run when no grapple effect has been requested.
        /// </summary>
        private void finishGrappleEffect()
        {
            if (GrappleEffect !=null) GrappleEffect.finishAll();
        }

        protected override System.Type getTargetBhvType()
        {
            return typeof(PlayerGrappleEm3600);
        }

        /// <summary>
        /// Spawns left and right dead-body objects at the target's pose, parents them to this enemy
        /// at its Null_Offset joint, and starts their motions at the target's current frame so they
        /// stay in step. The target is then passed to Util.setActive with true, false.
        /// </summary>
        public void createCellGrappleDeadBody(via.GameObject target, app.MotionManager targetMotionManager)
        {
            if (GrappleCellPlayerDeadBody_Left != null && GrappleCellPlayerDeadBody_Right != null)
            {
                PlDeadBody_Left = GrappleCellPlayerDeadBody_Left.instantiate(target.Transform.Position, target.Transform.Rotation);
                PlDeadBody_Right = GrappleCellPlayerDeadBody_Right.instantiate(target.Transform.Position, target.Transform.Rotation);

                // Instantiation can return null; nothing is parented or animated unless both
                // objects exist.
                if (PlDeadBody_Left != null && PlDeadBody_Right != null)
                {
                    var null_offset_joint = GameObject.Transform.getJointByHash(HumanJoint.Hash.Null_Offset);
                    PlDeadBody_Left.Transform.Parent = GameObject.Transform;
                    PlDeadBody_Left.Transform.Position = null_offset_joint.Position;
                    PlDeadBody_Right.Transform.Parent = GameObject.Transform;
                    PlDeadBody_Right.Transform.Position = null_offset_joint.Position;

                    var l_mot = PlDeadBody_Left.getComponent<via.motion.Motion>();
                    var r_mot = PlDeadBody_Right.getComponent<via.motion.Motion>();

                    // Frame read from the target's layer 0, so both bodies begin at the same point
                    // in their motions as the target.
                    float frame = targetMotionManager.getMotionFrame(0);

                    // motion
                    uint id = 8000;
                    l_mot.changeMotionApp(0, 0, id, frame);
                    // The right body's motion id is 100 above the left's; with id 8000 the right
                    // body plays 8100.
                    uint pair_id = id + 100;
                    r_mot.changeMotionApp(0, 0, pair_id, frame);

                    Util.setActive(target, true, false);
                }
            }
        }

        /// <summary>
        /// Uses isDying, which the loop handlers check when their timer ends to decide on bDead,
        /// while the EndBefore handlers test IsDead instead.
        /// </summary>
        private bool isTargetKill()
        {
            return MyTargetStatus.isDying;
        }
        
    }
} // namespace app
