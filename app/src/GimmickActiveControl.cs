/*
 * Gimmick variant of the base control that registers with SaveDataManager, GameFlowFsmManager and
 * ObjectManager in awake. On destroy it unregisters from the last two. Its saved state is its
 * GUID, folder path and update and draw flags. getSaveData captures these, and setSaveData
 * restores updating through setUpdate, so colliders follow, and restores drawing.
 */
namespace app {
	using System;
	using System.IO;
	using via;
	using via.fsm;
	using via.network;
	using via.physics;

	public class GimmickActiveControl : ActiveControlBase {
		public enum EndTypeEnum {
			  None
			, SetNo // 進行しているか確認するだけのFsmにBehaviorを追加して、そこから押す。
			, Auto // このギミックが終了したら自動で次に進める。/// これは使ってはいけないもの、sectionArriveで移動先を指定して、その次からアクティブになるように設定する。
		}
		public EndTypeEnum EndType = EndTypeEnum.None;
		public int EndNo = -1;

		[via.attribute.InstanceGuidAttribute] public Guid SaveGUID;

		public override void awake() {
			// Active停止状態
			base.awake();

			SingletonBehavior<SaveDataManager>.Instance.setSaveDataGimmickActiveControl(this);
			
			if ( SingletonBehavior<GameFlowFsmManager>.Instance != null) {
				SingletonBehavior<GameFlowFsmManager>.Instance.addGimmickList(this);
			}
			SingletonBehavior<ObjectManager>.Instance.addBehaviorList(ObjectManager.ListType.GimmickActiveControl, this);
		}

		public override void onDestroy() {
			if (SingletonBehavior<GameFlowFsmManager>.Instance != null) {
				SingletonBehavior<GameFlowFsmManager>.Instance.removeGimmickList(this);
			}
			if (SingletonBehavior<ObjectManager>.Instance != null) {
				SingletonBehavior<ObjectManager>.Instance.delBehaviorList(ObjectManager.ListType.GimmickActiveControl, this);
			}
		}


		[global::System.Serializable]
		public class SaveData : ICloneable {
			public global::System.Guid SaveGUID;
			public bool IsUpdate;
			public bool IsDraw;
			public string FolderName = "";

			public SaveData Clone() {
				// A shallow copy is independent here because every field is a value type or a
				// string.
				return (SaveData)MemberwiseClone();
			}

			object ICloneable.Clone() {
				return Clone();
			}
		}

		public SaveData getSaveData() {
			var sd = new SaveData();
			sd.SaveGUID = SaveGUID;
			if (GameObject.Folder != null) {
				sd.FolderName = GameObject.Folder.Path;
			}
			// Update state is read through GameManager, the same route setUpdate writes unless
			// UpdateControlImm is set.
			sd.IsUpdate = GameManager.getUpdateSelf(GameObject);
			sd.IsDraw = GameObject.DrawSelf;

			return sd;
		}

		public void setSaveData(SaveData saveData) {
			// Null save data leaves the object as it is.
			if (saveData == null) { return; }

			setUpdate(saveData.IsUpdate);
			GameObject.DrawSelf = saveData.IsDraw;
		}
	}
}
