/*
 * Turns the character toward a discovery with a 200-speed rotation. request stores the Type in
 * MyType, which start and the Run handler both read later, so request must come first. Default
 * drops the weapon and shows a random FF_Discovery message. Patrol shows a random PatrolDiscovery
 * message and spawns helpers from the patrol track. Patrol and OrderTurn enable weapon push-back,
 * which end switches off again.
 */
using System.Collections.Generic;
using app.SequenceTrackObject;

namespace app
{
    namespace Em3100.Action
    {
        public class DiscoveryTurn : Base
        {
            /// <summary>
            /// Hashed once and passed as the tag argument when walking track objects in the Run
            /// handler.
            /// </summary>
            private static readonly uint TagHashTrackBase = via.str.makeHash("TrackBase");

            /// <summary>
            /// Reused object that foreachTrackObj fills for each Em3100PatrolTrack visited.
            /// </summary>
            private Em3100PatrolTrack MyTrack = new Em3100PatrolTrack();
            private EquipManager Equip;
            private SequenceController MySequenceController;
            /// <summary>
            /// Set in request and read in start and the Run handler; it holds the last requested
            /// Type.
            /// </summary>
            private Type MyType;

            public enum Type
            {
                Default,
                Patrol,
                OrderTurn,
            }
            public override int ID { get { return (int)ActionNo.DiscoveryTurn; } }
            public override uint commandID { get { return Command.Em3100CommandID.DiscoveryTurn; } }

            public override void setup(via.GameObject owner, CommandActionController actionController)
            {
                base.setup(owner, actionController);

                Equip               = Owner.getComponent<EquipManager>();
                MySequenceController = Owner.getComponent<SequenceController>();
            }

            protected override void setupMessageList()
            {
                base.setupMessageList();

                // The combined list holds both the FF_Discovery and the PatrolDiscovery tags.
                // start picks from each group separately.
                List<Message.TagMessage> list = Message.Em3100MessageData.getTagListFromRandomGroup(Message.TagRandomMessageGroup.FF_Discovery);
                list.AddRange(Message.Em3100MessageData.getTagListFromRandomGroup(Message.TagRandomMessageGroup.PatrolDiscovery));
                UseTagMessageList = list;
            }

            public override bool isPermitToNext(ActionCode next)
            {
                return base.isPermitToNext(next);
            }

            public override bool request(ActionCode actionCode)
            {
                MyType = (Type)actionCode.Type;

                RequestParam.CommandID  = commandID;
                // Matches the 200.0f that the Run handler passes to updateMoveDirection, so the
                // turn keeps one speed throughout.
                RequestParam.RotateSpeed = 200.0f;

                switch (MyType)
                {
                    case Type.Patrol:
                    case Type.OrderTurn:
                        RequestParam.TagHash    = Em3100ActionTag.DiscoveryTurnChap33;
                        break;

                    default:
                        RequestParam.TagHash    = Em3100ActionTag.DiscoveryTurn;
                        break;
                }

                return requestAction();
            }

            public override void start(ActionCode actionCode)
            {
                base.start(actionCode);

                // Default is the only Type that drops the weapon.
                if (MyType == Type.Default)
                {
                    Equip.dropWeapon();

                    List<Message.TagMessage> list = Message.Em3100MessageData.getTagListFromRandomGroup(Message.TagRandomMessageGroup.FF_Discovery);
                    setMessage(list[Util.getRandI(0, list.Count - 1)]);
                }
                else
                {
                    // OrderTurn skips the message but still enables push-back below.
                    if (MyType == Type.Patrol)
                    {
                        List<Message.TagMessage> list = Message.Em3100MessageData.getTagListFromRandomGroup(Message.TagRandomMessageGroup.PatrolDiscovery);
                        setMessage(list[Util.getRandI(0, list.Count - 1)]);
                    }

                    MyAction.setPushBackWeaponActivation(true);
                }

                // Applied for every Type.
                MyAction.movementController.SubAdjustOffset.z = 0.5f;
            }

            public override void end()
            {
                base.end();

                // Disabled for every Type, including Default, which never enabled it.
                MyAction.setPushBackWeaponActivation(false);
            }

            public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
            {
                param.Hashes.Add(Em3100ActionTag.DiscoveryTurn);
                param.Hashes.Add(Em3100ActionTag.DiscoveryTurnChap33);
                param.Run = (MotionDelegate.HandlerArg arg) =>
                {
                    if (MyType == Type.Patrol)
                    {
                        // Only during Patrol. Each track object on the motion's layer is visited,
                        // and objects without IsSet are skipped.
                        MySequenceController.foreachTrackObj<Em3100PatrolTrack>(arg.LayerIndex, MyTrack, (obj) =>
                        {
                            if (!obj.IsSet)
                            {
                                return;
                            }

                            if (obj.IsGeneratableEm5400)
                            {
                                // The directive's patrol NumInstructEm5400 count fills both count
                                // arguments. Em5520 below follows the same pattern.
                                MyThink.spawnManager.spawnEm5400(MyThink.currentDirective.patrolParam.NumInstructEm5400, MyThink.currentDirective.patrolParam.NumInstructEm5400, Em3100SpawnManager.UseType.Patrol);
                            }

                            if (obj.IsGeneratableEm5520)
                            {
                                MyThink.spawnManager.spawnEm5520(MyThink.currentDirective.patrolParam.NumInstructEm5520, MyThink.currentDirective.patrolParam.NumInstructEm5520, Em3100SpawnManager.UseType.Patrol);
                            }
                        }, TagHashTrackBase, true);
                    }

                    // Runs on every handler tick for every Type and keeps steering toward the
                    // MoveDirection command.
                    updateMoveDirection(Command.CommonID.MoveDirection, 200.0f);
                };
            }
        }
    }
}
