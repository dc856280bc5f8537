/*
 * Runs the Em3600 hit reaction while sneaking. request writes the damage type into a motion
 * variable and asks for the SneakDamage tag. start turns off gravity and adjustment and sets
 * two-leg stance, and end restores gravity and adjustment. For Sneak.Type.roof, the Enter handler
 * starts a fall from the recorded position, and Run turns adjustment back on once the body has
 * moved more than 2 units vertically, as Appear does for its ceiling types.
 */
namespace app.Em3600.Action
{
    using System;
    using app.Command;
    using via;

    public class SneakDamage : Base
    {
        public override int ID => 25;
        public override uint commandID => Em3600CommandID.SneakDamage;
        public override bool isPermitToNext(ActionCode next) => isActionEnd;
        public override bool request(ActionCode actionCode)
        {
            MotionMgr.setIntegerToMotionVariable(Em3600Hash.Variables.iSneakDamageTypeNo, actionCode.Type);
            RequestParam = new CommandAction.RequestActionParam
            {
                TagHash = Em3600ActionTag.SneakDamage,
                CommandID = commandID,
            };
            return requestAction();
        }

        /// <summary>
        /// Compared against Sneak.Type values, so sneak and sneak-damage codes share one numbering.
        /// </summary>
        int CurrentType;
        vec3 StartPos;
        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            MyAction.movementController.IsUseGravity = false;
            MyAction.movementController.IsAdjust = false;
            CurrentType = actionCode.Type;
            // end leaves this two-leg stance unchanged.
            MyThink.currentLegState = Em3600Think.LegState.TwoLeg;
        }
        public override void end()
        {
            base.end();
            MyAction.movementController.IsUseGravity = true;
            MyAction.movementController.IsAdjust = true;
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3600ActionTag.SneakDamage);
            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {
                // Only the roof variant drops. Other types keep gravity and adjustment off until
                // end.
                if (CurrentType == (int)Sneak.Type.roof)
                {
                    StartPos = Owner.Transform.Position;
                    MyAction.movementController.IsAdjust = false;
                    MyAction.movementController.IsFall = true;
                }
            };
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                if (CurrentType == (int)Sneak.Type.roof)
                {
                    // Example: 2.5 units below StartPos turns adjustment back on. At 1 unit, the
                    // fall flag is set again.
                    if (!MyAction.movementController.IsFall)
                    {
                        var dif = Owner.Transform.Position - StartPos;
                        if (Math.Abs(dif.y) > 2.0f)
                        {
                            MyAction.movementController.IsAdjust = true;
                        }
                        else
                        {
                            MyAction.movementController.IsFall = true;
                        }
                    }
                }
            };
        }
    }
}
