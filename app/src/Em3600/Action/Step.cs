/*
 * Turns a step request into a motion-state request and then steers the body while the step plays.
 * request reads the numeric step type, builds one RequestParam with the matching action tag, the
 * Step command ID and a rotate speed of 200, and hands it to requestAction. registerProcess lists
 * the same nine tags so that a single Run handler is attached to every step state. Unlike the jump
 * actions, there is no start, end or wall and ground state logic here, and the handler sets no FSM
 * variables.
 */
namespace app.Em3600.Action
{
    //横steg action
    public class Step : Base
    {
        /// <summary>
        /// The FourLeg variants request separate tags; the stance itself is not changed by this
        /// class.
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// request compares these values as ints against actionCode.Type, so renumbering a
            /// member changes which tag an existing code asks for.
            /// </summary>
            StepL = 0,
            StepR = 1,
            StepB = 2,
            StepF = 3,
            StepLFast = 4,
            StepRFast = 5,
            StepLFourLeg = 6,
            StepRFourLeg = 7,
            StepBFourLeg = 8
        }


        //Implements Items--------------------
        public override int ID
        {
            get
            {
                // This differs from the 29 and 33 returned by Jump and BackJump.
                return 32;
            }
        }
        public override uint commandID
        {
            get
            {
                // request copies this into every RequestParam, but Run passes Em3600CommandID.Step
                // directly, so both places need changing if the step command changes.
                return Command.Em3600CommandID.Step;
            }
        }

        public override bool request(ActionCode actionCode)
        {
            // Each type maps one-to-one to its action tag; unknown types fall back to StepB. Only
            // the Fast steps set a 10-frame blend.
            switch (actionCode.Type)
            {
                // Every case uses the same 200 rotate speed that Run passes to
                // updateMoveDirection, so turning matches from request through playback.
                case (int)Step.Type.StepL:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.StepL,
                        CommandID = commandID,
                        RotateSpeed = 200.0f,
                    };
                    break;
                case (int)Step.Type.StepR:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.StepR,
                        CommandID = commandID,
                        RotateSpeed = 200.0f,
                    };
                    break;
                case (int)Step.Type.StepB:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.StepB,
                        CommandID = commandID,
                        RotateSpeed = 200.0f,
                    };
                    break;
                case (int)Step.Type.StepF:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.StepF,
                        CommandID = commandID,
                        RotateSpeed = 200.0f,
                    };
                    break;
                case (int)Step.Type.StepLFast:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.StepLFast,
                        CommandID = commandID,
                        InterpolationFrame = 10.0f,
                        RotateSpeed = 200.0f,
                    };
                    break;
                case (int)Step.Type.StepRFast:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.StepRFast,
                        CommandID = commandID,
                        InterpolationFrame = 10.0f,
                        RotateSpeed = 200.0f,
                    };
                    break;
                case (int)Step.Type.StepLFourLeg:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.StepLFourLeg,
                        CommandID = commandID,
                        RotateSpeed = 200.0f,
                    };
                    break;
                case (int)Step.Type.StepRFourLeg:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.StepRFourLeg,
                        CommandID = commandID,
                        RotateSpeed = 200.0f,
                    };
                    break;
                case (int)Step.Type.StepBFourLeg:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.StepBFourLeg,
                        CommandID = commandID,
                        RotateSpeed = 200.0f,
                    };
                    break;
                // This also catches negative codes and anything above 8.
                default:
                    RequestParam = new CommandAction.RequestActionParam()
                     {
                         TagHash = Em3600ActionTag.StepB,
                         CommandID = commandID,
                         RotateSpeed = 200.0f,
                     };
                    break;
            }
            // RequestParam has to be assigned before this call, because requestAction is what
            // submits it, and its result becomes request's result.
            return requestAction();
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // These are the nine tags request can set, one per Type value; a new Type needs its
            // tag added both here and in the switch.
            param.Hashes.Add(Em3600ActionTag.StepL);
            param.Hashes.Add(Em3600ActionTag.StepR);
            param.Hashes.Add(Em3600ActionTag.StepB);
            param.Hashes.Add(Em3600ActionTag.StepF);
            param.Hashes.Add(Em3600ActionTag.StepLFast);
            param.Hashes.Add(Em3600ActionTag.StepRFast);
            param.Hashes.Add(Em3600ActionTag.StepLFourLeg);
            param.Hashes.Add(Em3600ActionTag.StepRFourLeg);
            param.Hashes.Add(Em3600ActionTag.StepBFourLeg);

            // The handler does not look at arg, so every step state, fast or four-legged, steers
            // the same way.
            param.Run = (arg) =>
            {
                // Runs every frame for every step tag; the steps have no custom end, so the action
                // relies on the base class auto end.
                updateMoveDirection(Command.Em3600CommandID.Step, 200.0f); //Anim動いてるから注意
            };
        }

    }
}
