/*
 * Start and end room IDs of one range, both treated as inclusive.
 */
using System;
using via;
using via.attribute;

namespace app
{
	[Serializable]
	[DynamicDisplayName("DisplayName")]
	public class MapFloorIdData
	{
		[Description("床のID(始まり)")]
		public uint FloorIDStart;

		[Description("床のID(終わり)")]
		public uint FloorIDEnd;
	}
}
