/*
 * Runs the Em8100 damage reaction in three parts. request turns a Damage.Type code into a motion
 * tag and sets flags on MyAction. registerProcess adds Enter and Run handlers to motion tags:
 * Enter resets per-motion state, starts a rotation lerp while IsBeam is set, and changes movement
 * and battle status; Run advances the lerp and decides when isActionEnd is set. The lerp fields
 * and _IsDrop carry state from Enter to Run and end, and end reads _IsDrop to restore the gravity
 * and adjustment that DropStart turned off.
 */
namespace app.Em8100.Action
{
    public class Damage : Base
    {
        /// <summary>
        /// ID 12 is the value that isPermitToNext compares next.No against, which lets one Damage
        /// follow another.
        /// </summary>
        public override int ID { get { return 12; } }
        public override uint commandID { get { return app.Command.Em8100CommandID.Damage; } }

        /// <summary>
        /// One lerp helper is reused. Enter points it at a rotation, and Run later points it at a
        /// position, both over _PosLerpTime (0.5).
        /// </summary>
        private PosLerp _PosLerp = new PosLerp();
        private float _PosLerpTime = 0.5f;
        private via.Quaternion _PosLerpQuat;
        private via.vec3 _PosLerpPos;
        /// <summary>
        /// Limits the position retarget in Run to once per entry. Enter clears it for every tag
        /// except DropLoop and DropEnd.
        /// </summary>
        private bool _IsSeqPositionEnd = false;
        /// <summary>
        /// Set only when DropStart is entered. end reads it to turn adjustment and gravity back on.
        /// </summary>
        private bool _IsDrop = false;

        /// <summary>
        /// Hashes of motion tag names, computed once with makeHash and compared with arg.TagHash in
        /// the handlers.
        /// </summary>
        public class Tag {
            public static readonly uint StrikeDamageStart = MotionDelegate.makeHash("StrikeDamageStart");
            public static readonly uint StrikeDamageEnd = MotionDelegate.makeHash("StrikeDamageEnd");
            public static readonly uint DropDown = MotionDelegate.makeHash("DropDown");
            public static readonly uint DropStart = MotionDelegate.makeHash("DropStart");
            public static readonly uint DropLoop = MotionDelegate.makeHash("DropLoop");
            public static readonly uint DropEnd = MotionDelegate.makeHash("DropEnd");
        }

        /// <summary>
        /// Values are compared as integers with actionCode.Type, so the order matters. NoDamage is
        /// 0 and has no branch in request, LFront is 1 and LDrop is 14.
        /// </summary>
        public enum Type {
            NoDamage,
            LFront,
            LFrontR,
            LFrontL,
            LRight,
            LRightR,
            LRightL,
            LLeft,
            LLeftR,
            LLeftL,
            LBack,
            LBackR,
            LBackL,
            LGrab,
            LDrop,
            LDropR,
            LDropL,
            LDropLast,
            LDropDown
        }

        /// <summary>
        /// A next action whose No is 13 (Dead's ID) or 12 (this class's ID) is always allowed, so a
        /// death or a new damage can follow this one. The base class decides for any other code.
        /// </summary>
        public override bool isPermitToNext(ActionCode next) {
            if(next.No == 13) { return true; }

            //ダメージ時はすべてのアクションによるダメージを無視する
            if (next.No == 12) { return true; }

            return base.isPermitToNext(next);
        }

        public override bool request(ActionCode actionCode)
        {
            // Every branch follows one pattern: set flags, fill RequestParam with the matching
            // Em8100ActionTag, this class's commandID and a rotate speed of 200, then return the
            // result of requestAction. The plain LFront, LRight, LLeft, LBack and LGrab branches
            // leave IsAutoActionEnd as it is, while each R, L and drop variant clears it.
            if(actionCode.Type == (int)Type.LFront) 
            {
                MyAction.IsWeakDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LFront;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            if(actionCode.Type == (int)Type.LFrontR) 
            {
                IsAutoActionEnd = false;
                MyAction.IsWeakDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LFrontR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            if(actionCode.Type == (int)Type.LFrontL) 
            {
                IsAutoActionEnd = false;
                MyAction.IsWeakDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LFrontL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            if(actionCode.Type == (int)Type.LRight) 
            {
                MyAction.IsWeakDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LRight;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            if(actionCode.Type == (int)Type.LRightR) 
            {
                IsAutoActionEnd = false;
                MyAction.IsWeakDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LRightR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            if(actionCode.Type == (int)Type.LRightL) 
            {
                IsAutoActionEnd = false;
                MyAction.IsWeakDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LRightL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            if(actionCode.Type == (int)Type.LLeft) 
            {
                MyAction.IsWeakDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LLeft;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            if(actionCode.Type == (int)Type.LLeftR) 
            {
                IsAutoActionEnd = false;
                MyAction.IsWeakDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LLeftR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            if(actionCode.Type == (int)Type.LLeftL) 
            {
                IsAutoActionEnd = false;
                MyAction.IsWeakDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LLeftL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            if(actionCode.Type == (int)Type.LBack) 
            {
                MyAction.IsWeakDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LBack;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            if(actionCode.Type == (int)Type.LBackR) 
            {
                IsAutoActionEnd = false;
                MyAction.IsWeakDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LBackR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            if(actionCode.Type == (int)Type.LBackL) 
            {
                IsAutoActionEnd = false;
                MyAction.IsWeakDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LBackL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            if(actionCode.Type == (int)Type.LGrab) 
            {
                MyAction.IsWeakDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LGrab;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            // Drop variants set IsDropDamage instead of IsWeakDamage. Enter later replaces it with
            // IsDownDamage when DropLoop or DropEnd is entered.
            if(actionCode.Type == (int)Type.LDrop) 
            {
                IsAutoActionEnd = false;
                MyAction.IsDropDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LDrop;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            if(actionCode.Type == (int)Type.LDropR) 
            {
                IsAutoActionEnd = false;
                MyAction.IsDropDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LDropR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            if(actionCode.Type == (int)Type.LDropL) 
            {
                IsAutoActionEnd = false;
                MyAction.IsDropDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LDropL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            if(actionCode.Type == (int)Type.LDropLast) 
            {
                IsAutoActionEnd = false;
                MyAction.IsDropDamage = true;
                RequestParam.TagHash = Em8100ActionTag.LDropLast;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            // LDropDown sets neither damage flag. Enter raises IsDownDamage instead, when the
            // DropDown tag is entered.
            if(actionCode.Type == (int)Type.LDropDown) 
            {
                IsAutoActionEnd = false;
                RequestParam.TagHash = Em8100ActionTag.LDropDown;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200f;
                return requestAction();
            }

            // NoDamage and any unlisted code end up here and leave RequestParam unchanged.
            return false;
        }

        public override void process() {
            base.process();
        }

        /// <summary>
        /// Registers the four base directional tags, LGrab and all six Tag hashes. The R, L and
        /// drop action tags set in request are not among them.
        /// </summary>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
            param.Hashes.Add(Em8100ActionTag.LFront);
            param.Hashes.Add(Em8100ActionTag.LRight);
            param.Hashes.Add(Em8100ActionTag.LLeft);
            param.Hashes.Add(Em8100ActionTag.LBack);
            param.Hashes.Add(Em8100ActionTag.LGrab);
            param.Hashes.Add(Damage.Tag.StrikeDamageStart);
            param.Hashes.Add(Damage.Tag.StrikeDamageEnd);
            param.Hashes.Add(Damage.Tag.DropDown);
            param.Hashes.Add(Damage.Tag.DropStart);
            param.Hashes.Add(Damage.Tag.DropLoop);
            param.Hashes.Add(Damage.Tag.DropEnd);

            param.Enter = (MotionDelegate.HandlerArg arg) => {
                // DropLoop and DropEnd switch the state from drop damage to down damage and clear
                // IsBeam. They skip the reset in the else branch, so WeaknessEndCount and _IsDrop
                // keep the values from an earlier tag.
                if(arg.TagHash == Damage.Tag.DropLoop || arg.TagHash == Damage.Tag.DropEnd){
                    MyAction.IsBeam = false;
                    MyAction.IsDropDamage = false;
                    MyAction.IsDownDamage = true;
                }else{
                    _IsSeqPositionEnd = false;
                    _IsDrop = false;
                    // Snapshot of the weakness end count. It is compared below with BurnWeakCount
                    // to decide whether burning ends.
                    MyAction.WeaknessEndCount = MyWeakController.getWeaknessEndCount();

                    // While IsBeam is set, this starts a lerp from the current transform toward
                    // TurnDirection. Run updates it each frame until it is pointed at a position
                    // instead.
                    if(MyAction.IsBeam) {
                        _PosLerpQuat = MyAction.TurnDirection;
                        _PosLerp.set(Owner.Transform, _PosLerpQuat, _PosLerpTime);
                    }

                    // DropStart turns off adjustment and gravity and sets _IsDrop, so that end
                    // turns them back on.
                    if(arg.TagHash == Damage.Tag.DropStart) {
                        MyMovementController.IsAdjust = false;
                        MyMovementController.IsUseGravity = false;
                        _IsDrop = true;
                        MyThink.BattleStatus = Em8100Think.Status.Front;
                    }

                    if(arg.TagHash == Damage.Tag.DropDown) {
                        MyAction.IsDownDamage = true;
                        MyThink.BattleStatus = Em8100Think.Status.Front;
                    }

                    // LGrab turns adjustment and gravity back on here, without waiting for end.
                    if(arg.TagHash == Em8100ActionTag.LGrab) {
                        MyMovementController.IsAdjust = true;
                        MyMovementController.IsUseGravity = true;
                        MyThink.BattleStatus = Em8100Think.Status.Front;
                    }
                }

                // Applies to the directional tags, LGrab, StrikeDamageStart, DropStart and
                // DropDown, but not to DropLoop or DropEnd. Example: if the snapshot is 3 and
                // BurnWeakCount is 3, the interact component under EMAppear is started, burn is
                // switched off and IsBurnEnd is set.
                if(arg.TagHash == Em8100ActionTag.LFront || arg.TagHash == Em8100ActionTag.LRight || arg.TagHash == Em8100ActionTag.LLeft || arg.TagHash == Em8100ActionTag.LBack
                    || arg.TagHash == Em8100ActionTag.LGrab || arg.TagHash == Damage.Tag.StrikeDamageStart || arg.TagHash == Damage.Tag.DropStart || arg.TagHash == Damage.Tag.DropDown
                ) {
                    MyThink.BattleStatus = Em8100Think.Status.Front;
                    //焼却時のひるみ終わり
                    if(MyAction.WeaknessEndCount == MyThink.BattleDirective.battle.BurnWeakCount) {
                        // The component is looked up under EMAppear each time. If none is found,
                        // burn still ends.
                        app.InteractEventAction ev = Util.getComponentInChildren<app.InteractEventAction>(MyAction.EMAppear);
                        if(ev != null) { ev.startInteract("em8100_Shout_PL"); }
                        MyAction.changeBurn(false);
                        MyAction.IsBurnEnd = true;
                    }
                }
            };

            param.Run = (MotionDelegate.HandlerArg arg) => {
                // Beam handling runs before any tag check, so the lerp also advances on tags that
                // return early below.
                if(MyAction.IsBeam) {
                    // On reaching the sequence position, the lerp is pointed once at a position:
                    // EMClimb's when EMClimb is not null, otherwise the owner's own.
                    if(isSeqPosition(arg.LayerIndex) && !_IsSeqPositionEnd) {
                        //終了時に回転位置を戻してしまうので、戻す必要がない静止状態のUpdate中に回転リセットをかける
                        via.vec3 pos = Owner.Transform.Position;
                        if(MyAction.IsBeam) {
                            if(MyAction.EMClimb != null)
                                pos = MyAction.EMClimb.Transform.Position;
                            _PosLerpPos = pos;
                        }

                        _PosLerp.set(Owner.Transform, _PosLerpPos, _PosLerpTime);
                        _IsSeqPositionEnd = true;
                    }

                    _PosLerp.update();
                }

                // These start tags never end the action from Run; the motion of a later tag has to
                // do that.
                if(arg.TagHash == Damage.Tag.StrikeDamageStart || arg.TagHash == Damage.Tag.DropStart || arg.TagHash == Damage.Tag.DropDown) {
                    return;
                }

                // DropLoop keeps the action running. Only DropEnd, or another tag, can finish it.
                if(arg.TagHash == Damage.Tag.DropLoop) {
                    return;
                } else if(arg.TagHash == Damage.Tag.DropEnd) {
                    // DropEnd finishes only when its motion ends, and it resets the middle resist
                    // before marking the action done.
                    if(MyMotionManager.isMotionEnd(arg.LayerIndex)) {
                        MyAction.resetMiddleResist();
                        isActionEnd = true;
                        return;
                    }
                } else {
                    // Every other tag ends on the first of three checks to pass: the sequence has
                    // ended, the smooth animator is nearly done, or the motion has ended.
                    if(isSeqEnd(arg.LayerIndex)) {
                        isActionEnd = true;
                        return;
                    }

                    if(MySmoothAnimator.isNearlyEndExecuting) {
                        isActionEnd = true;
                        return;
                    }

                    //ddTag通過じゃなくモーション終了を見てる。
                    if(MyMotionManager.isMotionEnd(arg.LayerIndex)) {
                        isActionEnd = true;
                    }
                }
            };
        }

        /// <summary>
        /// base.end runs first. Then all three damage flags are cleared, whichever variant ran.
        /// </summary>
        public override void end() {
            base.end();
            isActionEnd = true;
            MyAction.IsWeakDamage = false;
            MyAction.IsDropDamage = false;
            MyAction.IsDownDamage = false;
            // Restores only what DropStart turned off. A damage without DropStart leaves movement
            // settings as they are.
            if(_IsDrop) {
                MyMovementController.IsAdjust = true;
                MyMovementController.IsUseGravity = true;
            }
        }
    }
}
