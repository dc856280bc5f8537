using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
	[Serializable]
	public class FileSaveData
	{
		/// <summary>
		/// Excluded from data-member serialisation, so the list must be carried to and from saves
		/// through other means.
		/// </summary>
		[IgnoreDataMember]
		public List<string> ReleaseFileIds = new List<string>();


		/// <summary>
		/// Copies the list under a lock on the source list, giving the result its own list.
		/// </summary>
		public FileSaveData duplicate()
		{
			FileSaveData result = new FileSaveData();
			lock (ReleaseFileIds)
			{
				result.ReleaseFileIds.AddRange(ReleaseFileIds);
			}
			return result;
		}
	}
}
