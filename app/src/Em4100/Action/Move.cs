/*
 * Chooses a walking motion from the battle condition and the move type, then keeps the body
 * turning while it plays. request checks in order: forced around gives WalkAround and forced solo
 * gives Jog. Otherwise, under tension with no anger request, Soro gives Jog; in all other states
 * Soro gives Walk and Group gives WalkAround. Enter applies the directive's animation speed rate
 * and Exit resets it to 1.0. Run upgrades plain movement to Jog whenever the tense condition
 * holds.
 */
using via;
using app;

namespace app.Em4100.Action
{
    public class Move : Base
    {
        /// <summary>
        /// request reads this from actionCode.Type; only Soro is tested by name, and every other
        /// value takes the WalkAround path.
        /// </summary>
        public enum Type
        {
            /// <summary>ソロ</summary>
            Soro,
            /// <summary>グループ</summary>
            Group,
        }

        public override int ID
        {
            get { return 3; }
        }

        public override int Category
        {
            get { return 1; }
        }

        public override uint commandID
        {
            get { return app.Command.CommonID.Walk; }
        }

        public override bool isPermitToNext(ActionCode next)
        {
            // Any next action may interrupt movement.
            return true;
        }

        public override bool request(ActionCode actionCode)
        {
            // 逃げ対象がいるならそいつ視点
            if (myActionController.battleCondition.isForceAround)
            {
                return requestEasyAction(Em4100ActionTag.WalkAround);
            }
            // 単体スキルなら敵視点
            if (myActionController.battleCondition.isForceSolo)
            {
                return requestEasyAction(Em4100ActionTag.Jog);
            }

            // 通常時は主観
            // 緊張時 かつ 状態変化要求が ない場合
            if (!myActionController.battleCondition.isNeedRequestAnger && myActionController.battleCondition.tensionLevel != app.MoldedActionController.Tension.Normal)
            {
                // 非攻撃
                if (actionCode.Type == (int)Type.Soro)
                {
                    return requestEasyAction(Em4100ActionTag.Jog);
                }
            }
            else
            {
                // 攻撃
                if (actionCode.Type == (int)Type.Soro)
                {
                    return requestEasyAction(Em4100ActionTag.Walk);
                }
                // その他
                else
                {
                    return requestEasyAction(Em4100ActionTag.WalkAround);
                }
            }
            
            // 範囲外にいるので、座標移動
            return requestEasyAction(Em4100ActionTag.WalkAround);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4100ActionTag.Walk);
            param.Hashes.Add(Em4100ActionTag.Jog);
            // The step tags are registered but never requested in this class. While they play, Run
            // turns toward the move direction and may switch to Jog.
            param.Hashes.Add(Em4100ActionTag.StepLeft);
            param.Hashes.Add(Em4100ActionTag.StepLeftEnd);
            param.Hashes.Add(Em4100ActionTag.StepRight);
            param.Hashes.Add(Em4100ActionTag.StepRightEnd);
            param.Hashes.Add(Em4100ActionTag.WalkAround);
            param.Hashes.Add(Em4100ActionTag.WalkAroundLoop);
            param.Hashes.Add(Em4100ActionTag.WalkAroundEnd);

            param.Enter = (arg) =>
            {
                motion.setMotionSpeed(myThink.battleDirective.movement.animationSpeedRate);
                enemyActionController.setPushBackNormal(false);
            };

            param.Run = (arg) =>
            {
                // The walk-around tags turn through updateHoming; all other tags turn toward the
                // move direction.
                if (arg.TagHash == Em4100ActionTag.WalkAround || arg.TagHash == Em4100ActionTag.WalkAroundLoop)
                {
                    updateHoming(myThink.battleDirective.movement.homingSpeed);
                }
                else
                {
                    updateHomingToMoveDirection(myThink.battleDirective.movement.homingSpeed);
                }

                // タグ切替ではなく、ループモーションを使う
                if (arg.TagHash == Em4100ActionTag.WalkAround && MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    requestEasyAction(Em4100ActionTag.WalkAroundLoop);
                }

                // 基本的には、走りに変える
                if (arg.TagHash != Em4100ActionTag.WalkAround
                    && arg.TagHash != Em4100ActionTag.WalkAroundEnd
                    && arg.TagHash != Em4100ActionTag.WalkAroundLoop
                    && myActionController.battleCondition.tensionLevel != app.MoldedActionController.Tension.Normal 
                    && !myActionController.battleCondition.isNeedRequestAnger 
                    && arg.TagHash != Em4100ActionTag.Jog)
                {
                    requestEasyAction(Em4100ActionTag.Jog);
                }
            };

            param.Exit = (arg) =>
            {
                // Restores normal playback speed, because Enter scaled it by the directive's rate.
                motion.setMotionSpeed(1.0f);
            };
        }
    }
}
