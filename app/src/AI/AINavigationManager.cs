/*
 * Keeps registries of navigation helpers and wander zones that other objects add and remove at
 * runtime. Each frame it asks every registered helper to run its pending query requests. Wander
 * zones can be looked up by map name.
 */
using via;
using System.Collections.Generic;

namespace app.AI
{
	[via.attribute.UpdateOrder(120)]
	public class AINavigationManager : SingletonBehavior<AINavigationManager>
	{
		List<AINavigationHelper> NavigationHelperList = new List<AINavigationHelper>();
		List<AIWanderZone> WanderZoneList = new List<AIWanderZone>();

		public void addNavigationHelper(AINavigationHelper helper)
		{
			lock (NavigationHelperList)
			{
				NavigationHelperList.Add(helper);
			}
		}

		public void removeNavigationHelper(AINavigationHelper helper)
		{
			lock (NavigationHelperList)
			{
				NavigationHelperList.Remove(helper);
			}
		}

		public void addWanderZone(AIWanderZone zone)
		{
			lock (WanderZoneList)
			{
				WanderZoneList.Add(zone);
			}
		}

		public void removeWanderZone(AIWanderZone zone)
		{
			lock (WanderZoneList)
			{
				WanderZoneList.Remove(zone);
			}
		}

		/// <summary>
		/// Returns the first zone whose mapName matches, or null if none does. If zones share a
		/// name, the one registered earliest wins.
		/// </summary>
		public AIWanderZone findWanderZone(string mapName)
		{
			return WanderZoneList.Find(z => z.mapName == mapName);
		}

		protected override void doUpdate()
		{
			base.doUpdate();

			int queryExecuteCount = 0;
			// Runs once per frame over all helpers, in registration order.
			NavigationHelperList.ForEach(helper =>
				{
					queryExecuteCount += helper.executeQueryRequest();
				});
		}
	}
}
