/*
 * Plays the Threat tag of an Em4000 enemy after clearing the damage and guard layers. When the
 * threat directive enables its cancel sequence, Run ends the action as soon as the far-player
 * cancel timing holds for farPlayerRange.
 */
using System;
using via;
using via.motion;

namespace app
{
    namespace Em4000
    {
        namespace Action
        {
            public class Threat : Base
            {
                public override int ID { get { return 28; } }
                public override int Category { get { return 0; } }
                public override bool request(ActionCode actionCode)
                {
                    // mdd相性が悪いので
                    motion.changeMotionAppToEmpty(Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
                    motion.changeMotionAppToEmpty(Em4000ActionController.guardLayerNo, Em4000ActionController.guardEaseoutFrame);
                    return requestEasyAction(Em4000ActionTag.Threat);
                }

                public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
                {
                    param.Hashes.Add(Em4000ActionTag.Threat);
                    param.Enter = (arg) =>
                    {
                        enemyActionController.setPushBackNormal(false);
                    };
                    param.Run = (arg) =>
                    {
                        // The cancel check runs on every Run call, so the threat can end partway
                        // through the clip. With the sequence disabled, Run never marks the action
                        // ended.
                        if (myThink.battleDirective.threat.isUseCancelSequence)
                        {
                            if (myStatus.isCancelTiming(MoldedActionController.CancelTimingType.FarPlayer, myThink.battleDirective.threat.farPlayerRange))
                            {
                                isActionEnd = true;
                            }
                        }
                    };
                }
            }
        }
    }
}
