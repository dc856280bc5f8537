/*
 * Holds the settings for one motion change in a reusable object. The field initializers and clear
 * set the same defaults: frame 0, a 20-frame linear cross-fade at speed 1, all nullable members
 * null, and the motion FSM stopped.
 */
using via.motion;

namespace app
{
    /// <summary>
    /// モーション変更パラメータ
    /// Everything TreeLayer.changeMotionApp applies in one motion change. The nullable members are
    /// applied only when set.
    /// </summary>
    public class ChangeMotionParam
    {
        public uint BankID;
        public uint MotionID;
        public float StartFrame = 0.0f;
        public float InterpFrame = 20.0f;
        public InterpolationMode InterpMode = InterpolationMode.CrossFade;
        public InterpolationCurve InterpCurve = InterpolationCurve.Linear;
        public float Speed = 1.0f;
        /// <summary>
        /// Null marks each optional setting as not chosen; a value assigned for one change stays
        /// set until clear runs.
        /// </summary>
        public float? StartNormalizeTime;
        public float? StartToNormalizeTime;
        public float? StartToFrame;
        public bool? SequenceSkipStartTo;
        public BlendMode? BlendMode;
        public uint? JointMaskID;
        public float? OffsetFrame;
        /// <summary>
        /// モーションFSMを停止するか
        /// </summary>
        public bool IsStopMotionFsm = true;

        /// <summary>
        /// 初期値に戻す
        /// </summary>
        public void clear()
        {
            // Each field is reset here by hand, so a field added to the class must also be added
            // to this list, or it keeps its old value between uses.
            BankID = 0;
            MotionID = 0;
            StartFrame = 0.0f;
            InterpFrame = 20.0f;
            InterpMode = InterpolationMode.CrossFade;
            InterpCurve = InterpolationCurve.Linear;
            Speed = 1.0f;
            StartNormalizeTime = null;
            StartToNormalizeTime = null;
            StartToFrame = null;
            SequenceSkipStartTo = null;
            BlendMode = null;
            JointMaskID = null;
            OffsetFrame = null;
            IsStopMotionFsm = true;
        }
    }
}
