/*
 * Keeps a serialized list of RecordOrder entries and finds one by UniqueId.
 */
using System.Collections.Generic;

using via;
using via.attribute;

namespace app.RecordSystem
{
    public class RecordOrderList : UserData
	{
		public RecordOrder getOrder(uint id)
		{
			// A linear scan returns the first match, so a repeated id hides later entries; the
			// result is null when none matches.
			foreach(var order in Orders)
			{
				if(order.UniqueId == id)
					return order;
			}
			return null;
		}
		
        [DataMember]
        private List<RecordOrder> Orders = new List<RecordOrder>();
	}
}
