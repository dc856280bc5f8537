using System;
using via;
using via.attribute;
using via.gui;

namespace app {
	/// <summary>
	/// マップ内部配置物データ
	/// </summary>
	public class MapObjectData {

		/// <summary>
		/// 置かれている部屋のID
		/// </summary>
		[Description("置かれている部屋のID")]
		public uint RoomID;

		/// <summary>
		/// アイコンのフレーム番号
		/// </summary>
		[Description("アイコンのフレーム番号")]
		public int MapItemFrameNo;

		/// <summary>
		/// マップオブジェクトのタイプ
		/// </summary>
		[EnumSelector("MapObjectTypes")]
		public string MapObjectType = "";

		/// <summary>
		/// マップオブジェクトのID
		/// </summary>
		[IgnoreDataMember, Browsable(false)]
		public Guid SaveGUID;

		/// <summary>
		/// データ管理上のゲームオブジェクト名
		/// つまり取得アイテムIDを想定している
		/// </summary>
		[IgnoreDataMember, Browsable(false)]
		public string ItemDataID;

		/// <summary>
		/// 置かれている座標
		/// </summary>
		[IgnoreDataMember, Browsable(false)]
		public vec3 Position;

		/// <summary>
		/// マップ上のアイコン表示位置の調整
		/// </summary>
		[Description("マップ上のアイコン表示位置の調整")]
		public vec2 IconOffset = vec2.Zero;

		/// <summary>
		/// 最初からマップに表示するものはチェックを入れてください
		/// </summary>
		[Description("最初からマップに表示するものはチェックを入れてください")]
		public bool Enable = true;

		/// <summary>
		/// マップオブジェクトのタイプ一覧
		/// </summary>
		[IgnoreDataMember, Browsable(false)]
		public string[] MapObjectTypes = Enum.GetNames(typeof(MapObject.MapObjectTypeDef));
	}
}
