/*
 * Holds editor-serialized supply box entries. Each entry maps an item ID to the ID it becomes
 * after use and to the items added, with their counts. getData looks an entry up by item ID.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
	/// <summary>サプライボックスのユーザーデータ</summary>
	[Serializable]
	public class SupplyBoxData : UserData
	{
		/// <summary>データリストを取得する</summary>
		public List<Data> Datas => _Datas;

		/// <summary>IDを指定してデータを取得する</summary>
		/// <param name="itemDataID">IDをセットする</param>
		/// <returns>見つかったデータ. 見つからない場合はnull</returns>
		public Data getData(string itemDataID)
		{
			// A null or empty ID returns null without scanning the list.
			if (string.IsNullOrEmpty(itemDataID))
			{
				return null;
			}

			// The scan returns the first match in list order, so a duplicate ID shadows any later
			// entry.
			foreach (var data in _Datas)
			{
				if (data.ItemDataID == itemDataID)
				{
					return data;
				}
			}

			return null;
		}

		/// <summary>データリスト</summary>
		[DataMember, Description("サプライボックスデータ")]
		private List<Data> _Datas = new List<Data>();

		/// <summary>
		/// The editor labels each entry with DisplayName, which is the item ID.
		/// </summary>
		[Serializable, DynamicDisplayName("DisplayName")]
		public class Data
		{
			/// <summary>
			/// Supplies the choices for the TextEnumSelector fields; it is hidden in the editor and
			/// not serialized.
			/// </summary>
			[Browsable(false), IgnoreDataMember]
			public List<string> ItemDataIDNames => ItemManager.ItemDataIDNames;

			//ComboBoxListに何も選択されないようになった場合の対処用
			[Browsable(false), IgnoreDataMember]
			string DisplayName => ItemDataID;

			/// <summary>サプライボックスのアイテムデータID</summary>
			[Description("サプライボックスのアイテムデータID"), TextEnumSelector(nameof(ItemDataIDNames))]
			public string ItemDataID = "NoName";

			/// <summary>使用後のアイテムデータID</summary>
			[Description("使用後のアイテムデータID"), TextEnumSelector(nameof(ItemDataIDNames))]
			public string UsedItemDataID = "NoName";

			/// <summary>追加されるアイテムのリスト</summary>
			[Description("サプライボックスを使用した際に追加されるアイテムのリスト")]
			public List<AddItemData> AddItems = new List<AddItemData>();

			/// <summary>
			/// Serialized and shown as a multiline box in the editor; no shown code reads it.
			/// </summary>
			[DataMember, MultilineTextBox]
			private string _Comment = "";
		}

		/// <summary>
		/// Follows the same editor pattern as Data. Each entry gives one item ID and a count that
		/// defaults to 1.
		/// </summary>
		[Serializable, DynamicDisplayName("DisplayName")]
		public class AddItemData
		{
			[Browsable(false), IgnoreDataMember]
			public List<string> ItemDataIDNames => ItemManager.ItemDataIDNames;

			//ComboBoxListに何も選択されないようになった場合の対処用
			[Browsable(false), IgnoreDataMember]
			string DisplayName => ItemDataID;

			/// <summary>追加されるアイテムデータID</summary>
			[Description("追加されるアイテムデータID"), TextEnumSelector(nameof(ItemDataIDNames))]
			public string ItemDataID = "NoName";

			/// <summary>追加されるアイテムの個数</summary>
			[Description("追加されるアイテムの個数(最大スタック数を超えた数は設定不可)")]
			public int AddNum = 1;
		}
	}
}
