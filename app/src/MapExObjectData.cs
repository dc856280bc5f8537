/*
 * A serializable map exception object: two room IDs, frame numbers for its default and two other
 * states, and its GUI asset ID.
 */
using System;
using via;
using via.attribute;

namespace app
{
	[Serializable]
	[DynamicDisplayName("ExObjectId")]
	public class MapExObjectData
	{
		[Description("設置された部屋ID1")]
		public int FloorId1;

		[Description("設置された部屋ID2")]
		public int FloorId2;

		[Description("初期フレーム番号")]
		public int DefaultFrame;

		[Description("状態1フレーム番号")]
		public int Mode1Frame;

		[Description("状態2フレーム番号")]
		public int Mode2Frame;

		[Description("例外オブジェクトID(GUIアセット上のID)")]
		public string ExObjectId = "";
	}
}
