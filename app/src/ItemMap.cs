/*
 * Map item: using it opens the map through MapManager and always reports success. MapType is
 * chosen in the editor from MapManager.MapItemDef names.
 */
using System;
using via;
using via.attribute;

namespace app
{
    public class ItemMap : Item
    {
        [IgnoreDataMember]
        [BrowsableAttribute(false)]
        public string[] MapTypeNames = Enum.GetNames(typeof(MapManager.MapItemDef));

        [EnumSelector("MapTypeNames")]
        public string MapType = "Chapter1Map";

        protected override bool onUseItem(GameObject user)
        {
            SingletonBehavior<MapManager>.Instance.openMap();

            return true;
        }
    }
}
