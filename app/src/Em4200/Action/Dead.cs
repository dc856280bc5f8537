/*
 * Plays the death of the enemy. request reads the isBlownAwayDead motion variable, then picks
 * crawl dead, dead-for-down, a blown-away start or plain dead. On every Run frame, battleCondition
 * triggers can start the ragdoll and the explosion. The blown-away start moves to its end on
 * landing or when its motion ends, and every other tag calls finishDead when its motion ends.
 * setup caches the typed controller and status that every handler reads.
 */
using via.attribute;

namespace app.Em4200.Action
{
    public class Dead : EnemyDeadAction
    {
        // 追撃
        public new enum Type
        {
            Normal,
            Down,
        }

        Em4200ActionController myActionController;
        Em4200Status myStatus;

        /// <summary>
        /// The typed controller and status come from the base setup, so they are cast only after
        /// base.setup has run.
        /// </summary>
        public override void setup(via.GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);
            myActionController = enemyActionController as Em4200ActionController;
            myStatus = enemyStatus as Em4200Status;
        }

        public override bool request(ActionCode actionCode)
        {
            var myThink = enemyThink;
            MotionExtension.changeMotionAppToEmpty(motion, Em4200ActionController.damageLayerNo, Em4200ActionController.damageEaseoutFrame);
            // Read on every request, but a lost leg and the Down type both take priority over it
            // in the choice below.
            bool isBlownAwayDead = MotionMgr.getBoolFromMotionVariable(Em4000MotionHash.isBlownAwayDead) == true ? true : false;
            RequestParam.InterpolationFrame = 3;
            IsAutoActionEnd = false;
            applyDeadVariable();

            if (myStatus.isLostLeg)
            {
                return requestEasyAction(Em4200ActionTag.CrawlDead);
            }
            else
            {
                if (actionCode.Type == (int)Dead.Type.Down)
                    return requestEasyAction(Em4200ActionTag.DeadForDown);
                return requestEasyAction(isBlownAwayDead ? Em4200ActionTag.DeadBlownAwayStart : Em4200ActionTag.Dead);
            }
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4200ActionTag.Dead);
            param.Hashes.Add(Em4200ActionTag.DeadBlownAwayStart);
            param.Hashes.Add(Em4200ActionTag.DeadBlownAwayEnd);
            param.Hashes.Add(Em4200ActionTag.DeadForDown);
            param.Hashes.Add(Em4200ActionTag.CrawlDead);
            param.Enter = (arg) => {
                // 予定調和(沢山出てくるため)
                var node = motion.getHighestWeightMotionNode();
                if (node != null)
                {
                    motion.setMotionSpeed(node.MotionName.Contains("em4000_") ? 0.8f : 1f);
                }
                enemyActionController.setPushBackNormal(false);
                if (arg.TagHash == Em4200ActionTag.DeadBlownAwayStart)
                    enemyActionController.setPushBackNormal(true);
            };
            param.Run = (arg) => {
                RequestParam.InterpolationFrame = 3;

                // Checked on every Run frame for every dead tag, before any tag-specific handling.
                if (myActionController.battleCondition.isTriggeredStartRagdoll)
                {
                    var rag = enemyActionController.GameObject.getComponent<app.Havok.RagdollCharacter>();
                    rag.startRagdollDead();
                }
                // Landing can cut the blown-away start short; if it never lands, the block further
                // down still requests the end tag when the motion finishes.
                if (arg.TagHash == Em4200ActionTag.DeadBlownAwayStart)
                {
                    if (myStatus.isCheckLanding)
                    {
                        if (enemyActionController.isFoundGround())
                        {
                            requestEasyAction(Em4200ActionTag.DeadBlownAwayEnd);
                        }
                    }
                }
                // Like the ragdoll trigger, this runs on every frame for every tag, independent of
                // motion end.
                if(myActionController.battleCondition.isTriggeredExplosion)
                {
                    myActionController.explosion();
                }

                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    // The return keeps finishDead from running for the start tag, so death only
                    // completes after DeadBlownAwayEnd finishes.
                    if (arg.TagHash == Em4200ActionTag.DeadBlownAwayStart)
                    {
                        requestEasyAction(Em4200ActionTag.DeadBlownAwayEnd);
                        return;
                    }
                    // Reached by Dead, DeadForDown, CrawlDead and DeadBlownAwayEnd whenever their
                    // motion ends.
                    enemyActionController.finishDead(true, true);
                }
            };
            param.LateRun = (arg) => {
                if (!myStatus.isLostLeg)
                {
                    enemyActionController.setVerticalToGround(myStatus.isNeedVerticalToGround);

                }
            };
        }
    }
}
