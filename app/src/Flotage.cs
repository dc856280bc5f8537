/*
 * Makes an object float: it drifts horizontally, spins briefly and bobs up and down. lateUpdate
 * measures how far the object moved while HitController reports presses, and turns that into a
 * capped horizontal Speed; a new press also starts a random spin. update applies the drift and
 * spin with per-frame decay, then adds a sine bob as a delta on top of the position. PositionOld
 * links the two calls, since each lateUpdate compares against the previous frame's position.
 */
using System;
using via;
using via.attribute;
using System.Runtime.CompilerServices;

namespace app
{
    [UpdateOrder(0)]
    public class Flotage : DoomsBehavior
    {
        public Boolean IsDebugDraw;

        /// <summary>
        /// Position at the previous lateUpdate; its difference from the current position gives the
        /// push velocity.
        /// </summary>
        private vec3 PositionOld = vec3.Zero;
        private vec3 Speed = vec3.Zero;
        public float SpeedLimit = 1.0f;
        public float DampingTime = 10.0f;

        public vec2 UpDownGainRange = new vec2(0.01f, 0.01f);
        public vec2 UpDownPeriodRange = new vec2(3.0f, 3.0f);

        public vec3 RotateAxis = vec3.AxisY;
        public vec2 RotateDegreeRange = new vec2(15.0f, 15.0f);


        app.Collision.HitController HitController;

        float UpDownGain;
        float UpDownPeriod;
        float UpDownTimer;

        float RotateAngle;
        float RotateAngleCurrent;

        Boolean IsPressed;

        /// <summary>
        /// Bob offset applied last frame; only the difference is added, so the bob never
        /// accumulates into the position.
        /// </summary>
        float oldY;

        protected override void doAwake()
        {
            base.doAwake();

            HitController = GameObject.getComponent<app.Collision.HitController>();
        }

        protected override void doStart()
        {
            PositionOld = GameObject.Transform.Position;
            UpDownGain = Util.getRandF(UpDownGainRange[0], UpDownGainRange[1]);
            UpDownPeriod = Util.getRandF(UpDownPeriodRange[0], UpDownPeriodRange[1]);

            float rotateDegree = Util.getRandF(RotateDegreeRange[0], RotateDegreeRange[1]);
            // Only RotateAngle is set here; RotateAngleCurrent stays zero, so no spin happens
            // until the first press.
            RotateAngle = via.math.deg2rad(rotateDegree);
        }

        public override void update()
        {
            float elapsedSec = Application.ElapsedSecond;
            // 移動処理
            if (MathEx.lengthSq(Speed) >= 0.01f)
            {
                vec3 move = Speed * elapsedSec;
                GameObject.Transform.Position += move;

                Speed *= 0.98f;
            }

            // 回転処理
            if (via.math.fabsf(RotateAngleCurrent) >= 0.001f)
            {
                float angle = RotateAngleCurrent * elapsedSec;
                mat4 m = MathEx.makeMatrixAxisAnglePosition(RotateAxis, angle, vec3.Zero);
                mat4 w = GameObject.Transform.WorldMatrix * m;
                GameObject.Transform.Rotation = MathEx.getRotation(w);

                RotateAngleCurrent *= 0.98f;
            }

            // 上下動処理
            float gain = 1.0f;
            float omega = math.PI2 / UpDownPeriod;
            // Example: gain 0.01 and period 3 give y = 0.01 at a timer of 0.75 seconds, a quarter
            // period.
            float y = gain * UpDownGain * via.math.sinf(omega * UpDownTimer);

            vec3 position = GameObject.Transform.Position;
            position.y += (y - this.oldY);
            GameObject.Transform.Position = position;

            oldY = y;

            UpDownTimer += elapsedSec;
            // オーバーフロー対策
            if (UpDownTimer > UpDownPeriod)
            {
                // Subtracting one period leaves the sine value unchanged but keeps the timer
                // small.
                UpDownTimer -= UpDownPeriod;
            }
        }

        public override void lateUpdate()
        {
            vec3 p = GameObject.Transform.Position;
            if (HitController.PressList.Count > 0)
            {
                // This difference includes this frame's own drift and bob as well as any push.
                vec3 move = p - PositionOld;
                Speed = move / Application.ElapsedSecond;
                // Only horizontal motion is kept, and the length is capped: a 0.05 move over 1/60
                // second gives 3 units per second, reduced to SpeedLimit (1.0 by default) along
                // the same direction.
                Speed.y = 0.0f;

                if (MathEx.length(Speed) >= SpeedLimit)
                {
                    Speed = MathEx.normalize(Speed) * SpeedLimit;
                }

                // 押された瞬間にランダムに回転させる
                if (IsPressed == false)
                {
                    float degree = Util.getRandF(RotateDegreeRange[0], RotateDegreeRange[1]);
                    bool sign = Util.getRandI(0, 1) == 1;
                    if(sign == true)
                    {
                        degree *= -1.0f;
                    }

                    RotateAngle = via.math.deg2rad(degree);
                    RotateAngleCurrent = RotateAngle;
                }
                IsPressed = true;
            }
            else
            {
                IsPressed = false;
            }
            PositionOld = p;
        }

        /// <summary>
        /// Stops drift and re-arms the press edge; spin and bob carry on.
        /// </summary>
        public void restart()
        {
            Speed = vec3.Zero;
            IsPressed = false;
        }
    }
}
