/*
 * Plays a counter reaction to a hit, followed by a standup motion when the head was hit. request
 * turns the look-at back on, applies the damage state and records whether a standup is needed. Run
 * ends the action when the final motion finishes. It can also end it earlier in the final stage if
 * the directive allows a cancel sequence and either player proximity or an attack permit gives
 * cancel timing.
 */
using via;
using via.motion;
using via.behaviortree;
using app;


namespace app.Em4100.Action
{
    public class ChanceCounter : Base
    {
        public override int ID
        {
            get { return 13; }
        }

        public override int Category
        {
            get { return 3; }
        }

        public override uint commandID
        {
            get { return Command.Em4100CommandID.ChanceCounter; }
        }

        /// <summary>
        /// Set in request. It is true only when damageParts is Head, and only then does Run chain
        /// the counter into ChanceCounterStandup.
        /// </summary>
        bool isNeedStandup;

        public override bool request(ActionCode actionCode)
        {
            IsAutoActionEnd = false;

            // ブレンドさせる
            RequestParam.InterpolationFrame = 3;

            enemyActionController.lookAtController.forbid = false;

            // 状態を開始
            enemyActionController.applyDamageVariables();
            // 設定
            isNeedStandup = enemyActionController.damageParts == EnemyActionController.DamageParts.Head;

            return requestEasyAction(Em4100ActionTag.ChanceCounter);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4100ActionTag.ChanceCounter);
            param.Hashes.Add(Em4100ActionTag.ChanceCounterStandup);

            param.Enter = (arg) =>
            {
                enemyActionController.setPushBackNormal(false);
            };

            param.Run = (arg) =>
            {
                // ブレンドさせる
                RequestParam.InterpolationFrame = 3;

                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    // The final stage is the standup tag, or the counter tag itself when no
                    // standup is needed; when its motion ends, the action ends.
                    if(arg.TagHash == Em4100ActionTag.ChanceCounterStandup || !isNeedStandup)
                    {
                        isActionEnd = true;
                    }
                    else if(isNeedStandup)
                    {
                        // A head hit whose counter motion has just ended goes on to the standup
                        // motion instead of ending.
                        requestAction(Em4100ActionTag.ChanceCounterStandup);
                    }
                }

                // キャンセル
                if (arg.TagHash == Em4100ActionTag.ChanceCounterStandup || !isNeedStandup)
                {
                    if (myThink.battleDirective.chanceCounter.isUseCancelSequence)
                    {
                        if (myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, myThink.battleDirective.chanceCounter.nearPlayerRange)
                            || myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0f))
                        {
                            isActionEnd = true;
                        }
                    }
                }
            };
        }
    }
}
