/*
 * Plays the enemy's death motion and finishes the death once it is over. request picks DeadForDown
 * for the down type. Otherwise it reads the isBlownAwayDead motion variable, treating a missing
 * value as false, to choose between the blown-away start tag and plain Dead. Run keeps the body
 * direction updated and starts the ragdoll when the battle condition sets its trigger. It moves
 * from the blown-away start to its end tag on landing or when the motion ends; the end of any
 * other tag calls finishDead.
 */
using via;
using via.behaviortree;
using via.motion;
using app;
using app.Havok;

namespace app.Em4100.Action
{
    public class Dead : EnemyDeadAction
    {
        public override void setup(GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);
            // コンポーネントをキャッシュしておく
            myActionController = enemyActionController as Em4100ActionController;
            myStatus = enemyStatus as Em4100Status;
        }

        /// <summary>
        /// Filled in setup by casting the base controller and status; Run uses both without a null
        /// check.
        /// </summary>
        Em4100ActionController myActionController;
        Em4100Status myStatus;

        public enum Type
        {
            Normal,
            Down,
        }

        public override bool request(ActionCode actionCode)
        {
            motion.changeMotionAppToEmpty(Em4100ActionController.damageLayerNo, Em4100ActionController.damageEaseoutFrame);

            IsAutoActionEnd = false;

            applyDeadVariable();

            // ブレンドさせる
            RequestParam.InterpolationFrame = 3;
            if (actionCode.Type == (int)Type.Down)
            {
                return requestEasyAction(Em4100ActionTag.DeadForDown);
            }

            bool? isBlown = MotionMgr.getBoolFromMotionVariable(Em4100MotionHash.isBlownAwayDead);
            // If the variable is absent, the plain death motion is used.
            bool isBlownAwayDead = isBlown.HasValue ? isBlown.Value : false;

            return requestEasyAction(isBlownAwayDead ? Em4100ActionTag.DeadBlownAwayStart : Em4100ActionTag.Dead);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4100ActionTag.Dead);
            param.Hashes.Add(Em4100ActionTag.DeadBlownAwayStart);
            param.Hashes.Add(Em4100ActionTag.DeadBlownAwayEnd);
            param.Hashes.Add(Em4100ActionTag.DeadForDown);

            param.Enter = (arg) =>
            {
                enemyActionController.setPushBackNormal(false);

                // As with the blown-away damage, push-back stays on only while the airborne death
                // start tag plays.
                if (arg.TagHash == Em4100ActionTag.DeadBlownAwayStart)
                {
                    enemyActionController.setPushBackNormal(true);
                }
            };

            param.Run = (arg) =>
            {
                // ブレンドさせる
                RequestParam.InterpolationFrame = 3;

                updateBodyDirection(commandID);

                // 死亡時に設定
                if (myActionController.battleCondition.isTriggeredStartRagdoll)
                {
                    var rag = enemyActionController.GameObject.getComponent<RagdollCharacter>();
                    rag.startRagdollDead();
                }


                // Landing cuts the airborne start short as soon as the landing check is on and
                // ground is found.
                if (arg.TagHash == Em4100ActionTag.DeadBlownAwayStart
                    && myStatus.isCheckLanding && enemyActionController.isFoundGround())
                {
                    requestEasyAction(Em4100ActionTag.DeadBlownAwayEnd);
                }

                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    if (arg.TagHash == Em4100ActionTag.DeadBlownAwayStart)
                    {
                        requestEasyAction(Em4100ActionTag.DeadBlownAwayEnd);
                        // Returns so that finishDead waits until the landing end tag has played
                        // through.
                        return;
                    }
                    enemyActionController.finishDead(true, true);
                }
            };
        }
    }
}
