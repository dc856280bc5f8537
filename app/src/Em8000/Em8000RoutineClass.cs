/*
 * Executes named routines for the Em8000 enemy on request. A caller passes a Routine value and an
 * optional boxed argument to call, which checks setup and dispatches to a private process_ method.
 * The constructor caches components of the owner GameObject and sets IsSuccessSetup; any failure
 * there, or in a later scissors setup, makes every call return false. Mode changes run through
 * changeMode, which tears down the current mode, swaps the right-hand weapon through the action
 * controller, rebuilds weapon component references in setupWeapon and then configures the think
 * component for the new mode. Scissors motion sync, message selection from sequence tracks or
 * tags, death handling and hand cutting all read and write the same cached references and
 * CurrentMode.
 */
using app.Em3000;
using app.Em3000.IK;
using app.Em8000.Action;
using app.Em8000.Effect;
using app.Em8000.Message;
using app.Em8000.Motion;
using app.Em8010;
using app.SequenceTrackObject;
using app.sku;
using System;
using System.Collections.Generic;
using via;
using via.hid;
using via.motion;

namespace app.Em8000
{
    /// <summary>
    /// Holds per-owner state between calls: the current mode, the cached components and a reusable
    /// track object. Each instance is built for the one owner GameObject passed to its constructor.
    /// </summary>
    public class Em8000RoutineClass
    {
        /// <summary>
        /// Routine identifiers accepted by call; getValueType reports the argument type each one
        /// expects. INVALID, None and SUM have no handler in either switch and fall to the error
        /// branch.
        /// </summary>
        public enum Routine
        {
            INVALID = -1,
            None = 0,
            ChangeMode,
            ActivateScissors,
            DeactivateScissors,
            SyncScissorsMotion,
            SyncScissorsMotionByTag,
            SetScissorsIdleMotion,
            ResetMotionFsmVariables,
            DeadSplash,
            DeadComplete,
            SetMessageFromTrack,
            SetMessageFromTag,
            SetRandomMessageFromTag,
            FinishCutHandFromTrack,
            //-------------------------
            SUM,
        };
        private static readonly uint TagBlendBase = via.str.makeHash("BlendBase");
        /// <summary>
        /// Child object names that FinishCutHandRight and FinishCutHandLeft look up under the owner
        /// to find the hand objects handed over to the player.
        /// </summary>
        private static readonly string ObjectNamePlHandR = "PlHandR";
        private static readonly string ObjectNamePlHandL = "PlHandL";
        /// <summary>
        /// Written only by the constructor and by setupWeapon. While false, call rejects every
        /// routine and returns false. A failed scissors setup can turn it false after construction
        /// succeeded.
        /// </summary>
        public bool IsSuccessSetup
        {
            get;
            private set;
        } = false;
        /// <summary>
        /// Owner-side references checked by the constructor; the process_ methods use them without
        /// further null checks.
        /// </summary>
        GameObject MyOwner = null;
        Em3000ActionController MyAction = null;
        Em3000Think MyThink = null;
        /// <summary>
        /// Tracks the right-hand weapon from the equip manager. equipWeapon rereads it after
        /// equipping, dropWeapon clears it, and setupWeapon branches on whether it is null.
        /// </summary>
        Weapon MyWeapon = null;
        WwiseContainerApp MyWwiseContainerApp = null;
        ObjectEffectManager MyObjectEffectManager = null;
        via.motion.Motion MyMotion = null;
        via.render.Mesh MyMesh = null;
        MotionManager MyMotionManager = null;
        SequenceController MySequentialController = null;
        /// <summary>
        /// Effect handle returned by the dead-splash effect request; kept here and cleared by
        /// destroy.
        /// </summary>
        CreatedEffectContainer MyObjectEffectContainer = null;
        EquipManager MyEquipManager = null;
        /// <summary>
        /// Weapon-side components, filled only when setupWeapon runs for Scissor mode and reset to
        /// null for Axe mode or when no weapon is held. The scissors motion routines read
        /// MyWeaponMotion without a null check, so they need Scissor mode to be active.
        /// </summary>
        WwiseContainerApp MyWeaponWwiseContainerApp = null;
        ObjectEffectManager MyWeaponObjectEffectManager = null;
        via.motion.Motion MyWeaponMotion = null;
        MotionManager MyWeaponMotionManager = null;
        MotionFsm MyWeaponMotionFSM = null;

        /// <summary>
        /// Reusable object handed to the sequence controller when querying the highest-weight
        /// track.
        /// </summary>
        Em8000Track MyEm8000Track = new Em8000Track();

        bool LogAble = false;
        /// <summary>
        /// Mode in effect. It starts at None, so the first changeMode skips teardown. Only
        /// changeMode writes it, and only after the new mode has been set up.
        /// </summary>
        Em8000ActionStatus.Mode CurrentMode = Em8000ActionStatus.Mode.None;
        /// <summary>
        /// Validates in two stages: first the injected references, then the components fetched from
        /// the owner. Either failure logs, leaves IsSuccessSetup false and returns early, so the
        /// remaining fields stay null. Weapon components are not fetched here; they are filled once
        /// changeMode equips scissors.
        /// </summary>
        public Em8000RoutineClass(GameObject owner, Em3000ActionController action, Em3000Think think, EquipManager equipManager)
        {
            this.MyOwner = owner;
            this.MyAction = action;
            this.MyThink = think;
            this.MyEquipManager = equipManager;
            this.MyWeapon = MyEquipManager.equipWeaponRight;
            if ((null == this.MyOwner) || (null == this.MyAction) || (null == this.MyThink) || (null == this.MyEquipManager))
            {
                via.debug.errorLine("[Em8000RoutineClass]Setup Failed !!");
                this.IsSuccessSetup = false;
                return;
            }

            MyWwiseContainerApp = this.MyOwner.getComponent<WwiseContainerApp>();
            MyObjectEffectManager = this.MyOwner.getComponent<ObjectEffectManager>();
            MyMotion = this.MyOwner.getComponent<via.motion.Motion>();
            MyMesh = this.MyOwner.getComponent<via.render.Mesh>();
            MyMotionManager = this.MyOwner.getComponent<MotionManager>();
            MySequentialController = this.MyOwner.getComponent<SequenceController>();
            if ((null == this.MyWwiseContainerApp) ||
                 (null == this.MyObjectEffectManager) ||
                 (null == this.MyMotion) ||
                 (null == this.MyMesh) ||
                 (null == this.MyMotionManager) ||
                 (null == this.MySequentialController))
            {
                via.debug.errorLine("[Em8000RoutineClass]Setup Failed !!");
                this.IsSuccessSetup = false;
                return;
            }
            this.IsSuccessSetup = true;
            return;
        }
        /// <summary>
        /// Dispatches one routine and returns its success flag. value has to match getValueType for
        /// the routine: a boxed uint for ChangeMode, SyncScissorsMotionByTag and the two
        /// message-tag routines, a boxed float or null for SyncScissorsMotion, and nothing for the
        /// rest.
        /// </summary>
        public bool call(Routine routine, object value = null)
        {
            if (!this.IsSuccessSetup)
            {
                via.debug.errorLine("[Em8000RoutineClass]Failed to setup !!");
                return false;
            }
            bool IsSuccess = false;
            switch (routine)
            {
                case Routine.ChangeMode:
                    // A value that is not a boxed uint, such as a boxed int, fails here without
                    // reaching process_ChangeMode.
                    if (value is uint)
                    {
                        IsSuccess = process_ChangeMode((uint)value);
                    }
                    else
                    {
                        IsSuccess = false;
                    }
                    break;
                case Routine.ActivateScissors:
                    IsSuccess = process_ActivateScissors();
                    break;
                case Routine.DeactivateScissors:
                    IsSuccess = process_DeactivateScissors();
                    break;
                case Routine.SyncScissorsMotion:
                    // Null keeps the body's current frame, while a boxed float sets the frame the
                    // weapon jumps to. The unboxing cast to float? accepts only a boxed float.
                    if (value == null)
                    {
                        IsSuccess = process_SyncScissorsMotion();
                    }
                    else
                    {
                        IsSuccess = process_SyncScissorsMotion((float?)value);
                    }
                    break;
                case Routine.SyncScissorsMotionByTag:
                    if (value is uint)
                    {
                        IsSuccess = process_SyncScissorsMotionByTag((uint)value);
                    }
                    else
                    {
                        IsSuccess = false;
                    }
                    break;
                case Routine.SetScissorsIdleMotion:
                    IsSuccess = process_SetScissorsIdleMotion();
                    break;
                case Routine.DeadSplash:
                    IsSuccess = process_Dead_Splash();
                    break;
                case Routine.DeadComplete:
                    IsSuccess = process_Dead_Complete();
                    break;
                case Routine.ResetMotionFsmVariables:
                    IsSuccess = process_ResetMotionFsmVariables();
                    break;
                case Routine.SetMessageFromTrack:
                    IsSuccess = process_SetMessageFromTrack();
                    break;
                // These two casts have no type check, so value must be a boxed uint. Null or any
                // other boxed type makes the cast throw.
                case Routine.SetMessageFromTag:
                    IsSuccess = process_SetMessageFromTag((uint)value);
                    break;
                case Routine.SetRandomMessageFromTag:
                    IsSuccess = process_SetRandomMessageFromTag((uint)value);
                    break;
                case Routine.FinishCutHandFromTrack:
                    IsSuccess = process_FinishCutHandFromTrack();
                    break;
                // INVALID, None, SUM and any unlisted value end up here.
                default:
                    via.debug.errorLine("[Em8000RoutineClass][call]wrong case input in switch( routine) !!");
                    IsSuccess = false;
                    break;
            }
            return IsSuccess;
        }
        /// <summary>
        /// Reports the argument type that call expects for a routine, so callers can box the right
        /// value; null means no argument. Unknown routines log an error and also return null, which
        /// the return value alone cannot tell apart from the no-argument case.
        /// </summary>
        public Type getValueType(Routine routine)
        {
            switch (routine)
            {
                case Routine.ChangeMode:
                    {
                        return typeof(UInt32);
                    }
                case Routine.ActivateScissors:
                case Routine.DeactivateScissors:
                    {
                        return null;
                    }
                case Routine.SyncScissorsMotion:
                    {
                        return typeof(float?);
                    }
                case Routine.SyncScissorsMotionByTag:
                    {
                        return typeof(UInt32);
                    }
                case Routine.SetScissorsIdleMotion:
                    {
                        return null;
                    }
                case Routine.DeadSplash:
                case Routine.DeadComplete:
                    {
                        return null;
                    }
                case Routine.ResetMotionFsmVariables:
                    {
                        return null;
                    }
                case Routine.SetMessageFromTrack:
                    {
                        return null;
                    }
                case Routine.SetMessageFromTag:
                case Routine.SetRandomMessageFromTag:
                    {
                        return typeof(uint);
                    }
                case Routine.FinishCutHandFromTrack:
                    {
                        return null;
                    }
            }
            via.debug.errorLine("[Em8000RoutineClass][getValueType]wrong case input in switch( routine) !!");
            return null;
        }
        /// <summary>
        /// Releases the cached component and controller references and the track object.
        /// MyEquipManager, CurrentMode and IsSuccessSetup are left as they are.
        /// </summary>
        public void destroy()
        {
            this.MyOwner = null;
            this.MyAction = null;
            this.MyThink = null;
            this.MyWeapon = null;
            this.MyWwiseContainerApp = null;
            this.MyWeaponWwiseContainerApp = null;
            this.MyObjectEffectManager = null;
            this.MyWeaponObjectEffectManager = null;
            this.MyMotion = null;
            this.MyWeaponMotion = null;
            this.MyWeaponMotionFSM = null;
            this.MyMesh = null;
            this.MyMotionManager = null;
            this.MyWeaponMotionManager = null;
            this.MySequentialController = null;
            this.MyEm8000Track = null;
            this.MyObjectEffectContainer = null;
        }
        /// <summary>
        /// Accepts only values defined in Em8000ActionStatus.Mode, and of those only Axe, Hand and
        /// Scissor; any other defined mode logs and returns false. A valid mode always returns
        /// true, whatever changeMode then manages to do.
        /// </summary>
        private bool process_ChangeMode(uint? value)
        {
            if (!value.HasValue)
            {
                via.debug.errorLine("[" + ToString() + "][process_ChangeMode]wrong value input !!");
                return false;
            }
            if (!Enum.IsDefined(typeof(Em8000ActionStatus.Mode), value.Value))
            {
                via.debug.errorLine("[" + ToString() + "][process_ChangeMode]input value can't convert to Action.Em8000ActionStatus.Mode !!");
                return false;
            }
            Em8000ActionStatus.Mode mode = (Em8000ActionStatus.Mode)value.Value;
            switch (mode)
            {
                case Em8000ActionStatus.Mode.Axe:
                case Em8000ActionStatus.Mode.Hand:
                case Em8000ActionStatus.Mode.Scissor:
                    changeMode(mode);
                    break;
                default:
                    via.debug.errorLine("[" + ToString() + "][process_ChangeMode]wrong case input in switch ( mode)!! : " + mode);
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Returns false while the action controller has no scissors component, which setupWeapon
        /// assigns in Scissor mode. Otherwise it repairs the engine and reports success.
        /// </summary>
        private bool process_ActivateScissors()
        {
            if (null == MyAction.WpScissors)
            {
                return false;
            }
            MyAction.WpScissors.repairEngine();
            return true;
        }
        /// <summary>
        /// Same guard as activation, but returns whatever setDeactiveEngine reports.
        /// </summary>
        private bool process_DeactivateScissors()
        {
            if (null == MyAction.WpScissors)
            {
                return false;
            }
            return MyAction.WpScissors.setDeactiveEngine();
        }
        /// <summary>
        /// Copies the body's layer 0 motion onto the scissors' layer 0 so the two play in step.
        /// Both Motion components need at least one layer, and MyWeaponMotion must exist, which
        /// means Scissor mode has been set up.
        /// </summary>
        private bool process_SyncScissorsMotion(float? value = null)
        {
            if ((0 >= MyMotion.Layer.Count) || (0 >= MyWeaponMotion.Layer.Count))
            {
                via.debug.errorLine("[Em8000RoutineClass][process_SyncScissorsMotion]wrong parameter of Motion.Layer.Count");
                return false;
            }
            TreeLayer Em8000TreeLayer = MyMotion.Layer[0];
            // The local named BankID takes the layer's MotionID and the local MotionID takes
            // MotionBankID. changeMotionApp below receives them in the order MotionID then BankID,
            // so the bank ID goes second and the motion ID third, the same order the tag-based
            // sync uses.
            uint BankID = Em8000TreeLayer.MotionID;
            uint MotionID = Em8000TreeLayer.MotionBankID;
            float Frame = Em8000TreeLayer.Frame;
            // For example, an override of 12.5 makes Frame 12.5 instead of the body's current
            // frame.
            if (value != null)
            {
                if (value.HasValue)
                {
                    Frame = value.Value;
                }
                else
                {
                    via.debug.errorLine("[Em8000RoutineClass][process_SyncScissorsMotion]wrong parameter input !!");
                    return false;
                }
            }
            // Skips the change when the weapon already matches the body's bank, motion and frame.
            // The frame test compares with the body layer's own frame, not with the override, so
            // an override is not applied while the weapon already mirrors the body.
            if (
                (MyMotion.Layer[0].MotionBankID == MyWeaponMotion.Layer[0].MotionBankID) &&
                (MyMotion.Layer[0].MotionID == MyWeaponMotion.Layer[0].MotionID) &&
                (MyMotion.Layer[0].Frame == MyWeaponMotion.Layer[0].Frame))
            {
                return true;
            }
            MyWeaponMotion.changeMotionApp(0, MotionID, BankID, Frame, 20.0f);
            // The play state is set after every motion change; the early return above leaves it
            // untouched.
            MyWeaponMotion.PlayState = PlayState.PLAY;
            return true;
        }
        /// <summary>
        /// Plays the weapon motion named by an Em8000MotionID.Tag.Weapon tag at the body's current
        /// layer 0 frame. The raw uint must be a defined tag and must resolve to a MotionIDInfo; a
        /// miss at either step logs and returns false.
        /// </summary>
        private bool process_SyncScissorsMotionByTag(uint uTag)
        {
            if ((0 >= MyMotion.Layer.Count) || (0 >= MyWeaponMotion.Layer.Count))
            {
                via.debug.errorLine("[Em8000RoutineClass][process_SyncScissorsMotionByTag]wrong parameter of Motion.Layer.Count");
                return false;
            }
            if (!Enum.IsDefined(typeof(Em8000MotionID.Tag.Weapon), uTag))
            {
                via.debug.errorLine("[Em8000RoutineClass][process_SyncScissorsMotionByTag]wrong parameter input !! : not Define");
                return false;
            }
            Em8000MotionID.Tag.Weapon tag = (Em8000MotionID.Tag.Weapon)uTag;
            Em8000MotionID.MotionIDInfo motionInfo = Em8000MotionID.getMotioIDInfoByTag(tag);
            if (null == motionInfo)
            {
                via.debug.errorLine("[Em8000RoutineClass][process_SyncScissorsMotionByTag]failed to get MotionIDInfo by input Tag !!");
                return false;
            }
            // Unlike the plain sync, the target bank and motion come from the tag lookup, while
            // the frame still comes from the body.
            if (
                (motionInfo.BankID == MyWeaponMotion.Layer[0].MotionBankID) &&
                (motionInfo.MotionID == MyWeaponMotion.Layer[0].MotionID) &&
                (MyMotion.Layer[0].Frame == MyWeaponMotion.Layer[0].Frame))
            {
                return true;
            }
            MyWeaponMotion.changeMotionApp(0, motionInfo.BankID, motionInfo.MotionID, MyMotion.Layer[0].Frame, 20.0f);
            MyWeaponMotion.PlayState = PlayState.PLAY;
            return true;
        }
        /// <summary>
        /// Puts the scissors on the weapon motion of the Hold upper-override entry, starting at
        /// frame 0. Unlike the sync routines it does not set PlayState, and it returns false when
        /// the lookup yields nothing.
        /// </summary>
        private bool process_SetScissorsIdleMotion()
        {
            if (0 >= MyWeaponMotion.Layer.Count)
            {
                via.debug.errorLine("[Em8000RoutineClass][process_SetScissorsIdleMotion]wrong parameter of Motion.Layer.Count");
                return false;
            }
            Em8000MotionID.UpperOverrideMotionIDInfo iDInfo = Em8000MotionID.getUpperOverrideMotionIDInfo(Em8000MotionID.Type.UpperOverride.Hold);
            if (null != iDInfo)
            {
                MyWeaponMotion.changeMotionApp(0, iDInfo.WeaponBankID, iDInfo.WeaponMotionID, 0.0f, 20.0f);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Runs the start of death in a fixed order: mesh part switch, splash effect, optional
        /// body-cut visuals, shutdown of the Em8010 core and the scissors engine, weapon removal, a
        /// sound trigger, and removal of the corpse-bag action points. The optional pieces are
        /// null-checked, but MyMesh, MyObjectEffectManager and MyWwiseContainerApp are taken as
        /// present from the constructor. It always returns true.
        /// </summary>
        private bool process_Dead_Splash()
        {
            MyMesh.PartsEnable[2] = true;
            MyMesh.PartsEnable[3] = false;
            MyObjectEffectContainer = MyObjectEffectManager.requestEffect(Em8000EffectID.getEffectID(Em8000EffectID.Tag.Jack_DeadSplash));
            // The SKU setting gates the body-cut presentation. It hides the child named Em3000Head
            // under the think component's object and activates the lost-parts controller found
            // under the owner.
            if (SkuSettings.R0305_Jack_BodyCut)
            {
                GameObject Head = Util.findChild(MyThink.GameObject, "Em3000Head");
                if (null != Head)
                {
                    Head.DrawSelf = false;
                }

                EnemyLostPartsController epController = Util.getComponentInChildren<EnemyLostPartsController>(MyOwner);
                if (null != epController)
                {
                    Util.setActive(epController.GameObject, true);
                }
            }
            if (null != MyAction.Em8010Core)
            {
                MyAction.Em8010Core.requestAction(Em8010Core.Order.DeactivateWithDead);
            }
            if (null != MyAction.WpScissors)
            {
                MyAction.WpScissors.setDeactiveEngine();
            }
            // The null-conditional call skips deletion when no weapon is held, for example in Hand
            // mode.
            MyWeapon?.deleteWeapon();
            MyWwiseContainerApp.trigger(126921152u);
            if (null != MyAction.Em8000ActionStatus.ActionPointCorpsebagGroupManager)
            {
                MyAction.Em8000ActionStatus.ActionPointCorpsebagGroupManager.delete();
            }
            return true;

        }
        /// <summary>
        /// Hands final death processing to the action controller and reports success
        /// unconditionally.
        /// </summary>
        private bool process_Dead_Complete()
        {
            MyAction.finishDead(true, true);
            return true;
        }
        /// <summary>
        /// Writes false to each listed boolean motion FSM variable on the owner's motion manager
        /// and always returns true. Variables of other types are not touched here.
        /// </summary>
        private bool process_ResetMotionFsmVariables()
        {
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bAttackStart, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bBack, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bBackR, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bBackL, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bDamage, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bDamageEndB, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bDamageEndF, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bDeath, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEnd, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEndAttack, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEndF, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEndL, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEndR, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bForward, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bLeft, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bLoopEnd, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bRest1, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bRest2, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bRight, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bRush, false);
            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bStart, false);
            return true;
        }
        /// <summary>
        /// Reads the highest-weight Em8000Track object on track group 0 and sets the action's
        /// Em8000 message from it. A fixed MessageTag wins over a random group, and a random group
        /// picks one tag from its list. isSetMessage is captured by the callback and returned
        /// afterwards, so the result stays false when the callback assigns nothing.
        /// </summary>
        private bool process_SetMessageFromTrack()
        {
            bool isSetMessage = false;
            MySequentialController.doSomethingFromHighestWeightTrackObj<Em8000Track>
            (
                0,
                MyEm8000Track,
                (Em8000Track obj) =>
                {
                    // Unset objects leave the message unchanged and the result false.
                    if (!obj.IsSet)
                    {
                        return;
                    }
                    if (Tag.None != obj.MessageTag)
                    {
                        MyAction.MessageStatusEm8000 = obj.MessageTag;
                        isSetMessage = true;
                        return;
                    }
                    // Example: with MessageTag None and a group whose list holds three tags, one
                    // of those three is assigned. A missing or empty list leaves the result false.
                    if (TagRandomGroup.None != obj.MessageTagRandomGroup)
                    {
                        List<Tag> tagList = Em8000MessageData.getTagListFromRandomGroup(obj.MessageTagRandomGroup);
                        if (null == tagList)
                        {
                            return;
                        }
                        if (0 == tagList.Count)
                        {
                            return;
                        }
                        Tag setTag = getRandomMessageTag(tagList);
                        if (Tag.None != setTag)
                        {
                            MyAction.MessageStatusEm8000 = setTag;
                            isSetMessage = true;
                        }
                    }
                    return;
                }
            );
            return isSetMessage;
        }
        /// <summary>
        /// Assigns one specific message tag. The uint is converted to int before the Enum.IsDefined
        /// check and the cast. Tag.None is rejected even though it is a defined value.
        /// </summary>
        private bool process_SetMessageFromTag(uint? value)
        {
            if (!value.HasValue)
            {
                via.debug.errorLine("[Em8000RoutineClass][process_SetMessageFromTag]wrong value input !!");
                return false;
            }
            if (!Enum.IsDefined(typeof(Tag), (int)value))
            {
                via.debug.errorLine("[Em8000RoutineClass][process_SetMessageFromTag]input value can't convert to Message.Tag");
                return false;
            }
            Tag tag = (Tag)((int)value);
            if (Tag.None == tag)
            {
                via.debug.errorLine("[Em8000RoutineClass][process_SetMessageFromTag]input Tag is Tag.None");
                return false;
            }
            MyAction.MessageStatusEm8000 = tag;
            return true;
        }
        /// <summary>
        /// Resolves a TagRandomGroup to its tag list and assigns one random entry. Each stage that
        /// fails logs and returns false: a missing value, an undefined or None group, a null or
        /// empty list, or a picked tag of None.
        /// </summary>
        private bool process_SetRandomMessageFromTag(uint? value)
        {
            if (!value.HasValue)
            {
                via.debug.errorLine("[Em8000RoutineClass][process_SetRandomMessageFromTag]wrong value input !!");
                return false;
            }
            if (!Enum.IsDefined(typeof(TagRandomGroup), (int)value))
            {
                via.debug.errorLine("[Em8000RoutineClass][process_SetRandomMessageFromTag]input value can't convert to Message.TagRandomGroup");
                return false;
            }
            TagRandomGroup tag = (TagRandomGroup)((int)value);
            if (TagRandomGroup.None == tag)
            {
                via.debug.errorLine("[Em8000RoutineClass][process_SetRandomMessageFromTag]input TagRandomGroup is TagRandomGroup.None");
                return false;
            }
            List<Tag> tagList = Em8000MessageData.getTagListFromRandomGroup(tag);
            if (null == tagList)
            {
                via.debug.errorLine("[Em8000RoutineClass][process_SetRandomMessageFromTag]tagList is null !!");
                return false;
            }
            if (0 == tagList.Count)
            {
                via.debug.errorLine("[Em8000RoutineClass][process_SetRandomMessageFromTag]tagList.Count is 0 !!");
                return false;
            }
            Tag setTag = getRandomMessageTag(tagList);
            if (Tag.None == setTag)
            {
                via.debug.errorLine("[Em8000RoutineClass][process_SetRandomMessageFromTag]input Tag is Tag.None");
                return false;
            }
            MyAction.MessageStatusEm8000 = setTag;
            return true;
        }
        /// <summary>
        /// Reads the highest-weight track object and hands the player's hand objects over according
        /// to its IsCutPlHandL and IsCutPlHandR flags; false when the object is unset or neither
        /// flag is set.
        /// </summary>
        private bool process_FinishCutHandFromTrack()
        {
            bool successCut = false;
            MySequentialController.doSomethingFromHighestWeightTrackObj<Em8000Track>
            (
                0,
                MyEm8000Track,
                (Em8000Track obj) =>
                {
                    if (!obj.IsSet)
                    {
                        return;
                    }
                    // With both flags set, || short-circuits, so the right hand is processed only
                    // when the left one fails, for instance when PlHandL is not found under the
                    // owner.
                    if (obj.IsCutPlHandL && obj.IsCutPlHandR)
                    {
                        successCut = FinishCutHandLeft() || FinishCutHandRight();
                    }
                    else if (obj.IsCutPlHandL)
                    {
                        successCut = FinishCutHandLeft();
                    }
                    else if (obj.IsCutPlHandR)
                    {
                        successCut = FinishCutHandRight();
                    }
                    return;
                }
            );
            return successCut;
        }
        /// <summary>
        /// Rebuilds the weapon-side references after the right-hand weapon changes. With a weapon
        /// present, Axe clears the weapon component references and Scissor fetches them and
        /// configures the scissors engine. With no weapon, every weapon reference, including the
        /// action's EquipWeapon, is cleared. Hand mode matches neither case and only reassigns
        /// EquipWeapon and the override controller's weapon motion.
        /// </summary>
        private void setupWeapon(Em8000ActionStatus.Mode mode)
        {
            if (null != MyWeapon)
            {
                MyAction.EquipWeapon = MyEquipManager.equipWeaponRight;
                switch (mode)
                {
                    case Em8000ActionStatus.Mode.Axe:
                        {
                            MyAction.WeaponWwiseContainerApp = null;
                            MyWeaponWwiseContainerApp = null;
                            MyWeaponObjectEffectManager = null;
                            MyWeaponMotion = null;
                            MyWeaponMotionFSM = null;
                            MyWeaponMotionManager = null;
                        }
                        break;
                    case Em8000ActionStatus.Mode.Scissor:
                        {
                            // The action's sound container is read through EquipWeapon and the
                            // local one through MyWeapon; both were taken from equipWeaponRight.
                            MyAction.WeaponWwiseContainerApp = MyAction.EquipWeapon.GameObject.getComponent<WwiseContainerApp>();
                            MyWeaponWwiseContainerApp = MyWeapon.GameObject.getComponent<WwiseContainerApp>();
                            MyWeaponObjectEffectManager = MyWeapon.GameObject.getComponent<ObjectEffectManager>();
                            MyWeaponMotion = MyWeapon.GameObject.getComponent<via.motion.Motion>();
                            MyWeaponMotionFSM = MyWeapon.GameObject.getComponent<MotionFsm>();
                            MyWeaponMotionManager = MyWeapon.GameObject.getComponent<MotionManager>();
                            MyAction.WpScissors = MyWeapon.GameObject.getComponent<WpScissors>();

                            // A missing component clears IsSuccessSetup, so every later call
                            // fails. The method then returns before the engine and the override
                            // controller are configured.
                            if (null == MyWeaponWwiseContainerApp ||
                                null == MyWeaponObjectEffectManager ||
                                null == MyWeaponMotion ||
                                null == MyWeaponMotionFSM ||
                                null == MyWeaponMotionManager ||
                                null == MyAction.WpScissors)
                            {
                                via.debug.errorLine("[Em8000RoutineClass][equipWeapon]Weapon Setup Failed !!");
                                this.IsSuccessSetup = false;
                                return;
                            }
                            // Engine values come from the battle directive's scissors base
                            // parameters. Without a directive the defaults are 1000 max health, 0
                            // change per second and a null damage unit. The max health and the
                            // rate are set before repairEngine runs.
                            float health = null != MyThink.Em8000BattleDirective ? MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.ScissorsHealthMax : 1000.0f;
                            MyAction.WpScissors.setEngineHealthMax(health);
                            MyAction.WpScissors.setEngineHealthFluctuatePerSec(null != MyThink.Em8000BattleDirective ? MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.ScissorsHealthFluctuatePerSec : 0);
                            MyAction.WpScissors.repairEngine();
                            MyAction.WpScissors.setEngineDamageUnit(null != MyThink.Em8000BattleDirective ? MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.ScissorsEngineDamageUnit : null);
                        }
                        break;
                }
                // In Axe mode this passes null, because the weapon motion was just cleared.
                MyAction.Em8000OverrideController.setWeaponMotion(MyWeaponMotion);
                return;
            }
            else
            {
                MyAction.EquipWeapon = null;
                MyAction.WeaponWwiseContainerApp = null;
                MyWeaponWwiseContainerApp = null;
                MyWeaponObjectEffectManager = null;
                MyWeaponMotion = null;
                MyWeaponMotionFSM = null;
                MyWeaponMotionManager = null;
                return;
            }
        }
        /// <summary>
        /// Switches modes in two phases: teardown of CurrentMode, then setup of the new mode.
        /// Example, Axe to Scissor: endMode(Axe) does nothing, dropWeapon(Axe) equips the hand and
        /// clears weapon references, equipWeapon(Scissor) equips scissors and fetches their
        /// components, setMode configures think and IK, and CurrentMode becomes Scissor.
        /// Re-entering the same weapon mode drops and re-equips the weapon.
        /// </summary>
        private void changeMode(Em8000ActionStatus.Mode mode)
        {
            switch (CurrentMode)
            {
                case Em8000ActionStatus.Mode.Hand:
                    {
                        endMode(CurrentMode);
                    }
                    break;
                case Em8000ActionStatus.Mode.Axe:
                case Em8000ActionStatus.Mode.Scissor:
                    {
                        endMode(CurrentMode);
                        dropWeapon(CurrentMode);
                    }
                    break;
                case Em8000ActionStatus.Mode.None:
                    {
                    }
                    break;
                default:
                    via.debug.errorLine("[" + ToString() + "][changeMode]wrong parameter input in switch ( CurrentMode) !! : " + CurrentMode);
                    break;
            }

            // Weapon modes equip before setMode because setMode_Scissor registers MyWeaponMotion
            // for variable sync and needs it already fetched. CurrentMode changes only for Hand,
            // Axe or Scissor.
            switch (mode)
            {
                case Em8000ActionStatus.Mode.Hand:
                    {
                        setMode(mode);
                        CurrentMode = mode;
                    }
                    break;
                case Em8000ActionStatus.Mode.Axe:
                case Em8000ActionStatus.Mode.Scissor:
                    {
                        equipWeapon(mode);
                        setMode(mode);
                        CurrentMode = mode;
                    }
                    break;
                default:
                    via.debug.errorLine("[" + ToString() + "][changeMode]wrong parameter input in switch ( mode) !! : " + mode);
                    break;
            }
            return;
        }
        /// <summary>
        /// After the mode-specific step, the anger rate is reset to zero and the action's move
        /// speed is written to the MoveSpeed motion variable. This happens for every mode,
        /// including an unrecognized one.
        /// </summary>
        private void setMode(Em8000ActionStatus.Mode mode)
        {
            switch (mode)
            {
                case Em8000ActionStatus.Mode.Hand:
                    {
                        setMode_Hand();
                    }
                    break;
                case Em8000ActionStatus.Mode.Axe:
                    {
                        setMode_Axe();
                    }
                    break;
                case Em8000ActionStatus.Mode.Scissor:
                    {
                        setMode_Scissor();
                    }
                    break;
                default:
                    via.debug.errorLine("[" + ToString() + "][setMode]wrong parameter input in switch ( mode) !! : " + mode);
                    break;
            }
            MyAction.setAngerRate(0f, 0f);
            MyAction.myMotionManager.setFloatToMotionVariable(BasicAnimationController.Param.MoveSpeed, MyAction.MoveSpeed);
        }
        /// <summary>
        /// Sets the think component's battle mode. Anger parameters come from the directive's hand
        /// section, and only when a directive exists.
        /// </summary>
        private void setMode_Hand()
        {
            MyThink.BattleMode = Em3000Think.Mode.Em8000Hand;
            if (MyThink.Em8000BattleDirective != null)
            {
                MyThink.AngerParam = MyThink.Em8000BattleDirective.BattleHand.AngerParameter;
            }
        }
        /// <summary>
        /// Same as Hand, using the axe battle mode and the directive's axe anger section.
        /// </summary>
        private void setMode_Axe()
        {
            MyThink.BattleMode = Em3000Think.Mode.Em8000Axe;
            if (MyThink.Em8000BattleDirective != null)
            {
                MyThink.AngerParam = MyThink.Em8000BattleDirective.BattleAxe.AngerParameter;
            }
        }
        /// <summary>
        /// Besides setting battle mode and anger, this starts the platform-break timer counting up.
        /// With a directive, the timer uses the Middle_BreakPlatform interval, or 10.0 when that
        /// entry is not the expected type. It then sets up hand and full-body IK against the
        /// player, activates left-hand IK and registers the weapon motion for animation-variable
        /// sync.
        /// </summary>
        private void setMode_Scissor()
        {
            MyThink.BattleMode = Em3000Think.Mode.Em8000Scissors;
            if (MyThink.Em8000BattleDirective != null)
            {
                MyThink.AngerParam = MyThink.Em8000BattleDirective.BattleScissors.AngerParameter;
                Em8000BattleDirective.ScissorsBattleParameter.ActionParameterUnitBase actionParameterUnit = MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttacAction.getActionParameterUnit(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Middle_BreakPlatform);
                if (actionParameterUnit is Em8000BattleDirective.ScissorsBattleParameter.ActionParameterUnit_Middle_BreakPlatform fixedUnit)
                {
                    MyAction.Em8000ActionStatus.BreakAblePlatformTimer.set(fixedUnit.IntervalTime, false, TinyTimer.Mode.Up);
                }
                else
                {
                    via.debug.errorLine("[" + ToString() + "]fixedUnit == null");
                    MyAction.Em8000ActionStatus.BreakAblePlatformTimer.set(10.0f, false, TinyTimer.Mode.Up);
                }
            }
            // IK setup is skipped when no ObjectManager instance exists. Each getComponent is
            // repeated for the call that follows its null check.
            if (null != ObjectManager.Instance)
            {
                if (null != MyOwner.getComponent<Em8000HandIKController>())
                {
                    MyOwner.getComponent<Em8000HandIKController>().setupAll(ObjectManager.Instance.getPlayer());
                }
                if (null != MyOwner.getComponent<Em8000FBIKController>())
                {
                    MyOwner.getComponent<Em8000FBIKController>().setup(ObjectManager.Instance.getPlayer());
                }
            }
            // This runs whether or not the IK setup above ran.
            MyAction.Em8000HandIKController.setActivation(Em8000HandIKController.Type.Left, true);
            if (null != MyWeaponMotion)
            {
                MyAction.myBasicAnimController.registerForSyncBACVariables(MyWeaponMotion);
            }
        }

        /// <summary>
        /// Dispatches teardown per mode. The per-mode methods have empty bodies, so only an unknown
        /// mode has a visible effect, an error log.
        /// </summary>
        private void endMode(Em8000ActionStatus.Mode mode)
        {
            switch (mode)
            {
                case Em8000ActionStatus.Mode.Hand:
                    {
                        endMode_Hand();
                        return;
                    }
                case Em8000ActionStatus.Mode.Axe:
                    {
                        endMode_Axe();
                        return;
                    }
                case Em8000ActionStatus.Mode.Scissor:
                    {
                        endMode_Scissor();
                        return;
                    }
                case Em8000ActionStatus.Mode.None:
                    break;
                default:
                    via.debug.errorLine("[" + ToString() + "][endMode]wrong parameter input in switch ( mode) !! : " + mode);
                    break;
            }
        }
        private void endMode_Hand()
        {
        }
        private void endMode_Axe()
        {
        }
        private void endMode_Scissor()
        {
        }
        /// <summary>
        /// Equips through the action controller, then rereads equipWeaponRight into MyWeapon and
        /// rebuilds references through setupWeapon. Hand is treated as an error and equips nothing,
        /// yet it still refreshes MyWeapon and calls setupWeapon.
        /// </summary>
        private void equipWeapon(Em8000ActionStatus.Mode mode)
        {
            switch (mode)
            {
                case Em8000ActionStatus.Mode.Axe:
                    {
                        equipWeapon_Axe();
                    }
                    break;
                case Em8000ActionStatus.Mode.Scissor:
                    {
                        equipWeapon_Scissor();
                    }
                    break;
                case Em8000ActionStatus.Mode.Hand:
                default:
                    via.debug.errorLine("[" + ToString() + "][equipWeapon]wrong parameter input in switch ( mode) !! : " + mode);
                    break;
            }
            MyWeapon = MyEquipManager.equipWeaponRight;
            setupWeapon(mode);
            return;
        }
        private void equipWeapon_Axe()
        {
            MyAction.equipWeapon(WeaponID.FireAxe);
        }

        private void equipWeapon_Scissor()
        {
            MyAction.equipWeapon(WeaponID.Scissors);
        }

        /// <summary>
        /// For Axe or Scissor, switches the action controller back to the bare-hand weapon ID, then
        /// clears MyWeapon and lets setupWeapon clear the weapon references. With no weapon held it
        /// returns at once and setupWeapon is not called.
        /// </summary>
        private void dropWeapon(Em8000ActionStatus.Mode mode)
        {
            if (null == MyWeapon)
            {
                return;
            }
            switch (mode)
            {
                case Em8000ActionStatus.Mode.Axe:
                    {
                        dropWeapon_Axe();
                    }
                    break;
                case Em8000ActionStatus.Mode.Scissor:
                    {
                        dropWeapon_Scissor();
                    }
                    break;
                case Em8000ActionStatus.Mode.None:
                    break;
                default:
                    via.debug.errorLine("[" + ToString() + "][dropWeapon]wrong parameter input in switch ( mode) !! : " + mode);
                    break;
            }
            MyWeapon = null;
            setupWeapon(mode);
            return;
        }
        private void dropWeapon_Axe()
        {
            MyAction.equipWeapon(WeaponID.Hand);
        }

        private void dropWeapon_Scissor()
        {
            MyAction.equipWeapon(WeaponID.Hand);
        }
        /// <summary>
        /// Picks an element by an index from Util.getRandI with bounds 0 and Count - 1; with three
        /// tags the bounds are 0 and 2. The empty check returns Tag.None before Count - 1 could
        /// become -1.
        /// </summary>
        private Tag getRandomMessageTag(List<Tag> list)
        {
            if (0 == list.Count)
            {
                return Tag.None;
            }
            int index = Util.getRandI(0, list.Count - 1);
            return list[index];
        }
        /// <summary>
        /// Finds the PlHandL child under the owner and passes it to cutPlHand; false when the child
        /// is absent.
        /// </summary>
        private bool FinishCutHandLeft()
        {
            GameObject objPlHandL = Util.findChild(MyOwner, ObjectNamePlHandL);
            if (null == objPlHandL)
            {
                return false;
            }
            return cutPlHand(objPlHandL);
        }
        /// <summary>
        /// Mirror of FinishCutHandLeft for the PlHandR child.
        /// </summary>
        private bool FinishCutHandRight()
        {
            GameObject objPlHandR = Util.findChild(MyOwner, ObjectNamePlHandR);
            if (null == objPlHandR)
            {
                return false;
            }
            return cutPlHand(objPlHandR);
        }
        /// <summary>
        /// Moves the hand object under the player's transform, turns SameJointsConstraint on and
        /// enables updating and drawing of the object. It logs and returns false when the hand is
        /// null or no player exists, leaving the object untouched.
        /// </summary>
        private bool cutPlHand(GameObject objHand)
        {
            if (null == objHand)
            {
                via.debug.errorLine("[Em8000RoutineClass][cutPlHand]Input objHand is null !!");
                return false;
            }
            GameObject objPlayer = null == ObjectManager.Instance ? null : ObjectManager.Instance.getPlayer();
            if (null == objPlayer)
            {
                via.debug.errorLine("[Em8000RoutineClass][cutPlHand]objPlayer is Not Found !!");
                return false;
            }
            objHand.Transform.Parent = objPlayer.Transform;
            objHand.Transform.SameJointsConstraint = true;
            objHand.UpdateSelf = true;
            objHand.DrawSelf = true;
            return true;
        }
    }
}
