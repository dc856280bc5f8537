/*
 * Turns a gas cylinder into a spouting object after it is shot. activate, called from the damage
 * controller, stores the hit point and horizontal hit direction in the space of the joint named by
 * JointName, plays the spout effect and sets the FSM to the smoke state. Each frame in StartSpout,
 * updateSpout converts the stored point and direction back to world space and applies a
 * gain-scaled force to the rigid body. The gain holds for KeepSec, fades linearly over
 * DecreaseSec, and then the routine ends. startPush only lets other contacts move the body.
 */
using System;
using via;
using via.attribute;
using via.fsm;
using via.motion;
using Range = via.Range;

namespace app
{
    public class GasCylinder : DoomsBehavior
    {
        private static readonly uint PressID = 0;
        private static readonly EffectID SpoutEffectID = new EffectID(0, 0);
        private static readonly string SmokeState = "Smoke";
        private static readonly string JointName = "_00";
        private static readonly uint JointHash = str.makeHash(JointName);

        [DataMember] private float StartGain = 1.0f;
        [DataMember] private float KeepSec = 10.0f;
        [DataMember] private float DecreaseSec = 3.0f;
        [DataMember] private float UpForceRatio = 0.005f;

        private enum Routine
        {
            Wait,
            StartSpout,
            Spout,
            End,
        }

        // ランダムで噴出力を決める割合
        [DataMember] private Range RandomRateOfGain = new Range(1.0f, 0.0f);
        /// <summary>
        /// Maximum random yaw, in degrees either way, applied about the joint's Y axis to each
        /// frame's force.
        /// </summary>
        [DataMember] private float RandomRot;

        private app.Havok.RigidBodyDynamics RigidBody;
        private via.physics.RequestSetCollider RequestSet;
        private ObjectEffectManager ObjEffMgr;
        private app.AI.AIMapEffectorController AIMapEffCtrl;
        private via.fsm.Fsm Fsm;

        /// <summary>
        /// Starts as Wait; activate moves it to StartSpout and updateSpout to End.
        /// </summary>
        private Routine CurrentRoutine;
        private via.Joint BaseJoint;
        private vec3 LocalPosition = vec3.Zero;
        private vec3 LocalDirection = vec3.Zero;
        private app.Havok.Hit Hit = new app.Havok.Hit();
        private float Timer;
        private CreatedEffectContainer SpoutEffect;
        /// <summary>
        /// Last applied force direction in joint-local space with Y removed.
        /// </summary>
        private vec3 OldVec = vec3.Zero;

        protected override void doAwake()
        {
            base.doAwake();

            RigidBody = GameObject.getComponent<app.Havok.RigidBodyDynamics>();
            RequestSet = GameObject.getComponent<via.physics.RequestSetCollider>();
            ObjEffMgr = GameObject.getComponent<ObjectEffectManager>();
            AIMapEffCtrl = GameObject.getComponent<app.AI.AIMapEffectorController>();
            Fsm = GameObject.getSameComponent<via.fsm.Fsm>();
        }

        protected override void doStart()
        {
            base.doStart();

            // Resolved once here; activate does nothing while it is null.
            BaseJoint = GameObject.Transform.getJointByHash(JointHash);
        }

        public override void update()
        {
            base.update();

            switch(CurrentRoutine)
            {
                case Routine.Wait:
                    {
                        // While contact is skipped, the PressID collider request set is
                        // re-registered each frame.
                        if(RigidBody.IsSkipOnContact)
                        {
                            RequestSet.registerRequestSet(PressID);
                        }
                    }
                    break;

                case Routine.StartSpout:
                    {
                        // Called every frame during StartSpout, together with the force update.
                        RigidBody.startActivate();
                        updateSpout();
                    }
                    break;

                case Routine.Spout:
                    {
                        updateSpout();
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Lets the body react to contacts and turns off the AI map effector without spouting.
        /// </summary>
        public void startPush()
        {
            RigidBody.IsSkipOnContact = false;

            if (AIMapEffCtrl != null)
            {
                AIMapEffCtrl.setEnabled(false);
            }
        }

        public void activate(vec3 position, vec3 direction) 
        {
            // Only the first activation takes effect; later hits are ignored until the routine is
            // back at Wait.
            if(CurrentRoutine != Routine.Wait) 
            { 
                return; 
            }
            if (BaseJoint == null)
            {
                return;
            }

            if (AIMapEffCtrl != null)
            {
                AIMapEffCtrl.setEnabled(false);
            }

            CurrentRoutine = Routine.StartSpout;

            // 方向とポジションをシリンダーローカルへ変換するために、event_jointの逆行列で変換しておく
            mat4 global2LocalMat = MathEx.inverse(BaseJoint.WorldMatrix);
            vec3 dir = direction;
            // The direction is flattened to horizontal; a purely vertical one is kept as given and
            // the effect uses Z instead of Y as its reference axis.
            dir.y = 0.0f;

            vec3 axisRef = vec3.AxisY;
            if(MathEx.lengthSq(dir) > 0.0f)
            {
                dir = MathEx.normalize(dir);
            }
            else
            {
                axisRef = vec3.AxisZ;
                dir = direction;
            }
            vec3 negDir = - dir;

            LocalPosition = MathEx.multiply(global2LocalMat, position);
            // pos keeps the unclamped local hit point for the effect; only the force point below
            // is adjusted.
            vec3 pos = LocalPosition;
            if(math.abs(LocalPosition.y) < 0.2f) 
            { 
                // Local heights within 0.2 of zero, whether above or below, become 0.2 for the
                // force point.
                LocalPosition.y = 0.20f;
            }
            LocalDirection = MathEx.multiplyNormal(global2LocalMat, dir);
            Timer = 0.0f;

            RigidBody.IsSkipOnContact = false;

            if(ObjEffMgr != null)
            {
                // The effect is oriented along negDir, the reverse of the flattened direction.
                mat4 m = MathEx.makeMatrixZY(negDir, axisRef, vec3.Zero);
                Quaternion effRot = quaternion.makeRotationMatrix(m);
                SpoutEffect = ObjEffMgr.requestEffect(SpoutEffectID, pos, effRot, GameObject, JointName);
            }

            if(Fsm != null)
            {
                Fsm.setCurrentState(SmokeState);
            }
        }

        private void updateSpout()
        {
            float gain = 0.0f;
            Timer += Application.ElapsedSecond;
            // Full phase: StartGain scaled by RandomRateOfGain at a fresh random sample each
            // frame.
            if (Timer <= KeepSec)
            {
                gain = StartGain;

                float rand = random.genF32();
                gain *= RandomRateOfGain.calcRange(rand);
            }
            else if (Timer <= KeepSec + DecreaseSec)
            {
                float rate = 0.0f;
                if (DecreaseSec > 0.0f)
                {
                    // Example: KeepSec 10, DecreaseSec 3 and Timer 11.5 give rate 1 - 1.5/3 = 0.5,
                    // so gain is half of StartGain.
                    rate = (Timer - KeepSec) / DecreaseSec;
                    rate = 1.0f - rate;
                }
                gain = StartGain * rate;

                // The visual effect ends when the fade starts, while the force keeps fading.
                if (SpoutEffect != null)
                {
                    SpoutEffect.finishAll();
                    SpoutEffect = null;
                }
            }
            else
            {
                CurrentRoutine = Routine.End;
                return;
            }

            Hit.Mode = 1u;
            // Stored local values are re-projected each frame, so the force follows the cylinder
            // as it moves and turns.
            Hit.Position = MathEx.multiply(BaseJoint.WorldMatrix, LocalPosition);
            vec3 dir = MathEx.multiplyNormal(BaseJoint.WorldMatrix, LocalDirection);
            dir = MathEx.normalize(dir);
            dir *= gain;

            if(dir.y > 0.0f)
            {
                vec3 forward = MathEx.multiplyNormal(BaseJoint.WorldMatrix, OldVec);

                // Upward push is scaled by UpForceRatio (0.005 by default), so the force mostly
                // acts horizontally.
                dir.y = dir.y * UpForceRatio;
            }

            float deg = (random.genF32() * 2.0f - 1.0f) * RandomRot;
            Quaternion rot = quaternion.makeRotationAxis(BaseJoint.AxisY, math.deg2rad(deg));
            dir = MathEx.multiplyNormal(rot, dir);

            OldVec = MathEx.multiplyNormal(MathEx.inverse(BaseJoint.WorldMatrix), dir);
            OldVec.y = 0.0f;

            Hit.Vector = dir;
            RigidBody.setVectorAt(Hit);
        }
    }
}
