/*
 * Connects one enemy object to the save system: at awake it registers with SaveDataManager and
 * ObjectManager and looks up an IEnemySaveTarget on the same object, which writes and reads the
 * actual state. getSaveData and getStampSaveData each lazily create one cached data object, stamp
 * it with this component's GUID and folder path, and let the target fill it. Without a target,
 * saves return bare data objects and loads do nothing.
 */
namespace app
{
	public class EnemySave : via.Behavior//: MonoBehaviour
	{
		public bool isReadyToSave
		{
			get
			{
				// With no save target there is nothing to wait for, so the enemy counts as ready.
				if (SaveTarget == null) return true;
				return SaveTarget.isReadyToSave;
			}
		}

		public EnemyStatus.EnemySaveDataClass getSaveData()
		{
			setupSaveData();

			SaveData.SaveGUID = SaveGUID;

			// フォルダ情報を入れておく
			if (GameObject.Folder != null) SaveData.FolderName = GameObject.Folder.Path;

			if (SaveTarget != null) SaveTarget.saveData(SaveData);

			return SaveData;
		}

		public void setSaveData(EnemyStatus.EnemySaveDataClass saveData)
		{
			if (SaveTarget != null) SaveTarget.loadData(saveData);
		}

		public EnemyStatus.EnemyStampSaveDataClass getStampSaveData()
		{
			setupStampSaveData();

			StampSaveData.SaveGUID = SaveGUID;

			var intersession = getEnemyIDForStamp();
			// The enemy ID is written only when ObjectManager resolves one; otherwise the earlier
			// value stays in the cached object.
			if (intersession.HasValue) StampSaveData.SaveEnemyID = intersession.Value;

			// フォルダ情報を入れておく
			if (GameObject.Folder != null) StampSaveData.FolderName = GameObject.Folder.Path;

			if (SaveTarget != null) SaveTarget.saveStampData(StampSaveData);

			return StampSaveData;
		}


		public void setStampSaveData(EnemyStatus.EnemyStampSaveDataClass stampSaveData)
		{
			if (SaveTarget != null) SaveTarget.loadStampData(stampSaveData);
		}

		public EnemyID? getEnemyIDForStamp()
		{
			return ObjectManager.getEnemyID(GameObject);
		}

		public void prepareToSave()
		{
			if (SaveTarget != null) SaveTarget.prepareToSave();
		}

		public override void awake()
		{
			base.awake();

			SingletonBehavior<SaveDataManager>.Instance.setSaveDataEnemy(this);

			SaveTarget = Util.getInterface<IEnemySaveTarget>(GameObject);

			SingletonBehavior<ObjectManager>.Instance.addBehaviorList( ObjectManager.ListType.EnemySave, this );
		}

		public override void onDestroy()
		{
			// The manager may already be gone during shutdown, so it is checked before
			// unregistering.
			if (SingletonBehavior<ObjectManager>.Instance != null) SingletonBehavior<ObjectManager>.Instance.delBehaviorList( ObjectManager.ListType.EnemySave, this );
		}

		private void setupSaveData()
		{
			// The data object is made once and reused, so every getSaveData call returns the same
			// instance, refilled in place.
			if (SaveData != null) return;

			if (SaveTarget != null)
			{
				SaveData = SaveTarget.makeSaveInstance();
			}
			else
			{
				SaveData = new app.EnemyStatus.EnemySaveDataClass();
			}
		}

		private void setupStampSaveData()
		{
			if (StampSaveData != null) return;

			if (SaveTarget != null)
			{
				StampSaveData = SaveTarget.makeStampSaveInstance();
			}
			else
			{
				StampSaveData = new app.EnemyStatus.EnemyStampSaveDataClass();
			}
		}

		/// <summary>
		/// Per-instance GUID copied into both kinds of save data to identify this enemy.
		/// </summary>
		[via.attribute.InstanceGuidAttribute]
		public System.Guid SaveGUID;
		private IEnemySaveTarget SaveTarget;
		private app.EnemyStatus.EnemySaveDataClass SaveData;
		private app.EnemyStatus.EnemyStampSaveDataClass StampSaveData;
	}
}
