/*
 * Orbit camera that turns right-stick input into pitch and yaw angles, clamps them, and places
 * itself at an offset from a target. update accumulates the angles unless operation is disabled.
 * lateUpdate clamps again, builds the rotation from pitch then yaw, repositions the camera via
 * calcOffset, and turns the target to the yaw plus 180 degrees. start seeds the yaw from the
 * object's initial forward direction.
 */
using via;
using via.attribute;

namespace app
{
    public class CameraControlSample : via.Behavior
    {
        public via.GameObjectRef ConstTarget; // カメラ操作時のターゲット設定
        public via.vec3 Offset; // 追いかけ先から参照してのオフセット
        public float AdjustCameraHieght; // カメラの高さを強制的に調整する
        public float AdjustCameraFront; // カメラの前後を強制的に調整する
        public bool IsCameraNoneOperatable; // カメラ操作を無効にするフラグ
        public float VerticalSwingSpeed = 90; // 垂直方向の振りの速度
        public float HorizontalSwingSpeed = 180; // 水平方向の振りの速度
        public float LimitVerticalSwingUpAngle = 30; // 垂直方向の上限角度
        public float LimitVerticalSwingDownAngle = 30; // 垂直方向の下限角度

        [DataMemberAttribute]
        float _CoefficientPower = 2; // 係数を加算するときのPower値 Power(value, _CoefficientPower)
        [DataMemberAttribute]
        private bool _DrawInputAngle;

        private float _addAngleX; // カメラの追加回転量Xを保持する
        private float _addAngleY; // カメラの追加回転量Yを保持する

        public override void start()
        {
            // 初期向きの取得
            vec3 front = GameObject.Transform.AxisZ;
            vec3 xzFront = new vec3(front.x, 0, front.z);
            // Yaw is taken from the forward axis flattened onto the XZ plane, so any initial tilt
            // does not affect it.
            _addAngleY = MathEx.xzAngleDeg(xzFront);

            limitControl();
        }

        public override void update()
        {
            if (!IsCameraNoneOperatable)
                inputProcess();
        }

        public override void lateUpdate()
        {
            // Clamping runs before the rotation is built, so angles added in update never reach
            // the transform out of range.
            limitControl();

            // 回転値の加算
            var rot = quaternion.mul(quaternion.makeRotationAxis(vec3.AxisX, math.deg2rad(_addAngleX)), quaternion.makeRotationAxis(vec3.AxisY, math.deg2rad(_addAngleY)));
            GameObject.Transform.Rotation = rot;

            // オフセットを反映した Position の計算
            calcOffset();

            if (ConstTarget.Target != null)
            {
                // The target receives only a yaw rotation, so any pitch or roll it had is
                // replaced.
                ConstTarget.Target.Transform.Rotation = quaternion.makeRotationAxis(vec3.AxisY, math.deg2rad(_addAngleY + 180.0f));
            }
        }

        private void inputProcess()
        {
            float inX = MergeDevice.getAxisRaw_R().x;
            float inY = MergeDevice.getAxisRaw_R().y;

            inX = math.powf(inX, _CoefficientPower);
            inY = math.powf(inY, _CoefficientPower);

            // Each axis adds raw * |raw^power| * speed * frame seconds. With power 2, speed 90 and
            // stick 0.5, pitch changes by 0.5 * 0.25 * 90 = 11.25 degrees per second, and the raw
            // factor restores the sign an even power drops.
            _addAngleX += MergeDevice.getAxisRaw_R().y * math.abs(inY) * VerticalSwingSpeed * Application.ElapsedSecond;
            // The yaw term is negated, so stick x and yaw change in opposite directions.
            _addAngleY += MergeDevice.getAxisRaw_R().x * math.abs(inX) * -1 * HorizontalSwingSpeed * Application.ElapsedSecond;
        }

        private void limitControl()
        {
            // 上下の限界角度を決める
            if (LimitVerticalSwingUpAngle <= _addAngleX)
            {
                // Pitch stays within [-LimitVerticalSwingDownAngle, LimitVerticalSwingUpAngle],
                // which is 30 degrees each way by default.
                _addAngleX = LimitVerticalSwingUpAngle;
            }
            else if (_addAngleX <= LimitVerticalSwingDownAngle * -1)
            {
                _addAngleX = LimitVerticalSwingDownAngle * -1;
            }

            // 360度ループをしないよう加減算して合わせる
            _addAngleY -= (float)math.floor(_addAngleY / 360.0f) * 360.0f;
        }

        private void calcOffset()
        {
            // 注視点の TransformPosition
            var basisPosition = GameObject.Transform.Position;

            // The base point is the constant target if set, then the parent's position, and
            // otherwise the camera's own position.
            if (ConstTarget.Target != null)
            {
                basisPosition = ConstTarget.Target.Transform.Position;
            }
            else if (GameObject.Transform.Parent != null)
            {
                basisPosition = GameObject.Transform.Parent.Position;
            }

            float calcOffsetY = Offset.y;
            float calcOffsetZ = Offset.z;

            // 上下方向の切り返しの際に前後のカメラの挙動を制御する
            if (0 < LimitVerticalSwingDownAngle && 0 < _addAngleX)
            {
                // param falls from 1 at level pitch to 0 when pitch equals the down limit. For
                // example, limit 30 and pitch 15 give 0.5, so z is reduced by half of (Offset.z -
                // Offset.z * AdjustCameraFront).
                float param = (math.abs(LimitVerticalSwingDownAngle) - math.abs(_addAngleX)) / math.abs(LimitVerticalSwingDownAngle);
                float paramOffsetZ = (Offset.z - Offset.z * AdjustCameraFront) * (1 - param);
                calcOffsetZ -= paramOffsetZ;
            }
            // カメラが下側に動くと、カメラの高さの調整
            if (_addAngleX < 0)
            {
                // Below level, height rises linearly with downward pitch: Offset.y +
                // AdjustCameraHieght * Offset.z * |pitch|.
                calcOffsetY = Offset.y + AdjustCameraHieght * Offset.z * _addAngleX * -1;
            }

            // オフセット値を求める
            var offset = vector.transform(new vec3(Offset.x, 0, calcOffsetZ), GameObject.Transform.Rotation);

            // Height is assigned after rotating the offset, so the vertical part the rotation
            // produced is replaced by the computed height.
            offset.y = calcOffsetY;

            // カメラ位置の再代入
            GameObject.Transform.Position = basisPosition + offset;
        }
    }
}
