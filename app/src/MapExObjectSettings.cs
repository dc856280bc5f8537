/*
 * Stores exception-object records; the getter returns the stored list itself, so edits by callers
 * change the settings.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
	public class MapExObjectSettings : UserData
	{
		
		public List<MapExObjectData> getMapExObjectDatas()
		{
			return this._Settings;
		}
		
		[DataMember]
		[Description("マップタイプ")]
		private List<MapExObjectData> _Settings = new List<MapExObjectData>();
	}
}
