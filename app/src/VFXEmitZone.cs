/*
 * Drives emission of environment effects, and whether plain target objects update and draw, from
 * the state of each VFXEmitZoneGroup found under this object. Each update first syncs the groups'
 * colliders. It then sorts every group's targets into enable and disable lists, using the status
 * that the group's collision callbacks and lateUpdate left behind. Enables are applied first and
 * disables last. Targets claimed by a group in EmitOn are kept out of the disable step, so when
 * groups share a target, being inside one zone wins over leaving another.
 */
using System;
using System.Collections.Generic;

using via;
using via.attribute;
using via.physics;

namespace app {

[Browsable(false)]
[UpdateOrder(-70)]
[ZoneGroupDependComponent("app.VFXEmitZoneGroup")]
public class VFXEmitZone : EffectZone {

	/// <summary>
	/// Filled once in awake from this object's children; update only walks this list.
	/// </summary>
	private List<VFXEmitZoneGroup> Groups = new List<VFXEmitZoneGroup>();
	private bool IsOldPause;

	public override void awake()
	{
		base.awake();

		Util.getComponentsInChildren<VFXEmitZoneGroup>(GameObject, Groups);
	}

	private static readonly int Capacity = 64;
	private List<EnvironmentEffectManager> EnableEnvEffManagers = new List<EnvironmentEffectManager>(Capacity);
	private List<GameObject> EnableObjects = new List<GameObject>(Capacity);
	private List<EnvironmentEffectManager> DisableEnvEffManagers = new List<EnvironmentEffectManager>(Capacity);
	private List<GameObject> DisableObjects = new List<GameObject>(Capacity);
	private List<EnvironmentEffectManager> CreatedEnvEffManagers = new List<EnvironmentEffectManager>(Capacity);
	private List<GameObject> CreatedObjects = new List<GameObject>(Capacity);

	public override void update()
	{
		base.update();

		// Collider enables are synced only when the game is unpaused both now and on the previous
		// update, so the first update after a pause skips the sync.
		if (!IsOldPause && !SingletonBehavior<GameManager>.Instance.IsPause) {
			foreach (VFXEmitZoneGroup group in Groups) {
				group.updateCollidersEnable();
			}
		}
		IsOldPause = SingletonBehavior<GameManager>.Instance.IsPause;

		// The six lists are cleared and reused each update; Capacity only presizes them.
		EnableEnvEffManagers.Clear();
		EnableObjects.Clear();
		DisableEnvEffManagers.Clear();
		DisableObjects.Clear();
		CreatedEnvEffManagers.Clear();
		CreatedObjects.Clear();

		foreach (VFXEmitZoneGroup group in Groups) {
			switch (group.status) {
				case VFXEmitZoneGroup.Status.None:
					DisableEnvEffManagers.AddRange(group.createdEnvEffManagers);
					DisableObjects.AddRange(group.createdGameObjects);
					break;
				case VFXEmitZoneGroup.Status.EmitOffTrigger:
					DisableEnvEffManagers.AddRange(group.emitEnvEffManagers);
					DisableObjects.AddRange(group.emitGameObjects);
					break;
				case VFXEmitZoneGroup.Status.EmitOnTrigger:
					if (group.GameObject.Update) {
						EnableEnvEffManagers.AddRange(group.emitEnvEffManagers);
						EnableObjects.AddRange(group.emitGameObjects);
					}
					break;
				case VFXEmitZoneGroup.Status.EmitOn:
					// An EmitOn group re-enables its targets only on an update where its
					// lateUpdate resolved a new target, and only while the group's own object
					// updates.
					if (group.isTargetUpdated && group.GameObject.Update) {
						EnableEnvEffManagers.AddRange(group.emitEnvEffManagers);
						EnableObjects.AddRange(group.emitGameObjects);
					}
					break;
			}
		}

		EnableEnvEffManagers.ForEach(env => {
			if (env != null) { env.setEmitEnable(true); }
		});
		EnableObjects.ForEach(go => {
			if (go != null) {
				go.UpdateSelf = true;
				go.DrawSelf = true;
			}
		});

		// Every EmitOn group's targets are added to the enable lists here without being enabled
		// again, which only shields them from the disable step below. Its newly resolved targets
		// are enabled outright, even when the group's object is not updating.
		foreach (VFXEmitZoneGroup group in Groups) {
			var status = group.status;
			if (status == VFXEmitZoneGroup.Status.EmitOn) {
				EnableEnvEffManagers.AddRange(group.emitEnvEffManagers);
				EnableObjects.AddRange(group.emitGameObjects);
				CreatedEnvEffManagers.AddRange(group.createdEnvEffManagers);
				CreatedObjects.AddRange(group.createdGameObjects);
			}
		}

		CreatedEnvEffManagers.ForEach(env => {
			if (env != null) { env.setEmitEnable(true); }
		});
		CreatedObjects.ForEach(go => {
			if (go != null) {
				go.UpdateSelf = true;
				go.DrawSelf = true;
			}
		});

		// A manager listed by both an EmitOffTrigger group and an EmitOn group is in both lists,
		// and stays on because of this Contains check.
		DisableEnvEffManagers.ForEach(env => {
			if (env != null && !EnableEnvEffManagers.Contains(env)) {
				env.setEmitEnable(false);
			}
		});
		DisableObjects.ForEach(go => {
			if (go != null && !EnableObjects.Contains(go)) {
				go.UpdateSelf = false;
				go.DrawSelf = false;
			}
		});
	}
}

}
