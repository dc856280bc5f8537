/*
 * Runs the death action in two forms: a plain death, and a bug-hole dead-wait. start blocks hit
 * skip id 0 until end clears it and turns off IsAutoActionEnd. For DeadWait it also zeroes root
 * rotation scale and starts the bug effects. While the DeadWait tag runs, the handler keeps
 * requesting the dead attack area.
 */
namespace app
{
    namespace Em3100.Action
    {
        public class Dead : Base
        {
            /// <summary>
            /// Fetched in setup from the owner.
            /// </summary>
            private via.physics.RequestSetCollider MyRequestSetCollider;

            public enum Type
            {
                Default,
                DeadWait,
            }
            public override int ID { get { return (int)ActionNo.Dead; } }

            public override void setup(via.GameObject owner, CommandActionController actionController)
            {
                base.setup(owner, actionController);

                MyRequestSetCollider    = Owner.getComponent<via.physics.RequestSetCollider>();
            }

            /// <summary>
            /// Returns false for every next action, so this check never lets the action move on.
            /// </summary>
            public override bool isPermitToNext(ActionCode next)
            {
                return false;
            }

            public override bool request(ActionCode actionCode)
            {
                switch ((Type)actionCode.Type)
                {
                    case Type.Default:
                        RequestParam.TagHash    = Em3100ActionTag.Dead;
                        break;

                    case Type.DeadWait:
                        RequestParam.TagHash    = Em3100ActionTag.BugHoleDeadWait;
                        break;
                }

                return requestAction();
            }

            public override void start(ActionCode actionCode)
            {
                base.start(actionCode);

                // Skip id 0 is added here and cleared in end, so it is active only while this
                // action runs.
                MyAction.hitController.addRequestSkipId(0);

                IsAutoActionEnd = false;

                if ((Type)actionCode.Type == Type.DeadWait)
                {
                    // Applies only to DeadWait; the plain death keeps its root rotation scale.
                    MyAction.movementController.RootRotationScaleZero   = true;

                    MyAction.requestBugGatherEffect();
                    MyAction.requestBugHoleGokiEffect();
                }
            }

            public override void end()
            {
                base.end();

                MyAction.hitController.clrRequestSkipId();
            }

            public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
            {
                param.Hashes.Add(Em3100ActionTag.Dead);
                param.Hashes.Add(Em3100ActionTag.BugHoleDeadWait);
                param.Run = (MotionDelegate.HandlerArg arg) =>
                {
                    if (arg.TagHash == Em3100ActionTag.BugHoleDeadWait)
                    {
                        MyAction.requestDeadAttackArea();
                    }
                    else if (arg.TagHash == Em3100ActionTag.Dead)
                    {
                        // For the plain death, isActionEnd is set only while MyStatus reports not
                        // dead. A character that is still dead stays in this action.
                        if (!MyStatus.IsDead)
                        {
                            isActionEnd = true;
                        }
                    }
                };
            }
        }
    }
}
