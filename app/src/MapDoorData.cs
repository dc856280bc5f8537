/*
 * A serializable door record: the two floor IDs it joins, its ID, and object references for the
 * normal and found-footage variants, each with a double-door second leaf.
 */
using System;
using via;
using via.attribute;

namespace app
{
	
	[Serializable]
	[DynamicDisplayName("DoorID")]
	public class MapDoorData
	{
		[Description("床のID1")]
		public uint FloorID1;

		[Description("床のID2")]
		public uint FloorID2;

		[Description("ドアID")]
		public string DoorID = "";

		[Description("ゲームオブジェクトの参照")]
		public GameObjectRef Ref;

		[Description("ゲームオブジェクトの参照(二枚扉用)")]
		public GameObjectRef RefSecondary;
		
		[Description("ゲームオブジェクトの参照(ファウンドフッテージ用)")]
		public GameObjectRef RefFF;

		[Description("ゲームオブジェクトの参照(ファウンドフッテージ、二枚扉用)")]
		public GameObjectRef RefFFSecondary;
	}
}
