/*
 * Preset OverrideAction subclasses whose constructors fill in the motion bank, motion ID, optional
 * joint mask, loop flag and blend settings. Base-layer overrides loop by default and layer
 * overrides do not. The two additive damage actions use additive blending with a 0.01 s ease-in
 * and a 0.6 s ease-out unless the caller supplies the ease-in. Chained constructors run the
 * two-argument form first and then overwrite the fields they take.
 */
using via.hid;
using via.motion;
using via;
using app;
using via.wwise;

namespace app
{
    public class OverrideBaseAction : OverrideAction
    {
        /// <summary>
        /// ベースレイヤー用のオーバーライド
        /// </summary>
        /// <param name="motionBankID"></param>
        /// <param name="motionID"></param>
        public OverrideBaseAction(uint motionBankID, uint motionID)
        {
            MotionBankID = motionBankID;
            MotionID = motionID;
            isLoop = true;
        }

        /// <summary>
        /// Chains to the two-argument form and then adds the joint mask; looping stays on.
        /// </summary>
        public OverrideBaseAction(uint motionBankID, uint motionID, uint jointMaskID)
            : this(motionBankID, motionID)
        {
            JointMaskID = jointMaskID;
            isLoop = true;
        }

        /// <summary>
        /// Does not chain; sets only bank, motion and the caller's loop flag.
        /// </summary>
        public OverrideBaseAction(uint motionBankID, uint motionID, bool loop)
        {
            MotionBankID = motionBankID;
            MotionID = motionID;
            isLoop = loop;
        }

        /// <summary>
        /// Chains, then replaces the looping set by the two-argument form with the caller's loop
        /// value.
        /// </summary>
        public OverrideBaseAction(uint motionBankID, uint motionID, uint jointMaskID, bool loop)
            : this(motionBankID, motionID)
        {
            JointMaskID = jointMaskID;
            isLoop = loop;
        }


    }

    public class OverrideLayerAction : OverrideAction
    {
        /// <summary>
        /// レイヤー用のオーバーライド
        /// </summary>
        /// <param name="motionBankID"></param>
        /// <param name="motionID"></param>
        public OverrideLayerAction(uint motionBankID, uint motionID)
        {
            MotionBankID = motionBankID;
            MotionID = motionID;
            isLoop = false;
        }

        /// <summary>
        /// Same as the two-argument form plus a joint mask; never loops.
        /// </summary>
        public OverrideLayerAction(uint motionBankID, uint motionID, uint jointMaskID)
            : this(motionBankID, motionID)
        {
            JointMaskID = jointMaskID;
            isLoop = false;
        }
    }


    #region AdditiveBaseAction

    public class AdditiveDamageAction : OverrideAction
    {
        /// <summary>
        /// アディティブダメージ用オーバーライド
        /// </summary>
        /// <param name="motionBankID"></param>
        /// <param name="motionID"></param>
        public AdditiveDamageAction(uint motionBankID, uint motionID)
        {
            MotionBankID = motionBankID;
            MotionID = motionID;
            isLoop = false;
            BlendMode = via.motion.BlendMode.Additive;

            EaseInSec = 0.01f;
            EaseOutSec = 0.6f;
        }

        /// <summary>
        /// Repeats the settings already applied by the chained constructor; only JointMaskID is
        /// new.
        /// </summary>
        public AdditiveDamageAction(uint motionBankID, uint motionID, uint jointMaskID)
            : this(motionBankID, motionID)
        {
            JointMaskID = jointMaskID;
            isLoop = false;
            BlendMode = via.motion.BlendMode.Additive;

            EaseInSec = 0.01f;
            EaseOutSec = 0.6f;
        }

        /// <summary>
        /// Takes the ease-in time and a blend scale from the caller but sets no joint mask; the
        /// other overloads leave BlendScale untouched.
        /// </summary>
        public AdditiveDamageAction(uint motionBankID, uint motionID, float easeInTime, float blendScale)
            : this(motionBankID, motionID)
        {
            isLoop = false;
            BlendMode = via.motion.BlendMode.Additive;

            EaseInSec = easeInTime;
            EaseOutSec = 0.6f;

            BlendScale = blendScale;
        }
    }

    public class AdditiveLoopDamageAction : OverrideAction
    {
        /// <summary>
        /// アディティブダメージ用オーバーライド
        /// </summary>
        /// <param name="motionBankID"></param>
        /// <param name="motionID"></param>
        public AdditiveLoopDamageAction(uint motionBankID, uint motionID)
        {
            MotionBankID = motionBankID;
            MotionID = motionID;
            isLoop = true;
            BlendMode = via.motion.BlendMode.Additive;

            EaseInSec = 0.01f;
            EaseOutSec = 0.6f;
        }

        /// <summary>
        /// Adds a joint mask to the looping additive setup applied by the chained constructor.
        /// </summary>
        public AdditiveLoopDamageAction(uint motionBankID, uint motionID, uint jointMaskID)
            : this(motionBankID, motionID)
        {
            JointMaskID = jointMaskID;
            isLoop = true;
            BlendMode = via.motion.BlendMode.Additive;

            EaseInSec = 0.01f;
            EaseOutSec = 0.6f;
        }

        /// <summary>
        /// Looping additive action with a caller-chosen ease-in; no joint mask or blend scale is
        /// set.
        /// </summary>
        public AdditiveLoopDamageAction(uint motionBankID, uint motionID, float easeInTime)
            : this(motionBankID, motionID)
        {
            isLoop = true;
            BlendMode = via.motion.BlendMode.Additive;

            EaseInSec = easeInTime;
            EaseOutSec = 0.6f;
        }
    }

    #endregion AdditiveBaseAction
}
