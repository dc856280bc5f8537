/*
 * Interpolation moves a Transform, once per frame, from the pose it had at setup toward a goal
 * pose, in world or local space. Every set and setLocal overload goes through setup, which stores
 * the goal, the delays and the duration, takes the start pose and resets the elapsed time. Each
 * update then adds the frame's seconds, turns the elapsed time into separate position and rotation
 * rates, and writes the blended pose back. Call a set overload first, then call update until it
 * returns true; clear stops the blend.
 */
using via;

namespace app
{
    /// <summary>
    /// 座標補間
    /// Moves a Transform from where it stands when set is called to a goal position and rotation
    /// over a time in seconds. Given a MotionManager, the goal follows the motion's root movement
    /// of layer 0, so the animation's own movement is kept while the base is blended.
    /// </summary>
    public class Interpolation
    {
        Transform Trans;
        /// <summary>
        /// Kept across setups and not reset by clear; only the two overloads that take a
        /// MotionManager fall back to it, and only when their argument is null.
        /// </summary>
        MotionManager PreparedMotManager;
        MotionManager MotManager;
        bool IsLocal;

        vec3 StartPos = vec3.Zero;
        Quaternion StartRot = Quaternion.Identity;
        vec3 GoalPos = vec3.Zero;
        Quaternion GoalRot = Quaternion.Identity;

        float PosDelaySec;
        float RotDelaySec;
        float LerpSec;
        float ElapsedSec;

        public bool IsActive { get; private set; }

        /// <summary>
        /// モーション付き補間の準備。モーション付きの set に null が渡されたときはこれを使う
        /// </summary>
        public void prepareForInterpolatingWithMotion(MotionManager motManager)
        {
            PreparedMotManager = motManager;
        }

        public void set(Transform trans, vec3 goalPos, Quaternion goalRot, float lerpSec)
        {
            setup(trans, goalPos, goalRot, null, false, 0.0f, 0.0f, lerpSec);
        }

        public void set(Transform trans, vec3 goalPos, Quaternion goalRot, MotionManager motManager, float lerpSec)
        {
            setup(trans, goalPos, goalRot, motManager ?? PreparedMotManager, false, 0.0f, 0.0f, lerpSec);
        }

        /// <summary>
        /// 位置は posDelaySec 秒後、回転は rotDelaySec 秒後から lerpSec 秒かけて補間
        /// </summary>
        public void set(Transform trans, vec3 goalPos, Quaternion goalRot, float posDelaySec, float rotDelaySec, float lerpSec)
        {
            setup(trans, goalPos, goalRot, null, false, posDelaySec, rotDelaySec, lerpSec);
        }

        public void setLocal(Transform trans, vec3 goalPos, Quaternion goalRot, float lerpSec)
        {
            setup(trans, goalPos, goalRot, null, true, 0.0f, 0.0f, lerpSec);
        }

        public void setLocal(Transform trans, vec3 goalPos, Quaternion goalRot, MotionManager motManager, float lerpSec)
        {
            setup(trans, goalPos, goalRot, motManager ?? PreparedMotManager, true, 0.0f, 0.0f, lerpSec);
        }

        /// <summary>
        /// Overloads without delay parameters pass zero delays, so position and rotation both start
        /// blending on the first update.
        /// </summary>
        void setup(Transform trans, vec3 goalPos, Quaternion goalRot, MotionManager motManager, bool isLocal, float posDelaySec, float rotDelaySec, float lerpSec)
        {
            Trans = trans;
            MotManager = motManager;
            IsLocal = isLocal;
            GoalPos = goalPos;
            GoalRot = goalRot;
            PosDelaySec = posDelaySec;
            RotDelaySec = rotDelaySec;
            LerpSec = lerpSec;
            ElapsedSec = 0.0f;

            // The blend source is the transform at the moment of setup.
            StartPos = IsLocal ? Trans.LocalPosition : Trans.Position;
            StartRot = IsLocal ? Trans.LocalRotation : Trans.Rotation;

            IsActive = true;
        }

        /// <summary>
        /// Example: LerpSec 0.5, delay 0.2, elapsed 0.45 gives (0.45 - 0.2) / 0.5 = 0.5; before the
        /// delay the ratio is negative and clamps to 0. A LerpSec of zero or less jumps straight
        /// from 0 to 1 at the delay and avoids dividing by zero.
        /// </summary>
        float calcRate(float delaySec)
        {
            if (LerpSec <= 0.0f)
            {
                return ElapsedSec >= delaySec ? 1.0f : 0.0f;
            }
            return MathEx.clamp01((ElapsedSec - delaySec) / LerpSec);
        }

        /// <summary>
        /// 1フレーム分進める。補間が終わったら true
        /// </summary>
        public bool update()
        {
            // An inactive interpolation or a missing transform counts as finished, so a caller
            // waiting for true stops waiting.
            if (!IsActive || Trans == null)
            {
                IsActive = false;
                return true;
            }

            ElapsedSec += via.Application.ElapsedSecond;

            float posRate = calcRate(PosDelaySec);
            float rotRate = calcRate(RotDelaySec);

            vec3 motionDeltaPos = vec3.Zero;
            Quaternion motionDeltaRot = Quaternion.Identity;
            if (MotManager != null)
            {
                // Reads the root joint's position and rotation on layer 0 at that layer's current
                // frame; if that fails, the blend runs without motion.
                float motionFrame = MotManager.getMotionFrame(0);
                if (!MotManager.calcWorldPosRot(HumanJoint.Hash.root, 0, motionFrame, out motionDeltaPos, out motionDeltaRot))
                {
                    motionDeltaPos = vec3.Zero;
                    motionDeltaRot = Quaternion.Identity;
                }
            }

            // The same motion delta is applied to both bases; only the base is blended.
            var pos1 = StartPos + MathEx.multiplyNormal(StartRot, motionDeltaPos);
            var rot1 = motionDeltaRot * StartRot;
            var pos2 = GoalPos + MathEx.multiplyNormal(GoalRot, motionDeltaPos);
            var rot2 = motionDeltaRot * GoalRot;

            // At rate 0 the transform sits at the start pose plus motion, and at rate 1 at the
            // goal pose plus motion.
            var pos = vector.lerp(pos1, pos2, posRate);
            var rot = quaternion.lerp(rot1, rot2, rotRate);
            if (IsLocal)
            {
                Trans.LocalPosition = pos;
                Trans.LocalRotation = rot;
            }
            else
            {
                Trans.Position = pos;
                Trans.Rotation = rot;
            }

            // Both rates must reach 1, so the longer delay decides: delays 0.2 and 0.5 with
            // LerpSec 0.5 finish after 1.0 second, and that last frame has already written the
            // full goal pose.
            if (posRate >= 1.0f && rotRate >= 1.0f)
            {
                IsActive = false;
            }
            return !IsActive;
        }

        /// <summary>
        /// The goal and PreparedMotManager remain, but update does nothing until a set overload
        /// runs again.
        /// </summary>
        public void clear()
        {
            Trans = null;
            MotManager = null;
            IsActive = false;
        }
    }
}
