/*
 * Handles the death of Em4000 by choosing one of four death tags and driving it until the death is
 * finished. request eases the damage and guard layers to empty and then picks a tag in this order:
 * a crawling death if a leg is lost, the down-state death, or else a normal or blown-away death
 * read from a motion variable. registerProcess registers the five death tags and shares one Enter,
 * Run and LateRun handler across them. Run can start the ragdoll, moves the blown-away start to
 * its end, and calls finishDead when any other tag's motion ends. setup must run before these
 * handlers, because they use the controller and status it caches.
 */
using app.Command;
using app.Havok;

namespace app.Em4000.Action
{
    public class Dead : EnemyDeadAction
    {
        public enum Type
        {
            Normal,
            Down,
        }

        /// <summary>
        /// Filled by setup with as-casts, so they are null if the components are of another type;
        /// Run and LateRun dereference both without a check.
        /// </summary>
        Em4000ActionController myActionController;
        Em4000Status myStatus;

        public override uint commandID { get { return Em4000CommandID.Dead; } }

        public override void setup(via.GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);

            myActionController = enemyActionController as Em4000ActionController;
            myStatus = enemyStatus as Em4000Status;
        }

        public override bool request(ActionCode actionCode)
        {
            Em4000Status status = enemyActionController.GameObject.getComponent<Em4000Status>();

            // Both overlay layers are eased to empty motion, each over its own ease-out frame
            // count, before any death tag is requested.
            motion.changeMotionAppToEmpty(Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
            motion.changeMotionAppToEmpty(Em4000ActionController.guardLayerNo, Em4000ActionController.guardEaseoutFrame);

            IsAutoActionEnd = false;

            applyDeadVariable();

            // A lost leg takes priority over the code type, so a Down request from a legless enemy
            // still gives CrawlDead.
            if (status.isLostLeg)
            {
                return requestEasyAction(Em4000ActionTag.CrawlDead);
            }
            else if (actionCode.Type == (int)Type.Down)
            {
                return requestEasyAction(Em4000ActionTag.DeadForDown);
            }
            else
            {
                // A missing motion variable (null) counts as false and selects the plain Dead tag.
                bool isBlownAway = MotionMgr.getBoolFromMotionVariable(Em4000MotionHash.isBlownAwayDead) ?? false;

                RequestParam.InterpolationFrame = 3f;

                return requestEasyAction(isBlownAway ? Em4000ActionTag.DeadBlownAwayStart : Em4000ActionTag.Dead);
            }
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4000ActionTag.Dead);
            param.Hashes.Add(Em4000ActionTag.DeadBlownAwayStart);
            param.Hashes.Add(Em4000ActionTag.DeadBlownAwayEnd);
            param.Hashes.Add(Em4000ActionTag.DeadForDown);
            param.Hashes.Add(Em4000ActionTag.CrawlDead);

            param.Enter = arg =>
            {
                enemyActionController.setPushBackNormal(false);

                // Enter first turns normal push-back off for every death tag and turns it back on
                // only for DeadBlownAwayStart.
                if (arg.TagHash == Em4000ActionTag.DeadBlownAwayStart)
                {
                    enemyActionController.setPushBackNormal(true);
                }
            };

            param.Run = arg =>
            {
                RequestParam.InterpolationFrame = 3f;

                // Checked on every Run frame of every registered tag, so the ragdoll can start in
                // the middle of any of the death motions.
                if (myActionController.battleCondition.isTriggeredStartRagdoll)
                {
                    RagdollCharacter ragdoll = enemyActionController.GameObject.getComponent<RagdollCharacter>();

                    ragdoll.startRagdollDead();
                }

                if (arg.TagHash == Em4000ActionTag.DeadBlownAwayStart)
                {
                    RequestParam.InterpolationFrame = 3f;

                    // With landing checks enabled, the blown-away start switches to its end as
                    // soon as ground is found; otherwise it waits for the motion end below.
                    if (myStatus.isCheckLanding && enemyActionController.isFoundGround())
                    {
                        requestEasyAction(Em4000ActionTag.DeadBlownAwayEnd);
                    }
                }
                                
                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    RequestParam.InterpolationFrame = 3f;

                    // At motion end the blown-away start always chains to DeadBlownAwayEnd, while
                    // every other tag, including DeadBlownAwayEnd itself, ends the death through
                    // finishDead.
                    if (arg.TagHash == Em4000ActionTag.DeadBlownAwayStart)
                    {
                        requestEasyAction(Em4000ActionTag.DeadBlownAwayEnd);
                    }
                    else
                    {
                        enemyActionController.finishDead(true, true);
                    }
                }
            };

            param.LateRun = arg =>
            {
                // Ground alignment is skipped for a legless enemy, which is the case that plays
                // CrawlDead.
                if (!myStatus.isLostLeg)
                {
                    enemyActionController.setVerticalToGround(myStatus.isNeedVerticalToGround);
                }
            };
        }
    }
}
