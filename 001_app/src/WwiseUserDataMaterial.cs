using via;
using via.attribute;
using via.physics;
using via.wwise;

namespace app
{
    // 足音などのSE用にWwiseのマテリアルを持たせるUserData
    public class WwiseUserDataMaterial : via.UserData
    {
        public via.wwise.Material Material = null;
    }
}
