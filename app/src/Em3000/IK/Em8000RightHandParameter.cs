/*
 * Tunable data for the right-hand IK: the limb to constrain, the on/off blend time in seconds, and
 * a maximum blend ratio.
 */
using via;
using via.attribute;

namespace app.Em3000.IK
{
    public class Em8000RightHandParameter : UserData
    {
        [Description("キャラクタのコンスト対象関節のタイプ")]
        public Humanoid.LimbType CharacterJointType;
        [Description("IK制御オンオフ切り替え時の遷移時間(s)")]
        public float TransitionChangeTime = 0.5f;
        [Description("最大ブレンド率")]
        public float TransitionMax = 1.0f;
    }
}
