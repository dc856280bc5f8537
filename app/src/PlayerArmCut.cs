using via;
using via.attribute;
using via.motion;
using via.render;

namespace app
{
    /// <summary>プレイヤー腕欠損エフェクト</summary>
    [MenuCategory("Behavior/Player/")]
    public class PlayerArmCut : DoomsBehavior
    {
    }
}
