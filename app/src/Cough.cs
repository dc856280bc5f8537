/*
 * Plays the cough motion through the shared action base. request selects the Cough tag, and the
 * Run handler marks the action finished once the smooth animation is nearly done. Run and
 * DiscoveryTurn may cut the cough short.
 */
namespace app
{
    namespace Em3100.Action
    {
        public class Cough : Base
        {
            public override int ID { get { return (int)ActionNo.Cough; } }
            public override uint commandID { get { return Command.Em3100CommandID.Cough; } }

            /// <summary>
            /// Run and DiscoveryTurn are accepted at any point, so the cough can be interrupted.
            /// Any other next action, including None, must wait until the Run handler below has set
            /// isActionEnd.
            /// </summary>
            public override bool isPermitToNext(ActionCode next)
            {
                ActionNo no = (ActionNo)next.No;
                if (no == ActionNo.Run || no == ActionNo.DiscoveryTurn)
                {
                    return true;
                }

                return isActionEnd;
            }

            public override bool request(ActionCode actionCode)
            {
                RequestParam.TagHash    = Em3100ActionTag.Cough;

                return requestAction();
            }

            public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
            {
                param.Hashes.Add(Em3100ActionTag.Cough);
                // Runs while a Cough-tagged motion plays and ends the action only near the end of
                // the animation.
                param.Run = (MotionDelegate.HandlerArg arg) =>
                {
                    if (SmoothAnim.isNearlyEndExecuting)
                    {
                        isActionEnd = true;
                    }
                };
            }
        }
    }
}
