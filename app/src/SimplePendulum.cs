using via;

namespace app
{
    /// <summary>
    /// Swings its object like a pendulum: the local rotation from start is turned about Axis by
    /// Amplitude degrees times the sine of the elapsed time over Period. BlueCoin disables it when
    /// the coin is taken.
    /// </summary>
    public class SimplePendulum : Behavior
    {
        [via.attribute.DataMember]
        [via.attribute.Description("振れ幅(度)")]
        private float Amplitude = 15.0f;

        [via.attribute.DataMember]
        [via.attribute.Description("周期(秒)")]
        private float Period = 2.0f;

        [via.attribute.DataMember]
        [via.attribute.Description("回転軸(ローカル)")]
        private vec3 Axis = vec3.AxisZ;

        private Quaternion BaseRotation;
        private float Time;

        public override void start()
        {
            BaseRotation = GameObject.Transform.LocalRotation;
            Time = 0.0f;
        }

        public override void update()
        {
            if (Period <= 0.0f)
            {
                return;
            }
            Time = (Time + Application.ElapsedSecond) % Period;
            float angle = math.deg2rad(Amplitude) * math.sinf(2.0f * math.PI * Time / Period);
            GameObject.Transform.LocalRotation = BaseRotation * quaternion.makeRotationAxis(Axis, angle);
        }
    }
}
