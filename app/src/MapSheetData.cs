/*
 * Serializable editor data for one map sheet: its floor order, the map item type that unlocks it,
 * the GUI asset, area name message ids, a coordinate offset, a category, a scroll range id and a
 * list of floor ID ranges. MapTypes and MapCategories hold enum names from MapManager and only
 * feed the text-enum selectors on MapType and Category. They are excluded from serialization.
 * MapFloorIdRange stores one start/end pair of floor IDs for FloorIdList.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    [Serializable, DynamicDisplayNameAttribute("MapSheetName")]
    public class MapSheetData
    {
        [Description("階層番号(0が1階、1が2階、-1が地下1階)")]
        public int Order;
        [Description("船の階層表記を利用するする"), DataMember]
        public bool useShipLevelLabel;

        [Description("開くマップ")]
        public String MapSheetName = "";
        [TextEnumSelectorAttribute("MapTypes")]
        [Description("マップタイプ(どのマップアイテムを取得することで開放されるか)")]
        public String MapType = "";
        [Description("GUIアセット名")]
        public String AssetName = "";
        [MessageId, Description("地域名称")]
        public Guid AreaName = Guid.Empty;
        [MessageId, Description("FF中のマップ名（設定されない場合はAreaNameを使う）")]
        public Guid FFAreaName = Guid.Empty;
        [Description("座標オフセット")]
        public vec2 Offset = new vec2();
        [Description("カテゴリID")]
        [TextEnumSelectorAttribute("MapCategories")]
        public String Category = "";

        [Description("スクロール範囲ID"), DataMember]
        public String MapScrollDataId = "";
        [DataMember, Description("床IDの範囲")]
        public List<MapFloorIdRange> FloorIdList = new List<MapFloorIdRange>();

        [IgnoreDataMemberAttribute, Browsable(false)]
        public String[] MapTypes = Enum.GetNames(typeof(MapManager.MapItemDef));

        [Browsable(false), IgnoreDataMemberAttribute]
        public String[] MapCategories = Enum.GetNames(typeof(MapManager.MapCategoryDef));
    }



    [Serializable, DynamicDisplayNameAttribute("DisplayName")]
    public class MapFloorIdRange
    {
        [Description("床のID(始まり)")]
        public uint FloorIDStart;
        [Description("床のID(終わり)")]
        public uint FloorIDEnd;

        [IgnoreDataMemberAttribute, Browsable(false)]
        private string DisplayName
        {
            get
            {
                // Used as the editor label through DynamicDisplayNameAttribute("DisplayName"); for
                // example, start 100 and end 120 show as "(100～120)".
                return "(" + FloorIDStart + "～" + FloorIDEnd + ")";
            }
        }
    }
}
