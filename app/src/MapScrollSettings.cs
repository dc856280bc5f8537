/*
 * Holds the scroll range list as user data. getMapScrollData compares the integer ID's decimal
 * string with each entry's ID and returns the first match, or null.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app {
	/// <summary>
	/// Map画面スクロール範囲情報
	/// </summary>
	public class MapScrollSettings : UserData {

		[Description("マップスクロール範囲データリスト")]
		[DataMember]
		private List<MapScrollData> _Settings = new List<MapScrollData>();

		public List<MapScrollData> getMapScrollList() {
			return _Settings;
		}

		public MapScrollData getMapScrollData(int Id) {
			foreach (var data in _Settings) {
				if (data.MapScrollDataId == Id.ToString()) {
					return data;
				}
			}

			return null;
		}
	}
}
