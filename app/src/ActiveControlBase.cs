/*
 * Base for flow and gimmick controls that start paused under GameManager. In awake it reads a flow
 * name, that name's hash and an activation number from the owning folder path. It also gathers
 * Colliders from the object and its children and stops updating. setUpdate then switches updating
 * and all gathered colliders together, through GameManager unless UpdateControlImm is set.
 */
namespace app {
	using System;
	using System.Collections.Generic;
	using via;
	using via.physics;

	public abstract class ActiveControlBase : Behavior {
		public enum EventTypeEnum {
			  None
			, Main // メインで進行するイベント
		}

		[via.attribute.HideAttribute] public EventTypeEnum EventType = EventTypeEnum.None;
		[via.attribute.HideAttribute] public string FlowTypeName; // 自分が含まれるフロー名
		[via.attribute.HideAttribute] public uint   FlowHash; // 自分が含まれるフロー名(ハッシュ値)

		[via.attribute.HideAttribute] public int ActivateNo = -1; // 進行の番号

		private List<Colliders> CollidersList = new List<Colliders>();

		protected bool UpdateControlImm = false;

		public override void awake() {
			// ハンドライトを使うギミックは、GimmickControllerを使用するので無効。
			if (GameObject.getComponent<HandLightPowerOnCollider>() != null) {
				// With a HandLightPowerOnCollider present, setUpdate writes UpdateSelf directly
				// instead of going through GameManager.
				UpdateControlImm = true;
			}

			// Active停止状態
			SingletonBehavior<GameManager>.Instance.addManagedGameObject(GameObject);
			// フォルダ名からフローのフル名を取得
			if (setup()) {
				FlowHash = via.str.makeHash(FlowTypeName);
			}

			Util.getComponentsInGameObjectOrChildren<Colliders>(GameObject, CollidersList);

			GameObject.UpdateSelf = false;
			setUpdate(false);
		}

		public void setUpdate(bool flag)
		{
			if (SingletonBehavior<GameManager>.Instance != null && UpdateControlImm == false)
			{
				GameManager.setUpdateSelf(GameObject, flag);
			}
			else
			{
				GameObject.UpdateSelf = flag;
			}

			foreach (var col in CollidersList) {
				col.Enabled = flag;
			}
		}

		// フォルダ名からフローのフル名を取得
		protected bool setup() {
			if (GameObject.Folder == null) { return false; }

			// Trailing folders whose names contain [ign] are skipped, and if every folder has it
			// the first folder is used. Example: c03_5_Main_2 gives FlowTypeName c03_5_Main and
			// ActivateNo 2. c01_Main gives c01_Main and leaves ActivateNo at -1, because the last
			// part is parsed only when there are three or more parts.
			var folders = GameObject.Folder.Path.Split('/');
			int index = 1;
			string name = folders[folders.Length - index];
			while (name.Contains("[ign]")) {
				index++;
				if (index > folders.Length) { break; }
				name = folders[folders.Length - index];
			}
			var names = name.Split('_');
			for (int i = 0; i < names.Length; i++) {
				if (i == names.Length - 1 && names.Length >= 3) {
					int.TryParse(names[i], out ActivateNo);
				}
				else {
					FlowTypeName += names[i];
					if (i + 1 < names.Length - 1 || (0 == i) ) {
						FlowTypeName += "_";
					}
				}
			}

			return true;
		}
	}
}
