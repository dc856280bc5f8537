/*
 * Tunable data for the left-hand IK, which attaches the hand to a weapon joint using one entry
 * from a list of joint, offset and angle presets.
 */
using via;
using via.attribute;

namespace app.Em3000.IK
{
    public class Em8000LeftHandPositionParameter
    {
        [Description("【左手】対象オブジェクトのコンスト対象関節名")]
        public string TargetObjectJointName = "";
        [Description("【左手】コンストのOffset")]
        public vec3 Offset = vec3.Zero;
        /// <summary>
        /// Given in degrees; setup converts each component to radians.
        /// </summary>
        [Description("【左手】コンストのAngle")]
        public vec3 Angle = vec3.Zero;
    }

    public class Em8000LeftHandParameter : UserData
    {
        [Description("【左手】キャラクタのコンスト対象関節のタイプ")]
        public Humanoid.LimbType CharacterJointType;
        [Description("【左手】位置情報リスト")]
        public Em8000LeftHandPositionParameter[] PositionParams;
        /// <summary>
        /// Index into PositionParams; a value at or past the array length makes left-hand setup
        /// throw.
        /// </summary>
        [Description("【左手】位置情報のどれを使うか")]
        public uint IdxPositionParams;
        [Description("【左手】IK制御オンオフ切り替え時の遷移時間(s)")]
        public float TransitionChangeTime = 0.5f;
    }
}
