/*
 * Plays the suspicion motion. Every Run tick, the stick direction relative to the character is
 * clamped to a front half-circle and passed to the motion as fSuspicionAngle. While the action
 * runs, the movement sub-offset is set and weapon push-back is enabled; end disables push-back.
 */
namespace app
{
    namespace Em3100.Action
    {
        public class Suspicion : Base
        {
            public override int ID { get { return (int)ActionNo.Suspicion; } }
            public override uint commandID { get { return Command.Em3100CommandID.Suspicion; } }

            public override bool isPermitToNext(ActionCode next)
            {
                // Any next action other than None replaces suspicion at once.
                if (next.No != (int)ActionNo.None)
                {
                    return true;
                }

                return isActionEnd;
            }

            public override bool request(ActionCode actionCode)
            {
                RequestParam.TagHash    = Em3100ActionTag.Suspicion;

                return requestAction();
            }

            public override void start(ActionCode actionCode)
            {
                base.start(actionCode);

                // Sets the same 0.5 Z sub-offset that DiscoveryTurn uses.
                MyAction.movementController.SubAdjustOffset.z = 0.5f;

                MyAction.setPushBackWeaponActivation(true);
            }

            public override void end()
            {
                base.end();

                MyAction.setPushBackWeaponActivation(false);
            }

            public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
            {
                param.Hashes.Add(Em3100ActionTag.Suspicion);
                param.Run = (MotionDelegate.HandlerArg arg) =>
                {
                    var angle = Commander.getStickDirectionLocalForCharaDirection(commandID);
                    // Restricted to ±90 degrees. For example, 135 becomes 90, -120 becomes -90,
                    // and -30 is passed through unchanged.
                    var limitedAngle = via.math.clamp(angle, -90.0f, 90.0f);

                    MotionMgr.setFloatToMotionVariable(Em3100Hash.Variables.fSuspicionAngle, limitedAngle);
                };
            }
        }
    }
}
