/*
 * Enemy side of grapples on the player, paired with PlayerGrappleEm3100 through getTargetBhvType.
 * doAwake caches components and registers handlers for two motion tags, FFDeathGrapple and
 * FallDownGrapple. The player side adds the same hashes, so both sides react to the same tags.
 * Between startProcess and endProcess, the enemy's eyes follow the grabbed target's head.
 */
using app.Em3100;
using via;
using via.attribute;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em3100/")]
    public class Em3100Grapple : EnemyGrappleBase
    {
        private Em3100ActionController MyAction;
        private SequenceController MySequenceController;
        private IEm3100Status MyStatus;
        private SequenceTrackObject.Em3100PatrolTrack MyTrack = new SequenceTrackObject.Em3100PatrolTrack();
        private TimeLineKicker FFDeathGrappleTimelineKicker;
        private Em3100LookAtController MyLookAtController;
        public class Hash : GrappleBase.Hash
        {
            public class Tag : GrappleBase.Hash.Tag
            {
                /// <summary>
                /// Computed once from the tag names and also used by PlayerGrappleEm3100.
                /// </summary>
                public readonly static uint FFDeathGrapple = MotionDelegate.makeHash("FFDeathGrapple");
                public readonly static uint FallDownGrapple = MotionDelegate.makeHash("FallDownGrapple");
            }
            public class Fsm : GrappleBase.Hash.Fsm
            { }
        }

        public void processFallDownGrapple(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.FallDownGrapple);

            param.Enter = (arg) =>
            {
                isAutoConst = true;

                // Marks the patrol dash as already used.
                MyStatus.IsAlreadyPatrolDash = true;
            };

            param.Run = (arg) =>
            {
                // On each frame, reads the highest-weight patrol track on layer 0 and copies
                // IsVanishAble only when that track IsSet.
                MySequenceController.doSomethingFromHighestWeightTrackObj(0, MyTrack, (obj) =>
                {
                    if (!obj.IsSet) { return; }
                    MyStatus.IsVanishAble = obj.IsVanishAble;
                });
            };

            param.Exit = (arg) =>
            {
                // Adds one to the achievement count on each exit from the tag, if Achievement
                // exists.
                if (SingletonBehavior<Achievement>.Instance != null)
                {
                    SingletonBehavior<Achievement>.Instance.addCount(app.Achievement.VariablesTagID.CountOfRepulsedMother);
                }
            };
        }
        public void processFFDeathGrapple(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.FFDeathGrapple);

            // Shared by the callbacks and reset on Enter, so each grapple draws its message pair
            // once.
            bool isMessageSet = false;
            param.Enter = (arg) =>
            {
                isAutoConst = true;
                FFDeathGrappleTimelineKicker.requestKick();
                isMessageSet = false;
            };
            param.Run = (arg) =>
            {
                // Fires the first frame after layer 0 passes 20 percent of its motion. For
                // example, 0.25 fires and 0.2 does not. Without a MessageSystem, it keeps waiting.
                if (MotionManager.getMotionNormalizedTime(0) > 0.2f && !isMessageSet && (SingletonBehavior<MessageSystem>.Instance != null))
                {
                    isMessageSet = true;

                    System.Guid messageId1 = via.gui.MsgID.f30_em3150_5170;
                    System.Guid messageId2 = via.gui.MsgID.f30_em2050_5160;
                    int randomMessage = Util.getRandI(0, 1);
                    // A draw of 0 switches both messages to the alternate pair. Otherwise the
                    // first pair is used.
                    if (randomMessage == 0)
                    {
                        messageId1 = via.gui.MsgID.f30_em3150_5190;
                        messageId2 = via.gui.MsgID.f30_em2050_5180;
                    }
                    {
                        var param1 = new DrawMessageParam(this.GameObject);
                        SingletonBehavior<MessageSystem>.Instance.drawMessage(messageId1, param1, true);
                    }
                    {
                        // The first message is drawn on this enemy, and the second on the grabbed
                        // target.
                        var param2 = new DrawMessageParam(this.TargetObj);
                        SingletonBehavior<MessageSystem>.Instance.drawMessage(messageId2, param2, true);
                    }


                }
            };
        }
        protected override void doAwake()
        {
            base.doAwake();

            MyAction = GameObject.getComponent<Em3100ActionController>();
            MySequenceController = GameObject.getComponent<SequenceController>();
            MyStatus = GameObject.getComponent<Em3100Status>();
            FFDeathGrappleTimelineKicker = Util.getComponentInChildren<TimeLineKicker>(GameObject);
            // Relies on MyAction being found on the same object.
            MyLookAtController = MyAction.lookAtController as Em3100LookAtController;


            addProcess(processFFDeathGrapple);
            addProcess(processFallDownGrapple);
        }
        protected override void startProcess()
        {
            base.startProcess();

            MyLookAtController.setLookAtTargetEyeOnly(TargetObj, HumanJoint.Hash.Head);
        }

        protected override void endProcess()
        {
            base.endProcess();

            MyLookAtController.clearTargetEyeOnly();

        }
        protected override System.Type getTargetBhvType()
        {
            return typeof(PlayerGrappleEm3100);
        }
    }
}
