using System;
using System.Collections.Generic;

namespace app
{
	/// <summary>
	/// Flags of the items (by item data id) that have been equipped at least once; ItemManager holds one,
	/// and SaveData carries its state to and from a save.
	/// </summary>
	public class EquipedFlag
	{
		[Serializable]
		public class SaveData
		{
			public List<string> EquipedItemDataIDs = new List<string>();
		}

		private readonly List<string> EquipedItemDataIDs = new List<string>();

		/// <summary>
		/// A copy of the flags, so later equips don't change a save already taken.
		/// </summary>
		public SaveData getSaveData()
		{
			SaveData data = new SaveData();
			lock (EquipedItemDataIDs)
			{
				data.EquipedItemDataIDs.AddRange(EquipedItemDataIDs);
			}
			return data;
		}

		/// <summary>
		/// Replaces the flags with those of a loaded save; a null save clears them.
		/// </summary>
		public void setSaveData(SaveData data)
		{
			lock (EquipedItemDataIDs)
			{
				EquipedItemDataIDs.Clear();
				if (data != null)
				{
					EquipedItemDataIDs.AddRange(data.EquipedItemDataIDs);
				}
			}
		}
	}
}
