using via.attribute;

namespace app.Em2100
{
    /// @brief エネミーＡＩ管理
    [MenuCategory("Behavior/Enemy/Em2100/")]
    public class Em2100DamageController : DoomsBehavior
    {
    }
}
