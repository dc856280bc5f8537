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
		/// Kept out of the scene data (IgnoreDataMember); the save service writes it with the save
		/// data (SaveData.FileSaveData), so a load brings the released files back.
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
