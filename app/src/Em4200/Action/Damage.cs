/*
 * Runs hit reactions. request chooses CrawlDamage when the leg is lost, DamageForDown for the Down
 * type, and otherwise the base class request. In Run, DamageForDown chains into StandupForDamage,
 * and any other tag ends the action and calls forgetDamage when its motion ends. Exit also calls
 * forgetDamage. The typed think, status and controller are cached in request, so isPermitToNext
 * and the handlers that read them depend on request having run first.
 */
namespace app.Em4200.Action
{
    public class Damage : EnemyDamageAction
    {
        // 追撃
        public new enum Type
        {
            Normal,
            Down,
        }

        Em4200Think myThink;
        Em4200Status myStatus;
        Em4200ActionController myActionController;

        /// <summary>
        /// A force-cancel flag in battleCondition lets any next action through; otherwise the base
        /// class rule decides.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            if (myActionController.battleCondition.isForceCancel) return true;
            return base.isPermitToNext(next);
        }

        public override bool request(ActionCode actionCode)
        {
            IsAutoActionEnd = false;
            applyDamageVariable();
            MotionExtension.changeMotionAppToEmpty(motion, Em4200ActionController.damageLayerNo, Em4200ActionController.damageEaseoutFrame);
            myThink = enemyThink as Em4200Think;
            myStatus = enemyActionController.GameObject.getComponent<Em4200Status>();
            myActionController = enemyActionController as Em4200ActionController;
            RequestParam.InterpolationFrame = 3;
            if (myStatus.isLostLeg)
            {
                return requestAction(Em4200ActionTag.CrawlDamage);
            }
            else
            {
                // A Down request only takes DamageForDown when the leg is intact; the lost-leg
                // branch above wins first.
                if (actionCode.Type == (int)Damage.Type.Down)
                    return requestEasyAction(Em4200ActionTag.DamageForDown);
                return base.request(actionCode);
            }
        }


        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // The base tags are registered first; the Enter, Run, LateRun and Exit assigned below
            // replace any handlers that base.registerProcess set on param.
            base.registerProcess(param);
            param.Hashes.Add(MotionDelegate.makeHash("Damage"));
            param.Hashes.Add(Em4200ActionTag.DamageCancelMove);
            param.Hashes.Add(Em4200ActionTag.DamageForDown);
            param.Hashes.Add(Em4200ActionTag.CrawlDamage);
            param.Hashes.Add(Em4200ActionTag.StandupForDamage);
            param.Enter = (arg) => {
                // 予定調和(沢山出てくるため)
                var node = motion.getHighestWeightMotionNode();
                if(node != null)
                {
                    motion.setMotionSpeed(node.MotionName.Contains("em4000_") ? 0.8f : 1f);
                }
                enemyActionController.setPushBackNormal(false);
            };
            param.Run = (arg) => {
                RequestParam.InterpolationFrame = 3;
                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    // Example: DamageForDown ends and StandupForDamage is requested; when
                    // StandupForDamage ends it is not DamageForDown, so the action ends.
                    if (arg.TagHash != Em4200ActionTag.DamageForDown)
                    {
                        isActionEnd = true;
                        enemyActionController.forgetDamage();
                    }
                    else
                    {
                        requestEasyAction(Em4200ActionTag.StandupForDamage);
                    }
                }
            };
            param.LateRun = (arg) => {
                if (!myStatus.isLostLeg)
                {
                    enemyActionController.setVerticalToGround(myStatus.isNeedVerticalToGround);

                }
            };
            param.Exit = (arg) => {
                // Calling forgetDamage here as well covers leaving the action before Run reaches
                // the end of a motion.
                enemyActionController.forgetDamage();
                if (!myStatus.isLostLeg)
                {
                    enemyActionController.setVerticalToGround(false);
                }
            };
        }
    }
}
