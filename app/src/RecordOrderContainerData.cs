/*
 * UserData holding a list of RecordSystem.RecordOrder entries, each stored beside a uint UniqueId.
 */
using System.Collections.Generic;

using via;
using via.attribute;

namespace app
{
    public class RecordOrderContainerData : UserData
	{
		public class RecordData
		{
			public uint UniqueId;
			
			public RecordSystem.RecordOrder Recource;
		}
		
        public List<RecordData> DataList = new List<RecordData>();
	}
}
