/*
 * An override action that plays one non-looping motion additively on top of the base animation,
 * with a caller-chosen ease-in and a fixed ease-out of 0.6, and runs optional callbacks when it
 * starts and ends. Em8950OverrideActionController creates it and uses these callbacks to track
 * whether an additive damage motion is playing.
 */
using via;
using via.attribute;
using app.Collision;
using via.motion;

namespace app.Em8950
{
    public class Em8950AddBlendDamageAction : OverrideAction
    {
        /// <summary>
        /// 開始時に呼ばれるイベント
        /// </summary>
        public Handler onActivate;

        /// <summary>
        /// 終了時に呼ばれるイベント
        /// </summary>
        public Handler onTerminate;

        /// <param name="easeInTime">補間時間 0:補間無し</param>
        public Em8950AddBlendDamageAction(uint motionBankID, uint motionID,float easeInTime)
        {
            this.MotionBankID = motionBankID;
            this.MotionID = motionID;
            this.isLoop = false;
            this.BlendMode = BlendMode.OverrideAdditive;
            this.EaseInSec = easeInTime;
            this.EaseOutSec = 0.6f;
        }

        public override void activate()
        {
            base.activate();
            // The base activation runs before the callback, and a null handler is skipped;
            // terminate follows the same order.
            if (this.onActivate != null)
            {
                this.onActivate();
            }
        }

        public override void terminate()
        {
            base.terminate();
            if (this.onTerminate != null)
            {
                this.onTerminate();
            }
        }

        /// <summary>
        /// ハンドラ
        /// </summary>
        public delegate void Handler();
    }
}
