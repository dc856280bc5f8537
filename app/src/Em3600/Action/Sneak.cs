/*
 * Runs the Em3600 sneak action. request writes the sneak type into a motion variable and asks for
 * the Sneak tag with no blend. start turns off gravity, ground adjustment and automatic ending,
 * and sets four-leg stance. Because the action does not end by itself, it is usually left through
 * one of the codes isPermitToNext lets through, and end restores gravity and adjustment.
 */
namespace app.Em3600.Action
{
    using System;
    using app.Command;

    public class Sneak : Base
    {
        /// <summary>
        /// Numbered 0 to 3 in order. SneakDamage compares its own type against roof (0).
        /// </summary>
        public enum Type
        {
            roof,
            floor,
            floor_v1,
            window,

        }
        public override int ID => 24;
        public override uint commandID => Em3600CommandID.Sneak;
        /// <summary>
        /// IDs 23, 25 and 26 are Appear, SneakDamage and SneakEnd in this namespace. ID 18 is also
        /// let through, and any code is allowed once the action has ended.
        /// </summary>
        public override bool isPermitToNext(ActionCode next) => next.No == 23 || next.No == 18 || next.No == 25 || next.No == 26 || isActionEnd;
        public override bool request(ActionCode actionCode)
        {
            MotionMgr.setIntegerToMotionVariable(Em3600Hash.Variables.iSneakTypeNo, actionCode.Type);
            RequestParam = new CommandAction.RequestActionParam
            {
                TagHash = Em3600ActionTag.Sneak,
                CommandID = commandID,
            };
            RequestParam.InterpolationFrame = 0;
            return requestAction();
        }

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            MyAction.movementController.IsUseGravity = false;
            MyAction.movementController.IsAdjust = false;
            // Cleared so the action stays current after its motion finishes, waiting for a
            // permitted next action.
            IsAutoActionEnd = false;
            MyThink.currentLegState = Em3600Think.LegState.FourLeg;
        }
        public override void end()
        {
            base.end();
            MyAction.movementController.IsUseGravity = true;
            MyAction.movementController.IsAdjust = true;
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3600ActionTag.Sneak);
        }
    }
}
