/*
 * Plays the discovery loop motion. Patrol selects the Chap33 variant of the loop and every other
 * Type uses the default one. Both tags are registered without a handler.
 */
namespace app
{
    namespace Em3100.Action
    {
        public class DiscoveryLoop : Base
        {
            public enum Type
            {
                Default,
                Patrol,
            }
            public override int ID { get { return (int)ActionNo.DiscoveryLoop; } }

            /// <summary>
            /// isActionEnd is not consulted here. Leaving the loop needs a next action other than
            /// None, and any such action is accepted at once.
            /// </summary>
            public override bool isPermitToNext(ActionCode next)
            {
                if (next.No == (int)ActionNo.None)
                {
                    return false;
                }

                return true;
            }

            public override bool request(ActionCode actionCode)
            {
                Type type = (Type)actionCode.Type;

                // Only Patrol is matched; any other Type value, including values outside the enum,
                // falls to the default tag.
                switch (type)
                {
                    case Type.Patrol:
                        RequestParam.TagHash    = Em3100ActionTag.DiscoveryLoopChap33;
                        break;

                    default:
                        RequestParam.TagHash    = Em3100ActionTag.DiscoveryLoop;
                        break;
                }

                return requestAction();
            }

            public override void start(ActionCode actionCode)
            {
                base.start(actionCode);

                // Nothing in this class sets isActionEnd, so the loop lasts until another action
                // replaces it.
                IsAutoActionEnd = false;
            }

            public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
            {
                param.Hashes.Add(Em3100ActionTag.DiscoveryLoop);
                param.Hashes.Add(Em3100ActionTag.DiscoveryLoopChap33);
            }
        }
    }
}
