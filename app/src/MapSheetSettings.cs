/*
 * Holds the map sheet list as user data and answers lookups by chapter, level, name and room ID.
 * Most lookups keep only sheets whose name contains the current chapter string from
 * MapManager.ChapterStrConv(""). findMapSheetName instead requires the name to start with it, and
 * IsCollect ignores the chapter entirely.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app {
	/// <summary>
	/// マップ情報
	/// </summary>
	public class MapSheetSettings : UserData {

		/// <summary>
		/// マップシートデータ リスト
		/// </summary>
		[Description("マップタイプ")]
		[DataMember]
		private List<MapSheetData> _Settings = new List<MapSheetData>();

		public List<MapSheetData> getMapSheetDatas() {
			return _Settings;
		}
		
		/// <summary>
		/// An empty ChapterName means the current chapter; matching is by substring anywhere in the
		/// sheet name.
		/// </summary>
		public List<MapSheetData> getChapterMapSheetData(string ChapterName = "") {
			List<MapSheetData> datas = new List<MapSheetData>();
			string chapterStr;
			if (ChapterName!=""){
				chapterStr = ChapterName;
			} else{
				chapterStr = SingletonBehavior<MapManager>.Instance.ChapterStrConv("");
			}

			foreach (var data in _Settings) {
				if (data.MapSheetName.IndexOf(chapterStr)> -1) {
					datas.Add (data);
				}
			}

			return datas;
		}
		
		/// <summary>
		/// Returns every current-chapter sheet whose Order equals Level, or an empty list.
		/// </summary>
		public List<MapSheetData> getMapDataFromLevel(int Level) {
			List<MapSheetData> datas = new List<MapSheetData>();
			string chapterStr= SingletonBehavior<MapManager>.Instance.ChapterStrConv("");

			foreach (var data in _Settings) {
				if (data.MapSheetName.IndexOf(chapterStr)> -1 && data.Order==Level) 
				{
					datas.Add (data);
				}
			}

			return datas;
		}

		/// <summary>
		/// The sheet must match the name exactly and also contain the current chapter string;
		/// otherwise null is returned.
		/// </summary>
		public MapSheetData getMapSheetData(string MapSheetName) {
			string chapterStr = SingletonBehavior<MapManager>.Instance.ChapterStrConv("");
			foreach (var data in _Settings) {
				if (data.MapSheetName.IndexOf(chapterStr)> -1 && data.MapSheetName == MapSheetName) {
					return data;
				}
			}

			return null;
		}

		public int getMapSheetLevel(string MapSheetName) {
			MapSheetData data = getMapSheetData(MapSheetName);
			if (data == null) {
				// -9999 stands for an unknown sheet name.
				return -9999;
			}
			return data.Order;
		}

		/// <summary>
		/// Returns the first sheet starting with the chapter string that has an inclusive range
		/// holding RoomID, so a range of 100–199 matches 150 and 199 but not 200. Returns "" when
		/// nothing matches.
		/// </summary>
		public string findMapSheetName(uint RoomID, string ChapterStr = "") {

			if ( ChapterStr == "") {
				ChapterStr = SingletonBehavior<MapManager>.Instance.ChapterStrConv("");
			}

			foreach (var data in _Settings) {
				foreach (MapFloorIdRange floorIDrange in data.FloorIdList) {
					if (data.MapSheetName.IndexOf(ChapterStr)==0 && floorIDrange.FloorIDStart <= RoomID && floorIDrange.FloorIDEnd>=RoomID) {
						return data.MapSheetName;
					}
				}
			}

			return "";
		}

		/// <summary>
		/// True when any sheet with this exact name has an inclusive range holding RoomID, whatever
		/// the chapter.
		/// </summary>
		public bool IsCollect(string MapSheetName, uint RoomID) {

			foreach (var data in _Settings) {
				if (data.MapSheetName==MapSheetName ) {
					foreach(MapFloorIdRange floorIDrange in data.FloorIdList) {
						if (floorIDrange.FloorIDStart <= RoomID && floorIDrange.FloorIDEnd >= RoomID) {
							return true;
						}
					}
				}
			}

			return false;
		}
	}
}
