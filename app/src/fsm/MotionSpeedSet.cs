/*
 * Changes the owner's motion play speed for the life of an FSM action: start stores the current
 * Motion.PlaySpeed and applies Speed, through MotionManager when present or directly on Motion
 * otherwise, and end puts the stored speed back the same way when IsResetAtEnd is set.
 */
using via;
using via.attribute;
using via.fsm;
using via.motion;

namespace app.fsm
{
    /// <summary>
    /// モーション速度の変更
    /// </summary>
    [DisplayName("MotFsm.MotionSpeedSet")]
    [FsmDisplayName("MotionSpeedSet Speed={Speed}")]
    [FsmCategory(FsmCategoryAttribute.Category.Mot)]
    public class MotionSpeedSet : MotFsmActionBase
    {
        [DataMember]
        [Description("モーションスピード")]
        private float Speed = 1.0f;

        [DataMember]
        [Description("終了時にモーション速度をもとに戻す")]
        private bool IsResetAtEnd = true;

        private float BackupSpeed = 1.0f;
        private Motion Motion = null;
        private MotionManager MotionManager = null;

        public override void start(ActionArg arg)
        {
            GameObject own = FsmUtil.getOwnerObject(arg);
            if (own == null) return;
            Motion = own.getComponent<Motion>();
            MotionManager = own.getComponent<MotionManager>();

            if (Motion != null)
            {
                // Stored before the change; with PlaySpeed 1.0 and Speed 0.5 the motion runs at
                // half speed and end restores 1.0.
                BackupSpeed = Motion.PlaySpeed;

                if (MotionManager != null)
                {
                    MotionManager.setMotionPlaySpeed(Speed);
                }
                else
                {
                    Motion.PlaySpeed = Speed;
                }
            }

        }

        public override void end(ActionArg arg)
        {
            if (IsResetAtEnd && Motion != null)
            {
                if (MotionManager != null)
                {
                    MotionManager.setMotionPlaySpeed(BackupSpeed);
                }
                else
                {
                    Motion.PlaySpeed = BackupSpeed;
                }
            }

            // Cleared so a further end without a new start restores nothing.
            Motion = null;
            MotionManager = null;
        }
    }
}
