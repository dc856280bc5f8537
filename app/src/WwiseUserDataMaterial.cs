using via;
using via.attribute;
using via.physics;
using via.wwise;

namespace app
{
    // 足音などのSE用にWwiseのマテリアルを持たせるUserData
    // (set on a collidable, whose UserData is a via.physics.UserData; FootEffectController reads it there)
    public class WwiseUserDataMaterial : via.physics.UserData
    {
        public via.wwise.Material Material = null;
    }
}
