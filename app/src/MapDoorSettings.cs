/*
 * Stores door records and finds them by floor, by door ID, or by the scene object they reference.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
	public class MapDoorSettings : UserData
	{
		
		/// <summary>
		/// Returns a new list, empty when nothing matches; a door joining the floor on either side
		/// is included.
		/// </summary>
		public List<MapDoorData> findDoorData(uint FloorID)
		{
			List<MapDoorData> result = new List<MapDoorData>();
			this._Settings.ForEach(delegate(MapDoorData door)
			{
				if (door.FloorID1 == FloorID || door.FloorID2 == FloorID)
				{
					result.Add(door);
				}
			});
			return result;
		}
		
		/// <summary>
		/// Scans the whole list, so with duplicate IDs the last match wins; returns null when there
		/// is none.
		/// </summary>
		public MapDoorData getDoorData(string DoorID)
		{
			MapDoorData result = null;
			this._Settings.ForEach(delegate(MapDoorData door)
			{
				if (door.DoorID == DoorID)
				{
					result = door;
				}
			});
			return result;
		}

		/// <summary>
		/// The normal references are checked first, and the found-footage ones only in
		/// GameManager's found-footage mode; the first matching record is returned, otherwise null.
		/// </summary>
		public MapDoorData getDoorDataFromGameobject(GameObject Gameobj)
		{
			foreach (MapDoorData mapDoorData in this._Settings)
			{
				if (!mapDoorData.Ref.IsEmpty && mapDoorData.Ref.Target == Gameobj || !mapDoorData.RefSecondary.IsEmpty && mapDoorData.RefSecondary.Target == Gameobj)
				{
					return mapDoorData;
				}
				if (SingletonBehavior<GameManager>.Instance.isFoundFootage())
				{
					if (!mapDoorData.RefFF.IsEmpty && mapDoorData.RefFF.Target == Gameobj || !mapDoorData.RefFFSecondary.IsEmpty && mapDoorData.RefFFSecondary.Target == Gameobj)
					{
						return mapDoorData;
					}
				}
			}
			return null;
		}
        
		
		[DataMember]
		[Description("ドアの情報")]
		private List<MapDoorData> _Settings = new List<MapDoorData>();
	}
}
