/*
 * Watches the folders loaded by AsyncLoadReceiver children and reports transitions on each late
 * update: which folders just became active, and whether any just became inactive. For the newly
 * active folders it gathers the environment effect managers of every root scene object stored in
 * that folder or below it. These are exposed through activatedEnvEffManagers. All results cover
 * only the current call, since they are rebuilt each time.
 */
using System;
using System.Collections.Generic;

using via;
using via.attribute;
using via.physics;

namespace app {

[ZoneGroupDependComponent("app.AsyncLoadReceiver")]
[UpdateOrder(-100)]
public class VFXLoadZone : EffectZone {

	/** Folders that will load and show. */
	private List<Folder> TargetFolders = new List<Folder>();
	/** TargetFolders status. */
	private List<Status> FolderStatus = new List<Status>();
	/// <summary>
	/// Each folder passes through a trigger state for exactly one lateUpdate. While active it goes
	/// None, then ActiveTrigger, then Active; once inactive it goes to InactiveTrigger, then
	/// Inactive.
	/// </summary>
	enum Status {
		None,
		ActiveTrigger,
		Active,
		InactiveTrigger,
		Inactive,
	}
	/** Gets whether any folder is deactivated. */
	public bool isAnyFolderDeactivated { get; private set; }
	/** Activated effect manager list. */
	public IEnumerable<EnvironmentEffectManager> activatedEnvEffManagers => ActivatedEnvEffManagers;
	private List<EnvironmentEffectManager> ActivatedEnvEffManagers = new List<EnvironmentEffectManager>();
	private List<Folder> ActivatedFolders = new List<Folder>();

	protected override void doStart()
	{
		List<AsyncLoadReceiver> receivers = new List<AsyncLoadReceiver>();
		Util.getComponentsInChildren<AsyncLoadReceiver>(GameObject, receivers);
		receivers.ForEach((AsyncLoadReceiver receiver) => {
			// Receivers without a load target are skipped; TargetFolders and FolderStatus grow
			// together, so they stay index-aligned.
			if (receiver.LoadTarget != null) {
				TargetFolders.Add(receiver.LoadTarget);
				FolderStatus.Add(Status.None);
			}
		});
	}

	public override void lateUpdate()
	{
		isAnyFolderDeactivated = false;
		ActivatedEnvEffManagers.Clear();
		ActivatedFolders.Clear();

		for (int i = 0; i < TargetFolders.Count; i++) {
			// An invalid folder keeps its status unchanged until it becomes valid.
			if (TargetFolders[i].Valid) {
				if (TargetFolders[i].Active) {
					if (FolderStatus[i] == Status.ActiveTrigger) {
						FolderStatus[i] = Status.Active;
					}
					else if (FolderStatus[i] != Status.Active) {
						FolderStatus[i] = Status.ActiveTrigger;
						ActivatedFolders.Add(TargetFolders[i]);
					}
				}
				else {
					if (FolderStatus[i] == Status.InactiveTrigger) {
						FolderStatus[i] = Status.Inactive;
					}
					else if (FolderStatus[i] != Status.Inactive) {
						FolderStatus[i] = Status.InactiveTrigger;
						isAnyFolderDeactivated = true;
					}
				}
			}
		}

		if (ActivatedFolders.Count > 0) {
			// Only root objects of the main scene are checked, but their own and their children's
			// managers are gathered.
			foreach (Transform sceneChild in SceneManager.MainScene.Children) {
				var gameObject = sceneChild.GameObject;
				if (gameObject.Folder == null) continue;
				foreach (Folder folder in ActivatedFolders) {
					string objectPath = gameObject.Folder.Path;
					// The "/" suffix keeps folder "A/B" from matching "A/BC" while still matching
					// "A/B/C".
					if (objectPath == folder.Path || objectPath.StartsWith(folder.Path + "/")) {
						Util.getComponentsInGameObjectOrChildren<EnvironmentEffectManager>(gameObject, ActivatedEnvEffManagers);
					}
				}
			}
		}
	}
}

}
