/*
 * Lets the gamepad move, rotate and time out referenced objects. Each update reads input,
 * translates MoveObject, and rotates RotateObject by accumulated Euler angles, with an optional
 * limit around its starting angles. It also destroys TimerObject after LifeTime seconds, and the Y
 * button destroys MoveObject. Input, move, rotate and countdown run in that order every frame, and
 * the later steps use the axis fields set by updateInput.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using hid = via.hid;

namespace app
{
    [MenuCategory("Behavior/Test/vanus/")]
    /// <summary>
    /// オブジェクトを制御するたのスクリプト
    /// </summary>
    public class VanusObjectController : Behavior
    {

        public GameObjectRef MoveObject;
        public bool IsMirrorMove = false;
        public GameObjectRef RotateObject;
        public bool IsMirrorRotate = false;
        public bool LimitRotation = false;
        public float MoveSpeed = 5f;
        public float RotationSpeed = 1f;
        public float RotationDegreeLimit = 45f;
        public GameObjectRef TimerObject;
        public float LifeTime = 5.0f;

        private vec3 _MoveAxis = vec3.Zero;
        private vec3 _RotateAxis = vec3.Zero;
        /// <summary>
        /// _NowEulerangle accumulates the stick rotation, and _OldEulerAngle keeps the starting
        /// angles as the centre of the limit.
        /// </summary>
        private vec3 _NowEulerangle;
        private vec3 _OldEulerAngle;
        private float _LifeTimer = 5.0f;

        public override void start()
        {
            if (MoveObject.Target == null)
            {
                debug.infoLine("MoveObject.Target is not attached");
            }

            if (RotateObject.Target == null)
            {
                debug.infoLine("RotateObject.Target is not attached");
            }
            else
            {
                // Both start from the current local angles, so rotation continues from the pose
                // set in the scene.
                _OldEulerAngle = RotateObject.Target.Transform.LocalEulerAngle;
                _NowEulerangle = RotateObject.Target.Transform.LocalEulerAngle;
            }

            // The countdown starts from the inspector's LifeTime, not from the field's default.
            _LifeTimer = LifeTime;

            LinkedList<int> a = new LinkedList<int>();
            a.AddLast(1);
            a.AddLast(2);
            a.AddLast(3);
            a.Clear();
        }

        public override void update()
        {
            base.update();
            updateInput();
            updateMove();
            updateRotate();
            updateLifeTime();
        }

        /// <summary>
        /// 入力を更新する
        /// </summary>
        private void updateInput()
        {
            // Returning here also skips the right-stick read below, so rotation input updates only
            // while MoveObject is attached.
            if (MoveObject.Target == null) return;

            _MoveAxis = vec3.Zero;
            // Left stick x is negated and mapped to the object's X axis, and y to its Z axis; the
            // mirror flag flips both. R1 moves up and wins over L1. The sum is not normalized, so
            // full x, full y and R1 together give a length of √3, about 1.73.
            _MoveAxis += MoveObject.Target.Transform.AxisX * MergeDevice.getAxisRaw_L().x * -1f * (IsMirrorMove ? -1 : 1);
            _MoveAxis += MoveObject.Target.Transform.AxisZ * MergeDevice.getAxisRaw_L().y * (IsMirrorMove ? -1 : 1);
            _MoveAxis += MoveObject.Target.Transform.AxisY * (MergeDevice.getButton(hid.GamePadButton.R1) ? 1.0f : MergeDevice.getButton(hid.GamePadButton.L1) ? -1.0f : 0.0f);

            // Right stick x drives yaw (Euler y), and right stick y drives pitch (Euler x).
            _RotateAxis.y = MergeDevice.getAxisRaw_R().x;
            _RotateAxis.x = MergeDevice.getAxisRaw_R().y;
        }

        /// <summary>
        /// 平行移動を更新する
        /// </summary>
        private void updateMove()
        {
            if (MoveObject.Target == null) return;

            // Example: MoveSpeed 5 at 0.016 s moves 0.08 per frame along a unit axis.
            MoveObject.Target.Transform.LocalPosition += _MoveAxis * MoveSpeed * Application.ElapsedSecond;

            if (MergeDevice.getButtonDown(hid.GamePadButton.Y))
            {
                GameObject.destroy(MoveObject.Target);
            }
        }

        /// <summary>
        /// 回転を更新する
        /// </summary>
        private void updateRotate()
        {
            if (RotateObject.Target == null) return;

            _NowEulerangle.x += _RotateAxis.x * RotationSpeed * Application.ElapsedSecond;
            // Only yaw honours IsMirrorRotate. RotationSpeed is added per second, so a speed of 1
            // at full stick over 0.016 s adds 0.016.
            _NowEulerangle.y += _RotateAxis.y * RotationSpeed * (IsMirrorRotate ? -1 : 1) * Application.ElapsedSecond;
            if (LimitRotation)
            {
                // The limit is in radians: 45 degrees becomes about 0.785, so each angle stays
                // within its start value ± 0.785.
                _NowEulerangle.x = this.clamp(_NowEulerangle.x, _OldEulerAngle.x - (float)degToRad(RotationDegreeLimit), _OldEulerAngle.x + (float)degToRad(RotationDegreeLimit));
                _NowEulerangle.y = this.clamp(_NowEulerangle.y, _OldEulerAngle.y - (float)degToRad(RotationDegreeLimit), _OldEulerAngle.y + (float)degToRad(RotationDegreeLimit));
            }

            RotateObject.Target.Transform.LocalEulerAngle = _NowEulerangle;
        }

        private void updateLifeTime()
        {
            if (TimerObject.Target == null) return;

            _LifeTimer -= Application.ElapsedSecond;
            // This runs only while TimerObject is attached, and the timer is not reset after the
            // object is destroyed.
            if (_LifeTimer <= 0)
            {
                GameObject.destroy(TimerObject.Target);
            }
        }

        private float clamp(float value, float min, float max)
        {
            // min is tested first, so when min > max the result is min.
            if (value < min) return min;
            if (value > max) return max;
            return value;
        }

        private double degToRad(double angle)
        {
            // For example, 45 gives π/4, about 0.785.
            return Math.PI * angle / 180.0;
        }

    }
}
