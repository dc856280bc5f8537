/*
 * Serializable record naming a map scroll range by string ID, with top-left and bottom-right
 * corners that default to the origin.
 */
using System;
using via;
using via.attribute;

namespace app {
	[Serializable, DynamicDisplayName("MapScrollDataId")]
	public class MapScrollData {
	
		[DataMember, Description("ID")]
		public string MapScrollDataId = "";
		
		[Description("スクロール範囲(左上座標)"), DataMember]
		public vec2 leftTop = new vec2(0, 0);

		[Description("スクロール範囲(右下座標)"), DataMember]
		public vec2 rightBottom = new vec2(0, 0);
	}
}
