/*
 * Collects the Em3600ZoneGroup components under this object at awake and reports which action
 * point objects apply to a zone type, given where the targets are. One overload returns the action
 * points of each group of that type that contains the single target. The other overload requires a
 * group to contain every target in the array. Results are concatenated in group order, so a point
 * listed by several groups can appear more than once.
 */
using System.Collections.Generic;
using via.attribute;

namespace app
{
	[UpdateOrder(-80)]
	public class Em3600Zone : DoomsZone
	{
		// Zoneの種類のEnum
		public enum Type
		{
			/// <summary>
			/// なし
			/// </summary>
			None = 0,

			DropGrapple,
		}

		public List<Em3600ZoneGroup> ZoneGroupList = new List<Em3600ZoneGroup>();

		/*-------------------------------- 
		|	Awake                      |
		--------------------------------*/
		public override void awake()
		{
			// super呼び出し
			base.awake();
			// The list is filled here, so a query made before awake sees only the field's starting
			// empty list.
			Util.getComponentsInChildren<Em3600ZoneGroup>(GameObject, ZoneGroupList);
		}	// awake()

		/*-------------------------------- 
		|	GetTypeZoneList            |
		--------------------------------*/
		public List<Em3600ZoneGroup> getTypeZoneList(Type type)
		{
			return ZoneGroupList.FindAll((Em3600ZoneGroup zone) => {
				return zone.useType == type;
			});
		}	// getTypeZoneList()

		/*-------------------------------- 
		|	GetInZoneActionList        |
		--------------------------------*/
		public List<via.GameObject> getInZoneActionList(Type type, via.GameObject target)
		{
			List<Em3600ZoneGroup> typeZoneList = getTypeZoneList(type);
			List<via.GameObject> result = new List<via.GameObject>();

			foreach (Em3600ZoneGroup zone in typeZoneList)
			{
				if (zone.IsInTarget(target))
				{
					result.AddRange(zone.actionPointList);
				}
			}

			return result;
		}	// getInZoneActionList()

		/*-------------------------------- 
		|	GetInZoneActionList        |
		--------------------------------*/
		public List<via.GameObject> getInZoneActionList(Type type, via.GameObject[] targetList)
		{
			List<Em3600ZoneGroup> typeZoneList = getTypeZoneList(type);
			List<via.GameObject> result = new List<via.GameObject>();

			foreach (Em3600ZoneGroup zone in typeZoneList)
			{
				bool allInZone = true;
				// An empty target array leaves allInZone true, so every group of the requested
				// type contributes its points.
				for (int i = 0; i < targetList.Length; i++)
				{
					var target = targetList[i];
					if (!zone.IsInTarget(target))
					{
						allInZone = false;
						break;
					}
				}

				if (allInZone)
				{
					result.AddRange(zone.actionPointList);
				}
			}

			return result;
		}	// getInZoneActionList()
	}
}
