/*
 * A serializable map-sheet entry: a sheet name chosen from the MapManager.MapSheetDef names, plus
 * the room-ID ranges that MapAssignSettings searches.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
	[Serializable]
	[DynamicDisplayName("MapSheet")]
	public class MapFloorData
	{
		[TextEnumSelector("MapSheetNames")]
		[Description("開くマップ")]
		public string MapSheet = "";
		
		[Description("床IDの範囲")]
		public List<MapFloorIdData> FloorIdList = new List<MapFloorIdData>();

		[Browsable(false)]
		[IgnoreDataMember]
		public string[] MapSheetNames = Enum.GetNames(typeof(MapManager.MapSheetDef));
	}
}
