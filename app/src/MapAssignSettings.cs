/*
 * Holds map sheets, each with room-ID ranges, and finds which sheet a room belongs to; ranges
 * include both ends.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
	
	public class MapAssignSettings : UserData
	{
		
		/// <summary>
		/// An empty chapter string is replaced by MapManager's current-chapter conversion. The
		/// first sheet whose name starts with it and has a range holding RoomID wins, otherwise the
		/// result is empty. Example: the range 100..120 matches room 120.
		/// </summary>
		public string findMapSheetName(uint RoomID, string ChapterStr = "")
		{
			if (ChapterStr == "")
			{
				ChapterStr = SingletonBehavior<MapManager>.Instance.ChapterStrConv("");
			}
			foreach (MapFloorData mapFloorData in this._Settings)
			{
				foreach (MapFloorIdData mapFloorIdData in mapFloorData.FloorIdList)
				{
					if (mapFloorData.MapSheet.IndexOf(ChapterStr) == 0)
					{
						if (mapFloorIdData.FloorIDStart <= RoomID && mapFloorIdData.FloorIDEnd >= RoomID)
						{
							return mapFloorData.MapSheet;
						}
					}
				}
			}
			return "";
		}
		
		/// <summary>
		/// Here the sheet name must match exactly, and no chapter prefix applies.
		/// </summary>
		public bool IsCollect(string MapSheetName, uint RoomID)
		{
			foreach (MapFloorData mapFloorData in this._Settings)
			{
				if (mapFloorData.MapSheet == MapSheetName)
				{
					foreach (MapFloorIdData mapFloorIdData in mapFloorData.FloorIdList)
					{
						if (mapFloorIdData.FloorIDStart <= RoomID && mapFloorIdData.FloorIDEnd >= RoomID)
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		
		[DataMember]
		[Description("部屋ごとのマップ割当情報")]
		private List<MapFloorData> _Settings = new List<MapFloorData>();
	}
}
