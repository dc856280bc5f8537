/*
 * Tracks one effect zone: a set of targets, given as object references and object labels, plus a
 * collision status that VFXEmitZone reads to switch those targets. Targets are resolved lazily,
 * one slot at a time, into an effect manager or, lacking one, the bare game object. lateUpdate
 * resolves any open slot, publishes what it resolved that frame, and after the first frame resets
 * status to None. The collision callbacks then set status to EmitOnTrigger, EmitOn or
 * EmitOffTrigger. isActive gates the colliders, and updateCollidersEnable keeps them off while
 * this object is not updating.
 */
using System;
using System.Collections.Generic;

using via;
using via.attribute;
using via.physics;

namespace app {

[UpdateOrder(-90)]
[MenuCategory("Behavior/Effect/Zone/")]
public class VFXEmitZoneGroup : DoomsBehavior, IColliders {


//
// Start Zone Settings.
//


	/** Zone Group's status. */
	public enum Status : int {
		/** Only the newly created targets are disabled. */
		None,
		/** Disable effect managers when separated. */
		EmitOffTrigger,
		/** Enable effect managers at first contact. */
		EmitOnTrigger,
		/** Enable while overlapping. */
		EmitOn,
	}


	/// <summary>
	/// Copied into IsActive in doAwake and pushed to the colliders in doStart.
	/// </summary>
	[DataMember] private bool IsActiveOnStart = true;
	/** Zone group's current status. */
	public Status status { get; private set; }

	/** Gets whether the zone group is activated. */
	public bool isActive
	{
		get => IsActive;
		set
		{
			// Before doAwake has fetched Colliders only the flag is stored; doStart applies it
			// later.
			if (Colliders != null) {
				Colliders.Enabled = value;
			}
			IsActive = value;
		}
	}


//
// Target Settings.
//


	[DataMember] private List<GameObjectRef> TargetObjects = new List<GameObjectRef>();
	[DataMember] private List<ObjectLabel.SelectionLabel> TargetObjectLabels = new List<ObjectLabel.SelectionLabel>();
	/** Target effect managers ienumerable. */
	public IEnumerable<EnvironmentEffectManager> emitEnvEffManagers
	{
		get
		{
			// Yields each slot's own manager first, then all child managers, skipping nulls.
			foreach (var env in EmitEnvEffManagers) {
				if (env != null) {
					yield return env;
				}
			}
			foreach (var envs in ChildEmitEnvEffManagers) {
				foreach (var env in envs) {
					if (env != null) {
						yield return env;
					}
				}
			}
		}
	}
	/** Target gameobjects ienumerable. */
	public IEnumerable<GameObject> emitGameObjects
	{
		get
		{
			// Holds only targets without a manager of their own, so a target is switched either
			// through its manager or directly, not both.
			foreach (var gameObject in EmitGameObjects) {
				if (gameObject != null) {
					yield return gameObject;
				}
			}
		}
	}
	private List<EnvironmentEffectManager> EmitEnvEffManagers = new List<EnvironmentEffectManager>();
	/// <summary>
	/// One child list per slot, cleared and rebuilt when that slot is resolved.
	/// </summary>
	private List<List<EnvironmentEffectManager>> ChildEmitEnvEffManagers = new List<List<EnvironmentEffectManager>>();
	private List<GameObject> EmitGameObjects = new List<GameObject>();
	/** Effect managers ienumerable created now. */
	public IEnumerable<EnvironmentEffectManager> createdEnvEffManagers => CreatedEnvEffManagers;
	/** Gameobjects ienumerable created now. */
	public IEnumerable<GameObject> createdGameObjects => CreatedGameObjects;
	/** Effect managers created now. */
	private List<EnvironmentEffectManager> CreatedEnvEffManagers = new List<EnvironmentEffectManager>();
	/** Gameobjects created now. */
	private List<GameObject> CreatedGameObjects = new List<GameObject>();

	/** Checks that the target is object of the parameters. */
	public bool Contains(EnvironmentEffectManager env)
	{
		// Matches by direct reference first, then by label full name; an object without an
		// ObjectLabel can only match by reference.
		foreach (var target in TargetObjects) {
			if (env.GameObject == target.Target) {
				return true;
			}
		}

		var label = env.GameObject.getComponent<ObjectLabel>();
		if (label == null) {
			return false;
		}

		foreach (var objectLabel in TargetObjectLabels) {
			if (label.objectID.getFullName() == objectLabel.ObjectFullName) {
				return true;
			}
		}
		return false;
	}

	public bool isTargetUpdated { get; private set; } = false;
	/// <summary>
	/// Per slot, true once the target has been dropped; such a slot is never resolved again.
	/// </summary>
	bool[] IsCheckDisable;


//
// Collider Settings.
//


	/** Collider component. */
	private Colliders Colliders;
	/** Gets whether the zone group is activated. (Real mode) */
	private bool IsActive;


//
// Behavior.
//


	/** Process to reflect enable/disabled colliders. */
	public void updateCollidersEnable()
	{
		// A non-updating group object forces the colliders off regardless of isActive; once it
		// updates again they follow isActive.
		if (!GameObject.Update) {
			// Immediately disable.
			if (Colliders.Enabled) {
				Colliders.Enabled = false;
			}
		}
		else if (Colliders.Enabled != isActive) {
			Colliders.Enabled = isActive;
		}
	}

	protected override void doAwake()
	{
		base.doAwake();

		Colliders = GameObject.getComponent<Colliders>();

		// Slots cover references first, then labels. With 2 references and 3 labels there are 5
		// slots, and slot 3 maps to TargetObjectLabels[1]. The lists are padded with nulls so
		// lateUpdate can index them.
		int targetCount = TargetObjects.Count + TargetObjectLabels.Count;
		EmitGameObjects.Capacity = targetCount;
		EmitEnvEffManagers.Capacity = targetCount;
		for (int i = 0; i < targetCount; i++) {
			EmitGameObjects.Add(null);
			EmitEnvEffManagers.Add(null);
			ChildEmitEnvEffManagers.Add(new List<EnvironmentEffectManager>());
		}
		IsCheckDisable = new bool[targetCount];

		status = Status.EmitOffTrigger;
		IsActive = IsActiveOnStart;
	}

	protected override void doStart()
	{
		base.doStart();

		// Re-applies the flag through the setter now that Colliders has been fetched.
		isActive = IsActive;
	}

	private bool IsFirst = true;

	public override void lateUpdate()
	{
		base.lateUpdate();

		// The created lists hold only the targets resolved in this call.
		CreatedGameObjects.Clear();
		CreatedEnvEffManagers.Clear();

		isTargetUpdated = false;

		for (int i = 0; i < IsCheckDisable.Length; i++) {
			if (IsCheckDisable[i]) continue;
			// A slot already holding a manager or an object counts as resolved and is skipped.
			if (EmitEnvEffManagers[i] != null) continue;
			if (EmitGameObjects[i] != null) continue;

			ChildEmitEnvEffManagers[i].Clear();

			GameObject targetObject = null;
			if (i < TargetObjects.Count) {
				var reference = TargetObjects[i];
				if (reference.IsEmpty) {
					// Automatically disable.
					IsCheckDisable[i] = true;
					continue;
				}
				targetObject = TargetObjects[i].Target;
			}
			else {
				targetObject = TargetObjectLabels[i - TargetObjects.Count].getObj();
			}

			EnvironmentEffectManager targetEnvEff = null;
			if (targetObject != null) {
				// A target that is not updating or drawing when first resolved is dropped with a
				// warning and not retried.
				if (!targetObject.Update || !targetObject.Draw) {
					// Automatically disable.
					debug.warningLine(targetObject.Name + " はシーン開始時にUpdateかDrawがオフのため、VFXEmitZoneの対象外になります");
					IsCheckDisable[i] = true;
					continue;
				}

				targetEnvEff = targetObject.getComponent<EnvironmentEffectManager>();
				if (targetEnvEff != null) {
					targetEnvEff.isEmitZoneTarget = true;
				}
			}

			// Set even when the target came back null. In that case both slot entries stay null, a
			// null is added to CreatedGameObjects, and the slot is tried again next frame.
			isTargetUpdated = true;

			if (targetEnvEff != null) {
				EmitGameObjects[i] = null;
				CreatedEnvEffManagers.Add(targetEnvEff);
			}
			else {
				EmitGameObjects[i] = targetObject;
				CreatedGameObjects.Add(targetObject);
			}
			EmitEnvEffManagers[i] = targetEnvEff;

			if (targetObject != null) {
				var children = Util.getComponentsInChildren<EnvironmentEffectManager>(targetObject);
				foreach (var child in children) {
					child.isEmitZoneTarget = true;
					ChildEmitEnvEffManagers[i].Add(child);
					CreatedEnvEffManagers.Add(child);
				}
			}
		}

		// The first call keeps the EmitOffTrigger status set in doAwake. Every later call resets
		// it to None until a collision callback sets it again.
		if (!IsFirst) {
			status = Status.None;
		}
		IsFirst = false;
	}

	public void onContact(CollisionInfo collisionInfo)
	{
		status = Status.EmitOnTrigger;
	}
	public void onOverlapping(CollisionInfo collisionInfo)
	{
		// The contact frame stays EmitOnTrigger; overlapping moves to EmitOn only from any other
		// status.
		if (status == Status.EmitOnTrigger) {
		}
		else {
			status = Status.EmitOn;
		}
	}
	public void onSeparate(CollisionInfo collisionInfo)
	{
		status = Status.EmitOffTrigger;
	}
}

}
