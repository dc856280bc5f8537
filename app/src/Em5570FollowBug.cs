/*
 * Moves one follower object in several modes: a swaying follow around MyFollowPos, a straight
 * return, an attack that closes in and plays an attack motion, a sinking death that hides the
 * object, and a timed cubic Hermite curve flight. The move methods do not check MyState
 * themselves. AttackMove sets it to Return when the attack motion ends, and FollowReturnMove sets
 * it back to Normal on arrival. The IsAttack and IsFollow flags make each mode's motion change
 * happen only once on entry. resetAll restores the motion, flags, state and visibility.
 */
using via;

namespace app
{
    public class Em5570FollowBug : DoomsBehavior
    {
        public enum State
        {
            Normal,
            Attack,
            Return,
            Damage,
            Guard,
            Dead,
            Born,
            Gather,
        }

        /// <summary>
        /// Holds the endpoints and tangents of one cubic Hermite segment plus the elapsed time. MX,
        /// MY and MZ each pack one axis in the order start point, start tangent, end point, end
        /// tangent.
        /// </summary>
        public class HermiteCurveParam
        {
            vec3 Start;
            vec3 Target;
            vec3 StartVec;
            vec3 TargetVec;

            float MoveTime;
            float TimeCnt;

            float[] MX;
            float[] MY;
            float[] MZ;
            
            public HermiteCurveParam(vec3 start,vec3 target,vec3 startVec,vec3 targetVec,float moveTime)
            {
                Start = start;
                Target = target;
                StartVec = startVec;
                TargetVec = targetVec;
                MoveTime = moveTime;
                TimeCnt = 0f;

                MX = new float[] { Start.x, StartVec.x, Target.x, TargetVec.x };
                MY = new float[] { Start.y, StartVec.y, Target.y, TargetVec.y };
                MZ = new float[] { Start.z, StartVec.z, Target.z, TargetVec.z };
            }

            /// <summary>
            /// Evaluates the curve at t = TimeCnt / MoveTime and only then advances TimeCnt, so the
            /// first call returns Start. For example, with MoveTime 1 and 0.5 s frames the calls
            /// use t = 0, 0.5 and 1, and the third call returns Target and sets isComplete. The
            /// tangents are applied per unit of t, not per second.
            /// </summary>
            public vec3 updateCurvePos(ref bool isComplete)
            {
                vec3 pos = new vec3();
                float t = TimeCnt / MoveTime;
                if (t >= 1f) isComplete = true;
                // isComplete is decided before clamping, so frames that overshoot still report
                // completion while the position stays at Target.
                t = MathEx.clamp01(t);

                // This is the Hermite basis expanded into powers of t. At t = 0 only MX[0]
                // remains, and at t = 1 the coefficients sum to MX[2].
                pos.x = (2.0f * MX[0] + MX[1] - 2.0f * MX[2] + MX[3]) * (t * t * t) + (-3.0f * MX[0] - 2.0f * MX[1] + 3.0f * MX[2] - MX[3]) * (t * t) + MX[1] * t + MX[0];
                pos.y = (2.0f * MY[0] + MY[1] - 2.0f * MY[2] + MY[3]) * (t * t * t) + (-3.0f * MY[0] - 2.0f * MY[1] + 3.0f * MY[2] - MY[3]) * (t * t) + MY[1] * t + MY[0];
                pos.z = (2.0f * MZ[0] + MZ[1] - 2.0f * MZ[2] + MZ[3]) * (t * t * t) + (-3.0f * MZ[0] - 2.0f * MZ[1] + 3.0f * MZ[2] - MZ[3]) * (t * t) + MZ[1] * t + MZ[0];

                TimeCnt += Application.ElapsedSecond;

                return pos;
            }
        }

        public State MyState = State.Normal;
        public vec3 MyFollowPos;
        public Quaternion MyFollowRot;
        public vec3 TargetDir;
        /// <summary>
        /// Phase of the sway in FollowMoveNormal. It is seeded with a random integer, so followers
        /// that share a follow point start at different phases.
        /// </summary>
        float LarpRate;
        bool IsAttack = false;
        bool IsFollow = false;
        public float FollowSpeed = 1.5f;

        vec3 Offset = new vec3() ;


        private via.motion.Motion Motion;
        private MotionManager MotManager;
        HermiteCurveParam CurveParam;

        enum BankId
        {
            Basic = 10,
            Attack = 20,
            Damage = 30,
        }

        /// <summary>
        /// Counts down VanishTime, which is set once in doStart; DeadMove hides the object when
        /// this timer fires.
        /// </summary>
        TinyTimer VanishTimer = new TinyTimer();
        float VanishTime = 0.1f;

        protected override void doAwake()
        {
            base.doAwake();            
        }

        protected override void doStart()
        {
            base.doStart();
            Motion = GameObject.getComponent<via.motion.Motion>();
            MotManager = GameObject.getComponent<MotionManager>();
            setBasicMotion();
            LarpRate = Util.getRandI(0, 10);

            VanishTimer.set(VanishTime);
        }

        public void resetAll()
        {
            setBasicMotion();

            IsAttack = false;
            IsFollow = false;

            LarpRate = Util.getRandI(0, 10);
            MyState = State.Normal;
            GameObject.DrawSelf = true;
            GameObject.UpdateSelf = true;
        }

        public void DeadMove()
        {
            float speed = 1.0f;
            GameObject.Transform.Position -= vec3.AxisY * Application.ElapsedSecond * speed;
            if (VanishTimer.checkUpdate())
            {
                GameObject.DrawSelf = false;
                GameObject.UpdateSelf = false;
            }
        }

        public void AttackMove()
        {
            // Blend factor scaled by frame time: at 60 fps it is about 0.083 per frame, and it is
            // clamped to 1 for frames of 0.2 s or longer.
            float lerpRate = MathEx.clamp01(Application.ElapsedSecond * 5f);

            GameObject.Transform.Position =
                        vector.lerp(GameObject.Transform.Position,
                        MyFollowPos, lerpRate);
            GameObject.Transform.Rotation =
                        quaternion.slerp(GameObject.Transform.Rotation,
                        MyFollowRot, lerpRate);

            // Within 0.1 units of the follow point, the first frame starts the attack motion.
            // Later frames wait for the motion on layer 0 to end and then switch to Return.
            // Without a MotionManager the switch happens on the next frame instead.
            if (MathEx.distanceSq(GameObject.Transform.Position, MyFollowPos) < MathEx.sq(0.1f))
            {
                if (!IsAttack)
                {
                    IsAttack = true;
                    setAttackMotion();
                }
                else if (IsAttack)
                {
                    if (MotManager)
                    {
                        if (MotManager.isMotionEnd(0))
                        {
                            MyState = State.Return;
                            IsAttack = false;
                            setBasicMotion();
                        }
                    }
                    else
                    {
                        IsAttack = false;
                        MyState = State.Return;
                    }
                }
            }
        }

        public void FollowReturnMove()
        {
            if (!IsFollow)
            {
                IsFollow = true;
                setBasicMotion();
            }

            FollowMove(vec3.Zero);

            if (MathEx.distanceSq(GameObject.Transform.Position, MyFollowPos) < MathEx.sq(0.5f))
            {
                MyState = State.Normal;
                IsFollow = false;
            }

        }

        public void FollowMoveNormal()
        {
            // The sway offset is 0.3 * sin(2L) and 0.3 * cos(L), which traces a figure-eight as L
            // advances by elapsed seconds.
            float x = math.sinf(LarpRate * 2) * 0.3f;
            float z = math.cosf(LarpRate) * 0.3f;

            Offset.x = x; Offset.y = z;

            LarpRate += Application.ElapsedSecond;

            FollowMove(Offset);
        }

        public void setHermiteCurveParam(HermiteCurveParam param)
        {
            CurveParam = param;
        }

        public bool FollowCurveMove()
        {
            // Returns true once the curve completes, and also right away when no curve has been
            // set.
            bool ret = false;
            if ( CurveParam != null )
            {
                vec3 pos = CurveParam.updateCurvePos(ref ret);
                // Facing is aimed from the old position toward the new curve point before the
                // object moves there.
                vec3 dir = MathEx.normalize(pos - GameObject.Transform.Position);
                updateRotate(dir);

                GameObject.Transform.Position = pos;
                
            }
            else
            {
                ret = true;
            }

            return ret;
        }

        public void FollowMove(vec3 offset)
        {
            vec3 target = MyFollowPos + offset;
            vec3 pos = GameObject.Transform.Position;
            vec3 dir = MathEx.normalize(target - (pos));
            GameObject.Transform.Position += (TargetDir * FollowSpeed * Application.ElapsedSecond);

            updateRotate(dir);
        }

        void updateRotate(vec3 targetDir)
        {
            // Only the yaw in the XZ plane is used. It is applied about the object's own Y axis
            // and blended by 3 * elapsed seconds per frame, so turns ease in rather than snap.
            float angle = MathEx.xzAngleRad(targetDir);
            Quaternion q = quaternion.makeRotationAxis(GameObject.Transform.AxisY, angle);
            GameObject.Transform.Rotation = quaternion.slerp(GameObject.Transform.Rotation, q, 3.0f * Application.ElapsedSecond);

        }

        /// <summary>
        /// Both motion setters switch layer 0 to motion 1000 by default within their own bank. They
        /// do nothing when the object has no Motion component.
        /// </summary>
        void setBasicMotion(uint motionId = 1000)
        {
            if (Motion)
            {
                Motion.changeMotionApp(0, (uint)BankId.Basic, motionId, 0f, 20f, 1f);
            }

        }
        void setAttackMotion(uint motionId = 1000)
        {
            if (Motion)
            {
                Motion.changeMotionApp(0, (uint)BankId.Attack, motionId, 0f, 20f, 1f);
            }

        }
    }
}
