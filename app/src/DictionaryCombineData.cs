/*
 * A user-data asset holding an ordered list of entries, each named by an item data ID string
 * chosen from ItemManager's names. It can be looked up by ID, which returns the first match, or by
 * position.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app {

[System.Serializable]
public class DictionaryCombineData : UserData
{
	[DataMember][Description("逆引き合成データ\nこのリストの並び順にインベントリに表示されます。")]
	private List<Data> _Datas = new List<Data>();
	public List<Data> Datas { get { return _Datas; } }

    [System.Serializable]
	[DynamicDisplayName("ItemDataID")]
    public class Data
    {
		[Browsable(false)][IgnoreDataMember]
		public List<string> ItemDataIDNames { get { return ItemManager.ItemDataIDNames; } }

		[TextEnumSelector("ItemDataIDNames")][Description("合成アイテムデータID")]
        public string ItemDataID = "NoName";
    }

	/// <summary>
	/// Null or empty IDs return null. With duplicate IDs, the earliest entry wins.
	/// </summary>
	public Data getData(string itemDataID) {
		if(string.IsNullOrEmpty(itemDataID)) { return null; }

		foreach(var data in _Datas) {
			if(data.ItemDataID == itemDataID) {
				return data;
			}
		}

		return null;
	}

	/// <summary>
	/// Unlike getData, this has no empty check, and it returns -1 when nothing matches.
	/// </summary>
	public int indexOf(string itemDataID) {
        for(int i=0;i<_Datas.Count;++i) {
            var data = _Datas[i];
            if(data.ItemDataID == itemDataID) {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns null instead of throwing for negative or too-large indexes.
    /// </summary>
    public Data getData(int index) {
        if(index < 0 || Datas.Count <= index) { return null; }
        return Datas[index];
    }
}

}
