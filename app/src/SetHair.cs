/*
 * Plays the set-hair motion. It finishes near the end of the animation, and any real next action
 * may replace it sooner.
 */
namespace app
{
    namespace Em3100.Action
    {
        public class SetHair : Base
        {
            public override int ID { get { return (int)ActionNo.SetHair; } }
            public override uint commandID { get { return Command.Em3100CommandID.SetHair; } }

            public override bool isPermitToNext(ActionCode next)
            {
                // Any next action other than None is accepted at once; None is accepted only after
                // the handler sets isActionEnd.
                return (next.No != (int)ActionNo.None) || isActionEnd;
            }

            public override bool request(ActionCode actionCode)
            {
                RequestParam.TagHash    = Em3100ActionTag.SetHair;
                return requestAction();
            }

            public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
            {
                param.Hashes.Add(Em3100ActionTag.SetHair);
                // Ends the action when the set-hair animation is nearly complete.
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
