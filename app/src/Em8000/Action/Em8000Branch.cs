/*
 * Defines the Em8000 branch action, which plays one motion tag and finishes when that tag's
 * sequence ends. request fills RequestParam with the tag, the command ID and a rotate speed, then
 * hands off to requestAction. registerProcess binds the same tag to Enter and Run handlers and
 * maps it to ActionEnd in DictTagSequenceEndType. Run reads that end type to set isActionEnd, and
 * end() restores IsAutoActionEnd after the base cleanup.
 */
using System;

using app;
using app.Command;
using static app.Weapon;
using via;
using via.attribute;
using via.behaviortree;
using via.timeline;
using app.Em3000.Action;

namespace app.Em8000.Action
{
    /// <summary>
    /// 分岐
    /// </summary>
    public class Em8000Branch : Em8000ActionBase
    {
        /// <summary>
        /// Fixed action identifier for this class. Descend returns its own value from the same
        /// property.
        /// </summary>
        public override int ID { get { return 29; } }

        public override uint commandID { get { return Em3000CommandID.Em8000Branch; } }

        /// <summary>
        /// 遷移可能アクションか
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            // The next action's number is cast to ActionNo. Any listed case is allowed outright,
            // without asking the base class.
            switch ((ActionNo)next.No)
            {
                case ActionNo.Turn:
                case ActionNo.Em8000_Attack:
                case ActionNo.Em8000_Branch:
                case ActionNo.Em8000_Climb:
                case ActionNo.Em8000_Damage:
                case ActionNo.Em8000_Dead:
                case ActionNo.Em8000_Descend:
                case ActionNo.Em8000_Walk:
                case ActionNo.Em8000_KneeDown:
                    return true;
                default:
                    break;
            }

            // Unlisted actions fall back to the base rule, which may still permit them.
            return base.isPermitToNext(next);
        }

        public override bool request(ActionCode actionCode)
        {
            // Enter and Exit share one tag, and its sequence end finishes the action. The rotate
            // speed is 360, faster than the 200 used by climb and descend.
            RequestParam.TagHash = Em3000ActionTag.BranchC3B2Final;
            RequestParam.CommandID = commandID;
            RequestParam.RotateSpeed = 360.0f;

            return requestAction();
        }

        /// <summary>
        /// エントリー登録
        /// </summary>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000ActionTag.BranchC3B2Final);

            DictTagSequenceEndType.Add(Em3000ActionTag.BranchC3B2Final, SequenceEndType.ActionEnd);

            // In Scissors mode, left-hand IK is switched off immediately on entry.
            param.Enter = delegate(MotionDelegate.HandlerArg arg)
                          {
                            switch (MyThink.BattleMode)
                            {
                                // The deprecated mode only logs an error and leaves IK as it is.
                                // Modes not listed do nothing on entry.
                                case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                                    via.debug.errorLine("[" + ToString() + "]Old ThinkMode Seted !!");
                                    break;
                                case Em3000Think.Mode.Em8000Scissors:
                                    MyAction.Em8000HandIKController.setActivation(app.Em3000.IK.Em8000HandIKController.Type.Left, false, -1.0f);
                                    break;
                            }

                          };
            // Only the ActionEnd end type sets isActionEnd. The default return leaves the flags
            // untouched.
            param.Run = delegate(MotionDelegate.HandlerArg arg)
                        {
                            // If MyStatus is null, Run does nothing that frame, so the action
                            // cannot end through this path.
                            if ( null != MyStatus && MyStatus.isSeqEnd )
                            {
                                switch (this.getSequenceEndType(arg.TagHash))
                                {
                                    case SequenceEndType.ActionEnd:
                                        isActionEnd = true;

                                        break;

                                    default:
                                        // Returning here has the same effect as breaking, because
                                        // nothing follows the switch.
                                        return;
                                }
                            }
                        };
        }

        /// <summary>
        /// 終了
        /// </summary>
        public override void end()
        {
            base.end();
            // Assigned after base.end(), so the flag ends up true whatever the base did to it.
            IsAutoActionEnd = true;
        }
    }
}
