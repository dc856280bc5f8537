/*
 * Collects AIBeacon components from scene objects tagged as vision or grapple beacons and serves
 * copies of each group's list. Lists are stored in an outer list indexed by the Group enum value
 * and grown on demand. Collection happens once, on the first request while the cache is empty, so
 * beacons added to the scene later are not picked up. The cache is cleared on destroy.
 */
namespace app {
using System;
using System.Collections.Generic;

using via;

using app.AI;

using Tags = AIBeaconManager.TagName;

[via.attribute.MenuCategoryAttribute("Behavior/System/")]
public class AIBeaconManager : SingletonBehavior<AIBeaconManager>
{
	private List<List<AIBeacon>> ManagedBeacons = new List<List<AIBeacon>>();

	public List<AIBeacon> findBeaconList(Group group)
	{
		// After one gather, Count is 2 even if no tagged objects exist, because addManagedBeacons
		// always adds the lists. So gathering is not retried.
		if (ManagedBeacons.Count == 0)
		{
			gatherBeacons();
		}
		// A new list is returned so callers can change it without touching the cache.
		var list = new List<AIBeacon>();
		// Combat (2) is never gathered. With Count 2 it fails this check, and the caller gets an
		// empty list.
		if ((int)group < ManagedBeacons.Count)
		{
			list.AddRange(ManagedBeacons[(int)group]);
		}

		return list;
	}

	protected override void doAwake() {}

	protected override void doUpdate()
	{
		base.doUpdate();
	}

	protected override void doOnDestroy()
	{
		base.doOnDestroy();
		ManagedBeacons.Clear();
	}

	private void gatherBeacons()
	{
		var visionObjects = SceneManager.CurrentScene.findGameObjectsWithTag(Tags.Vision);
		addManagedBeacons(Group.Vision, visionObjects);

		var grappleObjects = SceneManager.CurrentScene.findGameObjectsWithTag(Tags.Grapple);
		addManagedBeacons(Group.Grapple, grappleObjects);
	}

	private void addManagedBeacons(Group group, GameObject[] objects)
	{
		// Pads with empty lists up to the group's index. For example, Grapple (1) on an empty
		// cache adds lists at 0 and 1.
		while (ManagedBeacons.Count <= (int)group)
		{
			ManagedBeacons.Add(new List<AIBeacon>());
		}

		if (ManagedBeacons[(int)group] == null)
		{
			ManagedBeacons[(int)group] = new List<AIBeacon>();
		}

		foreach (var gameObject in objects)
		{
			// Tagged objects without an AIBeacon are skipped.
			var beacon = gameObject.getComponent<AIBeacon>();
			if (beacon != null)
			{
				ManagedBeacons[(int)group].Add(beacon);
				debug.infoLine("AIBeaconManager: Added " + beacon.GameObject.Name + " to " + group);
			}
		}
	}

	public enum Group
	{
		Vision,
		Grapple,
		Combat,
	}

	public static class TagName
	{
		public const string Vision = "VisionBeacon";
		public const string Grapple = "GrappleBeacon";
	}
}
}
