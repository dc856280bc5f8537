/*
 * Plays a left or right walking evade. It ends near the end of the animation, or earlier when any
 * real next action arrives.
 */
namespace app
{
    namespace Em3100.Action
    {
        public class WalkEvade : Base
        {
            public enum Type
            {
                Left,
                Right,
            };
            public override int ID { get { return (int)ActionNo.WalkEvade; } }
            public override uint commandID { get { return Command.Em3100CommandID.WalkEvade; } }

            /// <summary>
            /// Any next action other than None is accepted immediately; None waits for isActionEnd.
            /// </summary>
            public override bool isPermitToNext(ActionCode next)
            {
                return (next.No != (int)ActionNo.None) || isActionEnd;
            }

            public override bool request(ActionCode actionCode)
            {
                // Left and Right map to the WalkEvade_L and WalkEvade_R tags.
                switch ((Type)actionCode.Type)
                {
                    case Type.Left:
                        RequestParam.TagHash    = Em3100ActionTag.WalkEvade_L;
                        break;
                    case Type.Right:
                        RequestParam.TagHash    = Em3100ActionTag.WalkEvade_R;
                        break;
                }

                return requestAction();
            }

            public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
            {
                param.Hashes.Add(Em3100ActionTag.WalkEvade_L);
                param.Hashes.Add(Em3100ActionTag.WalkEvade_R);
                // Handles both sides the same way, ending the action when the animation is nearly
                // done.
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
