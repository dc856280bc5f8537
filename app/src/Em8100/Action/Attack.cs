/*
 * Runs the Em8100 attack action. request turns an Attack.Type code into a motion tag and a rotate
 * speed and passes them to requestAction. registerProcess attaches Enter, Run and LateRun handlers
 * to every attack and support-attack tag. Enter resets per-motion flags and records the owner
 * position; Run feeds a clamped angle and distance to the motion graph, handles beam
 * repositioning, a timed press-collision toggle, combo chaining and end detection; LateRun
 * animates the tail joint scale. start raises the anger rate when the attack begins, and end
 * clears the flags shared through MyAction, restores the press layer, arms the delay timers and
 * stops the additive arm blend.
 */
using via;
using via.behaviortree;
using via.motion;

using app;
using app.Command;
using app.Collision;

namespace app.Em8100.Action
{
    /// <summary>
    /// Action with ID 5, bound to CommonID.Attack. Strike flags shared with other code live on
    /// MyAction; request and Enter set them and end resets them, so every path that sets one is
    /// undone when the action finishes.
    /// </summary>
    public class Attack : Base
    {

        /// <summary>
        /// Attack variants that request accepts. Values 0 to 15 follow the default numbering, so
        /// CleaveR is 12 and CleaveL is 13, and each maps to the action tag of the same name. Non
        /// (99) matches no branch in request, so request returns false for it.
        /// </summary>
        public enum Type
        {
            StrikeR,
            StrikeL,
            StrikeOnBeamR,
            StrikeOnBeamL,
            StrikeBeamR,
            StrikeBeamL,
            TStrikeBeamR,
            TStrikeBeamL,
            StrikeGrabR,
            StrikeGrabL,
            StrikeStandR,
            StrikeStandL,
            CleaveR,
            CleaveL,
            TailR,
            TailL,
            Non = 99
        }

        //// Define ////
        private const float AttackAngle = 45.0f;
        /// <summary>
        /// Bounds for the XZ distance to the player that Run writes to DistanceAttack; for example
        /// 1.2 becomes 2.0, 9.0 becomes 6.0 and 4.0 is kept.
        /// </summary>
        private const float AttackDistanceMin = 2.0f;
        private const float AttackDistanceMax = 6.0f;
        /// <summary>
        /// Duration of each tail scale blend driven by ChangeScaleTimer. The timer restarts once in
        /// Enter and once at the nearly-end sequence.
        /// </summary>
        private const float ChangeScaleTime = 2.0f;
        /// <summary>
        /// Seconds the Press collision layer stays disabled after a cleave, grab or tail hit before
        /// Run enables it again.
        /// </summary>
        private const float DisablePressSec = 0.5f;
        /////////////////

        private vec3 _OwnerPos;

        /// <summary>
        /// Rotation target for the beam lerp, copied from MyAction.TurnDirection when a tag is
        /// entered.
        /// </summary>
        private Quaternion _PosLerpQuat;
        /// <summary>
        /// Position target for the beam lerp, set once per motion when the position sequence is
        /// reached.
        /// </summary>
        private vec3 _PosLerpPos;
        /// <summary>
        /// One interpolator serves both targets. It is set with a rotation in Enter and with a
        /// position in Run, and it is advanced on every Run frame while on the beam.
        /// </summary>
        private PosLerp _PosLerp = new PosLerp();
        /// <summary>
        /// Duration used by both lerp set calls.
        /// </summary>
        private float _PosLerpTime = 0.5f;
        
        /// <summary>
        /// Stays true once the combo window has been seen, so later frames can still chain a combo.
        /// </summary>
        private bool _IsSeqCombo;
        /// <summary>
        /// One-shot guards that Enter resets: the position retarget and the tail quarter-turn each
        /// happen once per entered tag.
        /// </summary>
        private bool _IsSeqPositionEnd;
        private bool _IsSeqTurnEnd;

        /// <summary>
        /// Looping additive blend on the Arm0 layer, started by request for strike and beam
        /// variants and terminated in end. When BattleStatus is neither Right nor Left, no new loop
        /// starts and the field keeps its previous handle.
        /// </summary>
        private OverrideAction AddAction;

        /// <summary>
        /// Makes the reverse tail scale blend restart its timer only once per motion.
        /// </summary>
        private bool _IsChangeScleEnd;
        /// <summary>
        /// Guards so that the press layer is disabled once and enabled once per cleave, grab or
        /// tail motion; Enter resets both flags.
        /// </summary>
        private bool _IsPressDisableEnd;
        private bool _IsPressEnableEnd;
        private TinyTimer _PressEndTimer = new TinyTimer();

        public override int ID                  {get{return 5;}}
        public override uint commandID          {get{return CommonID.Attack;}}

        /// <summary>
        /// Always allows an interruption by a cleave, checked by comparing next.No with the CleaveL
        /// and CleaveR values. Any other next action is decided by Base.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            if(next.No == (int)Type.CleaveL)
            {
                return true;
            }
            if(next.No == (int)Type.CleaveR)
            {
                return true;
            }
            return base.isPermitToNext(next);
        }

        /// <summary>
        /// Picks the motion tag from actionCode.Type and returns the result of requestAction. Every
        /// branch uses rotate speed 200. A type with no branch returns false and leaves
        /// RequestParam, MyAction and AddAction unchanged.
        /// </summary>
        public override bool request(ActionCode actionCode)
        {
            // Strike, on-beam, beam and T-beam variants also raise a MyAction strike flag, which
            // Run reads to track the damage window. They also start an additive loop on Arm0 whose
            // id depends on BattleStatus: 22 for Right, 21 for Left, and none for any other
            // status.
            if(actionCode.Type == (int)Type.StrikeR)
            {
                MyAction.IsStrikeR = true;
                if(MyThink.BattleStatus == Em8100Think.Status.Right)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 22);
                }
     　　　　　　　else if(MyThink.BattleStatus == Em8100Think.Status.Left)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 21);
                }
                RequestParam.TagHash = Em8100ActionTag.StrikeR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction(); 
            }
            if(actionCode.Type == (int)Type.StrikeL)
            {
                MyAction.IsStrikeL = true;
                if(MyThink.BattleStatus == Em8100Think.Status.Right)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 22);
                }
     　　　　　　　else if(MyThink.BattleStatus == Em8100Think.Status.Left)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 21);
                }
                RequestParam.TagHash = Em8100ActionTag.StrikeL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction(); 
            }
            // On-beam strikes set IsStrikeR or IsStrikeL, not the beam flags, so in Run they chain
            // like ordinary strikes only if their tag matches; their own tags have no combo
            // branch.
            if(actionCode.Type == (int)Type.StrikeOnBeamR)
            {
                MyAction.IsStrikeR = true;
                if(MyThink.BattleStatus == Em8100Think.Status.Right)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 22);
                }
     　　　　　　　else if(MyThink.BattleStatus == Em8100Think.Status.Left)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 21);
                }
                RequestParam.TagHash = Em8100ActionTag.StrikeOnBeamR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction(); 
            }
            if(actionCode.Type == (int)Type.StrikeOnBeamL)
            {
                MyAction.IsStrikeL = true;
                if(MyThink.BattleStatus == Em8100Think.Status.Right)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 22);
                }
     　　　　　　　else if(MyThink.BattleStatus == Em8100Think.Status.Left)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 21);
                }
                RequestParam.TagHash = Em8100ActionTag.StrikeOnBeamL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction(); 
            }
            if(actionCode.Type == (int)Type.StrikeBeamR)
            {
                MyAction.IsStrikeBeamR = true;
                if(MyThink.BattleStatus == Em8100Think.Status.Right)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 22);
                }
     　　　　　　　else if(MyThink.BattleStatus == Em8100Think.Status.Left)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 21);
                }
                RequestParam.TagHash = Em8100ActionTag.StrikeBeamR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction(); 
            }
            if(actionCode.Type == (int)Type.StrikeBeamL)
            {
                MyAction.IsStrikeBeamL = true;
                if(MyThink.BattleStatus == Em8100Think.Status.Right)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 22);
                }
     　　　　　　　else if(MyThink.BattleStatus == Em8100Think.Status.Left)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 21);
                }
                RequestParam.TagHash = Em8100ActionTag.StrikeBeamL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction(); 
            }
            // T-beam strikes share the beam strike flags, and in Run they chain into the same beam
            // support strike as StrikeBeamR and StrikeBeamL.
            if(actionCode.Type == (int)Type.TStrikeBeamR)
            {
                MyAction.IsStrikeBeamR = true;
                if(MyThink.BattleStatus == Em8100Think.Status.Right)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 22);
                }
     　　　　　　　else if(MyThink.BattleStatus == Em8100Think.Status.Left)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 21);
                }
                RequestParam.TagHash = Em8100ActionTag.TStrikeBeamR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction(); 
            }
            if(actionCode.Type == (int)Type.TStrikeBeamL)
            {
                MyAction.IsStrikeBeamL = true;
                if(MyThink.BattleStatus == Em8100Think.Status.Right)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 22);
                }
     　　　　　　　else if(MyThink.BattleStatus == Em8100Think.Status.Left)
                {
                    AddAction = MyOverrideActionController.playLoopAddBlendAction((uint)Em8100MotionLayer.MultiLayer.Arm0, 21);
                }
                RequestParam.TagHash = Em8100ActionTag.TStrikeBeamL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction(); 
            }
            // From here on (grab, stand, cleave and tail), no branch sets a strike flag or starts
            // an additive loop.
            if(actionCode.Type == (int)Type.StrikeGrabR)
            {
                RequestParam.TagHash = Em8100ActionTag.StrikeGrabR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction(); 
            }
            if(actionCode.Type == (int)Type.StrikeGrabL)
            {
                RequestParam.TagHash = Em8100ActionTag.StrikeGrabL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction(); 
            }
            if(actionCode.Type == (int)Type.StrikeStandR)
            {
                RequestParam.TagHash = Em8100ActionTag.StrikeStandR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction(); 
            }
            if(actionCode.Type == (int)Type.StrikeStandL)
            {
                RequestParam.TagHash = Em8100ActionTag.StrikeStandL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction(); 
            }
            if(actionCode.Type == (int)Type.CleaveR)
            {
                RequestParam.TagHash = Em8100ActionTag.CleaveR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }
            if(actionCode.Type == (int)Type.CleaveL)
            {
                RequestParam.TagHash = Em8100ActionTag.CleaveL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }
            if(actionCode.Type == (int)Type.TailR)
            {
                RequestParam.TagHash = Em8100ActionTag.TailR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }
            if(actionCode.Type == (int)Type.TailL)
            {
                RequestParam.TagHash = Em8100ActionTag.TailL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }
            return false;
        }

        /// <summary>
        /// Adds the directive's MissAttack amount to the anger rate as soon as the attack starts.
        /// The tier depends on progress: anger2 once IsBurnEnd is set, otherwise anger1 once
        /// IsTutorialEnd is set, otherwise anger0. Nothing is added when there is no
        /// BattleDirective.
        /// </summary>
        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            if(MyThink.BattleDirective != null)
            {
                if(MyAction.IsBurnEnd)
                {
                    MyStatus.AngerRate += MyThink.BattleDirective.anger2.MissAttack;
                }
                else if(MyAction.IsTutorialEnd)
                {
                    MyStatus.AngerRate += MyThink.BattleDirective.anger1.MissAttack;
                }
                else if(!MyAction.IsBurnEnd && !MyAction.IsTutorialEnd)
                {
                    MyStatus.AngerRate += MyThink.BattleDirective.anger0.MissAttack;
                }
            }
        }

        public override void process()
        {
            base.process();
        }

        /// <summary>
        /// Registers the 16 attack tags plus the 4 support strikes that combos chain into, so the
        /// same handlers also drive a chained support motion. If a support strike reaches its own
        /// combo window with IsCombo set, the action ends, because no branch chains from it.
        /// </summary>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {

            param.Hashes.Add(Em8100ActionTag.StrikeR);
            param.Hashes.Add(Em8100ActionTag.StrikeL);
            param.Hashes.Add(Em8100ActionTag.StrikeOnBeamR);
            param.Hashes.Add(Em8100ActionTag.StrikeOnBeamL);
            param.Hashes.Add(Em8100ActionTag.StrikeBeamR);
            param.Hashes.Add(Em8100ActionTag.StrikeBeamL);
            param.Hashes.Add(Em8100ActionTag.TStrikeBeamR);
            param.Hashes.Add(Em8100ActionTag.TStrikeBeamL);
            param.Hashes.Add(Em8100ActionTag.StrikeGrabR);
            param.Hashes.Add(Em8100ActionTag.StrikeGrabL);
            param.Hashes.Add(Em8100ActionTag.StrikeStandR);
            param.Hashes.Add(Em8100ActionTag.StrikeStandL);
            param.Hashes.Add(Em8100ActionTag.CleaveR);
            param.Hashes.Add(Em8100ActionTag.CleaveL);
            param.Hashes.Add(Em8100ActionTag.TailR);
            param.Hashes.Add(Em8100ActionTag.TailL);

            param.Hashes.Add(Em8100ActionTag.SupportStrikeR);
            param.Hashes.Add(Em8100ActionTag.SupportStrikeL);
            param.Hashes.Add(Em8100ActionTag.SupportStrikeBeamR);
            param.Hashes.Add(Em8100ActionTag.SupportStrikeBeamL);

            // Runs on entry to any registered tag, including a chained support strike, so every
            // per-motion guard and the press state start fresh here.
            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {

                _IsSeqCombo = false;
                _IsSeqPositionEnd = false;
                _IsSeqTurnEnd = false;

                MyAction.IsStrikeDamage = false;

                _IsChangeScleEnd = false;

                // Run uses this entry position, not the live position, as the origin for its yaw
                // measurement.
                _OwnerPos = Owner.Transform.Position;

                // Tail attacks set IsStrikeTail, force BattleStatus to Front and start the
                // 2-second timer that LateRun uses for the tail joint scale.
                if(arg.TagHash == Em8100ActionTag.TailR
                || arg.TagHash == Em8100ActionTag.TailL)
                {
                    MyAction.IsStrikeTail = true;
                    MyThink.BattleStatus = Em8100Think.Status.Front;
                    MyAction.ChangeScaleTimer.set(ChangeScaleTime, false, TinyTimer.Mode.Up);
                }

                // Only these six tags use the press toggle. The timer must be cleared here because
                // Run branches on its isMove state.
                if(arg.TagHash == Em8100ActionTag.CleaveR
                || arg.TagHash == Em8100ActionTag.CleaveL
                || arg.TagHash == Em8100ActionTag.StrikeGrabR
                || arg.TagHash == Em8100ActionTag.StrikeGrabL
                || arg.TagHash == Em8100ActionTag.TailR
                || arg.TagHash == Em8100ActionTag.TailL)
                {
                    _IsPressDisableEnd = false;
                    _IsPressEnableEnd = false;
                    _PressEndTimer.clear();
                }

                // On the beam, the owner first turns toward MyAction.TurnDirection over 0.5
                // seconds.
                if(MyAction.IsBeam)
                {
                    _PosLerpQuat = MyAction.TurnDirection;
                    _PosLerp.set(Owner.Transform, _PosLerpQuat, _PosLerpTime);
                }
            };

            param.Run = (MotionDelegate.HandlerArg arg) =>
            {

                // During the angle sequence, measures the yaw between the owner's Z axis and the
                // player, seen from the entry position, and caps it at 45 degrees (70 becomes 45).
                // The motion variables are written even when there is no player; they then carry
                // the last stored MyAction values.
                if(isSeqAngle(arg.LayerIndex))
                {
                    GameObject player = ObjectManager.Instance.getPlayer();

                    if(player != null)
                    {
                        vec3 target = player.Transform.Position;
                        // On the beam, the player's height is replaced with the owner's entry
                        // height, so the height difference drops out of the direction.
                        if(MyAction.IsBeam)
                        {
                            target.y = _OwnerPos.y;
                        }

                        float radYaw = MathEx.angle(Owner.Transform.AxisZ,   target - _OwnerPos);
                        float degYaw = via.math.rad2deg(radYaw);
                        if(AttackAngle < degYaw)
                        {
                            degYaw = AttackAngle;
                        }

                        MyAction.AttackAngle = degYaw;
                    }

                    if(player != null)
                    {
                        float distance = MathEx.distanceXZ(player.Transform.Position, Owner.Transform.Position);
                        if(distance < AttackDistanceMin)
                        {
                            distance = AttackDistanceMin;
                        }
                        else if(AttackDistanceMax < distance)
                        {
                            distance = AttackDistanceMax;
                        }

                        MyAction.AttackDistance = distance;
                    }
                    MotionMgr.setFloatToMotionVariable(Em8100MotionHash.Param.Motion.AngleAttack, MyAction.AttackAngle);
                    MotionMgr.setFloatToMotionVariable(Em8100MotionHash.Param.Motion.DistanceAttack, MyAction.AttackDistance);
                }

                // IsStrikeDamage follows the damage sequence each frame only for attacks that set
                // a strike flag in request. Other attacks keep the false value set in Enter.
                if(MyAction.IsStrikeR || MyAction.IsStrikeL || MyAction.IsStrikeBeamR || MyAction.IsStrikeBeamL)
                {
                    MyAction.IsStrikeDamage = isSeqDamage(arg.LayerIndex);
                }

                if(MyAction.IsBeam)
                {
                    // Once per motion, when the position sequence starts, retargets the lerp to
                    // the EMClimb position, or to the owner's current position if EMClimb is null.
                    if(isSeqPosition(arg.LayerIndex) && !_IsSeqPositionEnd)
                    {
                        vec3 pos = Owner.Transform.Position;

                        if(MyAction.IsBeam)
                        {
                            if(MyAction.EMClimb != null)
                            {
                                pos = MyAction.EMClimb.Transform.Position;
                            }

                            _PosLerpPos = pos;
                        }

                        _PosLerp.set(Owner.Transform, _PosLerpPos, _PosLerpTime);
                        _IsSeqPositionEnd = true;
                    }

                    // Advances whichever target the lerp holds on every frame on the beam,
                    // including the rotation set in Enter.
                    _PosLerp.update();
                }

                // Near the end of a beam tail motion, turns TurnDirection a quarter turn about Y,
                // +90 degrees for TailR and -90 for TailL, once. Off the beam the guard is never
                // set, and nothing turns.
                if(isSeqNearlyEnd(arg.LayerIndex) && !_IsSeqTurnEnd)
                {
                    if(MyAction.IsBeam)
                    {
                        if(arg.TagHash == Em8100ActionTag.TailR)
                        {
                            MyAction.TurnDirection *= via.quaternion.makeRotationAxis(vec3.AxisY, via.math.deg2rad(90.0f));
                        }
                        if(arg.TagHash == Em8100ActionTag.TailL)
                        {
                            MyAction.TurnDirection *= via.quaternion.makeRotationAxis(vec3.AxisY, via.math.deg2rad(-90.0f));
                        }

                        _IsSeqTurnEnd = true;
                    }
                }

                // The first hit disables the Press layer and starts a 0.5-second timer; when the
                // timer expires, the layer is enabled again exactly once. end also enables the
                // layer, so leaving the action early still restores it.
                if(arg.TagHash == Em8100ActionTag.CleaveR
                || arg.TagHash == Em8100ActionTag.CleaveL
                || arg.TagHash == Em8100ActionTag.StrikeGrabR
                || arg.TagHash == Em8100ActionTag.StrikeGrabL
                || arg.TagHash == Em8100ActionTag.TailR
                || arg.TagHash == Em8100ActionTag.TailL)
                {
                    // Whichever branch the timer state leads to, the two guards stop a second
                    // disable or a second enable within one motion.
                    if(!_PressEndTimer.isMove)
                    {
                        if(MyAction.IsAttackHit)
                        {
                            if(!_IsPressDisableEnd)
                            {
                                MyHitController.disableLayer(CollisionSystem.Layer.Press);
                                _PressEndTimer.set(DisablePressSec, false, TinyTimer.Mode.Up);
                                _IsPressDisableEnd = true;
                            }
                        }
                    }
                    else
                    {
                        if(_PressEndTimer.checkUpdate(false))
                        {
                            if(!_IsPressEnableEnd)
                            {
                                MyHitController.enableLayer(CollisionSystem.Layer.Press);
                                _IsPressEnableEnd = true;
                            }
                        }
                    }
                }

                if(!_IsSeqCombo)
                {
                    _IsSeqCombo = isSeqCombo(arg.LayerIndex);
                }

                // Once the window is reached and IsCombo is set, strike and beam strikes request
                // their support motion and return, skipping the end checks below. Any other tag,
                // including the support strikes themselves, ends the action instead.
                if(_IsSeqCombo && MyAction.IsCombo)
                {
                    if(arg.TagHash == Em8100ActionTag.StrikeR)
                    {
                        RequestParam.TagHash = Em8100ActionTag.SupportStrikeR;
                        RequestParam.CommandID = commandID;
                        RequestParam.RotateSpeed = 200.0f;
                        requestAction(); 
                        return;
                    }
                    if(arg.TagHash == Em8100ActionTag.StrikeL)
                    {
                        RequestParam.TagHash = Em8100ActionTag.SupportStrikeL;
                        RequestParam.CommandID = commandID;
                        RequestParam.RotateSpeed = 200.0f;
                        requestAction(); 
                        return;
                    }
                    if(arg.TagHash == Em8100ActionTag.StrikeBeamR
                    || arg.TagHash == Em8100ActionTag.TStrikeBeamR)
                    {
                        RequestParam.TagHash = Em8100ActionTag.SupportStrikeBeamR;
                        RequestParam.CommandID = commandID;
                        RequestParam.RotateSpeed = 200.0f;
                        requestAction(); 
                        return;
                    }
                    if(arg.TagHash == Em8100ActionTag.StrikeBeamL
                    || arg.TagHash == Em8100ActionTag.TStrikeBeamL)
                    {
                        RequestParam.TagHash = Em8100ActionTag.SupportStrikeBeamL;
                        RequestParam.CommandID = commandID;
                        RequestParam.RotateSpeed = 200.0f;
                        requestAction(); 
                        return;
                    }

                    isActionEnd = true;
                    return;
                }
                // Otherwise the action ends at the end sequence, or when the smooth animator
                // reports it is nearly done, whichever comes first.
                if(isSeqEnd(arg.LayerIndex))
                {
                    isActionEnd = true;
                    return;
                }
                
                if(MySmoothAnimator.isNearlyEndExecuting)
                {
                    isActionEnd = true;
                }
            };

            // For tail attacks, scales TailJoint evenly on all three axes from the 2-second timer.
            // While the ratio differs from 1, the scale moves from TailScale toward OriginScale;
            // for example, TailScale 1.5, OriginScale 1.0 and ratio 0.25 give 1.375. When the
            // ratio reaches exactly 1 this write stops and the last value stays.
            param.LateRun = (MotionDelegate.HandlerArg arg) =>
            {

                if(arg.TagHash == Em8100ActionTag.TailR
                || arg.TagHash == Em8100ActionTag.TailL)
                {
                    MyAction.ChangeScaleTimer.update();
                    if(MyAction.ChangeScaleTimer.timerRatio != 1.0f)
                    {
                        float lerp = via.math.lerp(MyAction.TailScale, MyAction.OriginScale, MyAction.ChangeScaleTimer.timerRatio);
                        MyAction.TailJoint.LocalScale = new vec3(lerp, lerp, lerp);
                    }

                    // At the nearly-end sequence the timer restarts once and the blend reverses,
                    // from OriginScale toward TailScale. This write comes after the first one in
                    // the same frame, so it wins. IsStrikeTail is cleared here, before end runs.
                    if(isSeqNearlyEnd(arg.LayerIndex))
                    {
                        if(!_IsChangeScleEnd)
                        {
                            MyAction.IsStrikeTail = false;
                            MyAction.ChangeScaleTimer.set(ChangeScaleTime, false, TinyTimer.Mode.Up);
                            _IsChangeScleEnd = true;
                        }

                        float lerp = via.math.lerp(MyAction.OriginScale, MyAction.TailScale, MyAction.ChangeScaleTimer.timerRatio);
                        MyAction.TailJoint.LocalScale = new vec3(lerp, lerp, lerp);
                    }
                }
            };
        }

        /// <summary>
        /// Clears every strike flag that request and Enter set, and restores the Press layer. The
        /// attack and turn delay timers are restarted from the directive only when they are not
        /// already running, so a running delay is never extended. IsActionDelayEnd is cleared only
        /// together with starting the attack delay.
        /// </summary>
        public override void end()
        {
            base.end();

            MyAction.IsStrikeR = false;
            MyAction.IsStrikeL = false;
            MyAction.IsStrikeBeamR = false;
            MyAction.IsStrikeBeamL = false;
            MyAction.IsStrikeTail = false;

            MyAction.IsStrikeDamage = false;


            MyHitController.enableLayer(CollisionSystem.Layer.Press);

            if(MyThink.BattleDirective != null && !MyAction.ActionDelayTimer.isMove)
            {
                MyAction.ActionDelayTimer.set(MyThink.BattleDirective.battle.AttackDelay, false, TinyTimer.Mode.Up);
                MyAction.IsActionDelayEnd = false;
            }
            if(MyThink.BattleDirective != null && !MyAction.TurnDelayTimer.isMove)
            {
                MyAction.TurnDelayTimer.set(MyThink.BattleDirective.battle.TurnDelay, false, TinyTimer.Mode.Up);
            }

            // Stops the arm additive loop that request started; the field still holds the handle
            // afterwards.
            if(AddAction != null)
            {
                AddAction.terminate();
            }
        }
    }
}
