/*
 * Plays the reaction of an Em4000 enemy losing a body part. request clears the damage and guard
 * layers and asks getProperActionHash for a tag. That tag is chosen from the part code in
 * actionCode.Type, the standing type, the face direction and which legs are already lost. Run
 * moves face-up leg starts into their face-up clip on landing and sends crawl-version clips to
 * LostPartsStandup when the enemy still has its legs. Otherwise it ends the action and forgets the
 * damage when a clip finishes.
 */
using System;
namespace app
{
    namespace Em4000
    {
        namespace Action
        {
            public class LostParts : Base
            {
                public override int ID { get { return 18; } }
                public override int Category { get { return 3; } }
                public override uint commandID { get { return Command.Em4000CommandID.LostParts; } }

                /// <summary>
                /// By the tags returned, codes 3 and 4 map to the left arm, 5 and 6 to the right
                /// arm, 7 and 8 to the left leg, and anything else to the right leg. isGround is
                /// true for every standing type other than Standing. On the ground, leg codes
                /// return early, while arm codes fall through to the shared section below.
                /// </summary>
                private uint getProperActionHash(int parts)
                {
                    bool isGround = myActionController.battleCondition.standingType != Em4000ActionController.StandingType.Standing;
                    if (isGround)
                    {
                        var faceType = myActionController.battleCondition.faceDirection;
                        if (parts == 7 || parts == 8)
                        {
                            // Ground leg loss, for example: code 7 with both legs already lost
                            // gives LostLeftLegAtCrawl. With a leg remaining and facing Up it
                            // gives LostLeftLegAtFaceUpStart, and any other face direction gives
                            // LostLeftLegAtFaceDown.
                            if (myStatus.isLostBothLeg) return Em4000ActionTag.LostLeftLegAtCrawl;
                            else if (faceType != Em4000ActionController.FaceDirectionType.Up) return Em4000ActionTag.LostLeftLegAtFaceDown;
                            else return Em4000ActionTag.LostLeftLegAtFaceUpStart;
                        }
                        else if (parts == 9 || parts == 10)
                        {
                            if (myStatus.isLostBothLeg) return Em4000ActionTag.LostRightLegAtCrawl;
                            else if (faceType != Em4000ActionController.FaceDirectionType.Up) return Em4000ActionTag.LostRightLegAtFaceDown;
                            else return Em4000ActionTag.LostRightLegAtFaceUpStart;
                        }
                    }
                    // This section is reached while standing for any code, or on the ground for
                    // codes other than 7 to 10, so a ground arm loss always takes the crawl clip.
                    if (parts == 3 || parts == 4)
                    {
                        // Arm loss uses the stand clip only when no leg is lost and the enemy is
                        // standing.
                        if (myStatus.isLostLeg == false && isGround == false) return Em4000ActionTag.LostLeftArmAtStand;
                        return Em4000ActionTag.LostLeftArmAtCrawl;
                    }
                    else if (parts == 5 || parts == 6)
                    {
                        if (myStatus.isLostLeg == false && isGround == false) return Em4000ActionTag.LostRightArmAtStand;
                        return Em4000ActionTag.LostRightArmAtCrawl;
                    }
                    else if (parts == 7 || parts == 8)
                    {
                        // Standing leg loss checks isLostBothLeg rather than isLostLeg. For
                        // example, code 7 with isGround false and isLostBothLeg false returns
                        // LostLeftLegAtStand even when isLostLeg is true.
                        if (myStatus.isLostBothLeg == false && isGround == false) return Em4000ActionTag.LostLeftLegAtStand;
                        return Em4000ActionTag.LostLeftLegAtCrawl;
                    }
                    else
                    {
                        // The final else catches 9, 10 and any other unlisted code, so such a
                        // value plays a right-leg clip.
                        if (myStatus.isLostBothLeg == false && isGround == false) return Em4000ActionTag.LostRightLegAtStand;
                        return Em4000ActionTag.LostRightLegAtCrawl;
                    }
                }
                public override bool request(ActionCode actionCode)
                {
                    // mdd相性が悪いので
                    motion.changeMotionAppToEmpty(Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
                    motion.changeMotionAppToEmpty(Em4000ActionController.guardLayerNo, Em4000ActionController.guardEaseoutFrame);

                    IsAutoActionEnd = false;                    
                    enemyActionController.lookAtController.forbid = false;
                    RequestParam.InterpolationFrame = 3.0f;
                    return requestEasyAction(getProperActionHash(actionCode.Type));
                }

                public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
                {
                    param.Hashes.Add(Em4000ActionTag.LostLeftLegAtStand);
                    param.Hashes.Add(Em4000ActionTag.LostRightLegAtStand);
                    param.Hashes.Add(Em4000ActionTag.LostLeftLegAtCrawl);
                    param.Hashes.Add(Em4000ActionTag.LostRightLegAtCrawl);
                    param.Hashes.Add(Em4000ActionTag.LostLeftArmAtStand);
                    param.Hashes.Add(Em4000ActionTag.LostRightArmAtStand);
                    param.Hashes.Add(Em4000ActionTag.LostLeftArmAtCrawl);
                    param.Hashes.Add(Em4000ActionTag.LostRightArmAtCrawl);
                    param.Hashes.Add(Em4000ActionTag.LostLeftLegAtFaceUpStart);
                    param.Hashes.Add(Em4000ActionTag.LostLeftLegAtFaceUp);
                    param.Hashes.Add(Em4000ActionTag.LostRightLegAtFaceUpStart);
                    param.Hashes.Add(Em4000ActionTag.LostRightLegAtFaceUp);
                    param.Hashes.Add(Em4000ActionTag.LostLeftLegAtFaceDown);
                    param.Hashes.Add(Em4000ActionTag.LostRightLegAtFaceDown);
                    param.Hashes.Add(Em4000ActionTag.LostPartsStandup);
                    param.Enter = (arg) =>
                    {
                        enemyActionController.setPushBackNormal(false);
                        // Pushback stays on only for the two face-up leg starts; every other tag
                        // runs with it off.
                        if (arg.TagHash == Em4000ActionTag.LostLeftLegAtFaceUpStart ||
                            arg.TagHash == Em4000ActionTag.LostRightLegAtFaceUpStart)
                        {
                            enemyActionController.setPushBackNormal(true);
                        }
                    };
                    param.Run = (arg) =>
                    {
                        // A face-up start is cut to its face-up clip as soon as landing is checked
                        // and ground is found, without waiting for the clip to end.
                        if (arg.TagHash == Em4000ActionTag.LostLeftLegAtFaceUpStart)
                        {
                            if (myStatus.isCheckLanding)
                            {
                                if (enemyActionController.isFoundGround())
                                {
                                    requestEasyAction(Em4000ActionTag.LostLeftLegAtFaceUp);
                                }
                            }
                        }
                        else if(arg.TagHash == Em4000ActionTag.LostRightLegAtFaceUpStart)
                        {
                            if (myStatus.isCheckLanding)
                            {
                                if (enemyActionController.isFoundGround())
                                {
                                    requestEasyAction(Em4000ActionTag.LostRightLegAtFaceUp);
                                }
                            }
                        }
                        // If a face-up start reaches its end without landing, it falls into the
                        // ending branch below and the action ends directly.
                        if (MotionMgr.isMotionEnd(arg.LayerIndex))
                        {
                            {
                                // Crawl clips lead to LostPartsStandup only while isLostLeg is
                                // false, and the early return keeps the action from ending in the
                                // same call. LostPartsStandup is not one of these crawl tags, so
                                // the action ends when it finishes.
                                if (myStatus.isLostLeg == false)
                                {
                                    if (arg.TagHash == Em4000ActionTag.LostLeftLegAtCrawl ||
                                        arg.TagHash == Em4000ActionTag.LostRightLegAtCrawl ||
                                        arg.TagHash == Em4000ActionTag.LostLeftArmAtCrawl ||
                                        arg.TagHash == Em4000ActionTag.LostRightArmAtCrawl)
                                    {
                                        requestEasyAction(Em4000ActionTag.LostPartsStandup);
                                        return;
                                    }
                                }
                                isActionEnd = true;
                                enemyActionController.forgetDamage();
                            }
                        }
                    };
                    param.LateRun = (arg) =>
                    {
                        if (myStatus.isLostLeg == false)
                        {
                            enemyActionController.setVerticalToGround(myStatus.isNeedVerticalToGround);
                        }
                    };
                    param.Exit = (arg) =>
                    {
                        // Damage is forgotten again on exit, so it is cleared even when the action
                        // leaves before a clip reaches its end.
                        enemyActionController.forgetDamage();
                        if (myStatus.isLostLeg == false)
                        {
                            enemyActionController.setVerticalToGround(false);
                        }
                    };
                }
            }
        }
    }
}
