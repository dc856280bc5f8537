/*
 * Holds one save record and moves game state into and out of it. Global values are copied to and
 * from singleton managers. Each kind of scene object has a private working Dictionary, keyed by a
 * 64-bit value built from its save GUID and folder path. Each Dictionary has a public DicList
 * table next to it, and only the table is serialized. When saving, dataSave copies the globals,
 * then fills each dictionary with a bulk saver and flattens it into its table; the Single methods
 * update one entry at a time. When loading, list2Dic or dataLoad rebuilds the dictionaries from
 * the tables, the LoadDicSingle methods apply entries to live objects, and the DeleteDic methods
 * drop entries by folder.
 */
using System;
using System.Threading;

namespace app
{
	[Serializable]
	public class SaveData
	{
		/// <summary>
		/// Stamped from SaveDataManager.SaveDataVersion at the start of every dataSave; no method
		/// in this class compares it on load.
		/// </summary>
		public uint Version;

		/// <summary>
		/// Stays false on a new record until the first dataSave sets it; nothing in this class sets
		/// it back to false.
		/// </summary>
		public bool IsEnable;

		/// <summary>
		/// Copied from via.SceneManager.StartUpScene on save; the empty default only remains on a
		/// record that was never saved.
		/// </summary>
		public string StartUpScene = "";

		/// <summary>
		/// Besides being restored, this chapter indexes GameManager.ChapterData on load, and that
		/// entry is where SavePlayerID is written back.
		/// </summary>
		public GameManager.ChapterNo CurrentChapter;

		public GameManager.ChapterNo ReturnChapter;

		/// <summary>
		/// Taken from the ChapterData entry of the current chapter at save time, so it names the
		/// character whose player, stamp and inventory entries were just stored.
		/// </summary>
		public PlayerID SavePlayerID;

		/// <summary>
		/// Normal is only the value of a record that was never saved; dataSave always overwrites it
		/// with GameManager's current difficulty.
		/// </summary>
		public GameManager.Difficulty GameDifficulty = GameManager.Difficulty.Normal;

		/// <summary>
		/// The return jump flag, position and rotation are copied as one group in both dataSave and
		/// dataLoad, so the flag and the pose it refers to always come from the same moment.
		/// </summary>
		public bool IsSaveReturnJumpPos;

		public via.vec3 ReturnJumpPos;

		public via.Quaternion ReturnJumpRot;

		/// <summary>
		/// Total play time in whole seconds. Only dataSave adds to it, and getPlayTime formats it
		/// for display.
		/// </summary>
		public int PlayTime;

		/// <summary>
		/// 4800 is the value a fresh record holds before any save. dataLoad applies it to
		/// GameManager unless SaveDataManager.IsNotResetRankPoint is set.
		/// </summary>
		public float RankPoint = 4800f;

		public int RestartCount;

		/// <summary>
		/// The three Megusuri fields are restored together through GameManager.megusuriStart, and
		/// only when IsMegusuriOn is true; otherwise the skill flag and time are saved but not
		/// applied.
		/// </summary>
		public bool IsMegusuriOn;

		public bool IsMegusuriSkill;

		public float MegusuriTime;

		/// <summary>
		/// The main flow at save time; dataLoad sets it as GameFlowFsmManager.CurrentMainGameFlow.
		/// dataSave also casts it to int to index GameFlowName, so it must be a valid index into
		/// that array.
		/// </summary>
		public GameFlowFsmManager.GameFlowKindEnum GameFlowKindEnum = GameFlowFsmManager.GameFlowKindEnum.C01_Main;

		/// <summary>
		/// Saved and restored as GameFlowFsmManager.TempMainGameFlow, next to the main flow.
		/// </summary>
		public GameFlowFsmManager.GameFlowKindEnum TempFlowKindEnum = GameFlowFsmManager.GameFlowKindEnum.None;

		public int GameFlowProgressiveNo;

		/// <summary>
		/// Name of the scene that was current when dataSave ran.
		/// </summary>
		public string SceneName;

		public VolumeDecalContainer.DecalSaveData DecalSaveData;

		/// <summary>
		/// Working copy keyed by PlayerID, so each player character has its own entry. It is
		/// private and is not serialized; the DicList below is the persisted form and is refreshed
		/// from this dictionary on every dataSave.
		/// </summary>
		private System.Collections.Generic.Dictionary<PlayerID, PlayerStatus.PlayerSaveDataClass> PlayerSaveDataDic = new System.Collections.Generic.Dictionary<PlayerID, PlayerStatus.PlayerSaveDataClass>();

		public DicList<PlayerID, PlayerStatus.PlayerSaveDataClass> PlayerSaveDataDicList = new DicList<PlayerID, PlayerStatus.PlayerSaveDataClass>();

		/// <summary>
		/// Unlike the other dictionaries, dataSave does not fill the player and enemy stamp
		/// dictionaries; only stampDataSave writes them and their tables.
		/// </summary>
		private System.Collections.Generic.Dictionary<PlayerID, PlayerStatus.PlayerStampSaveDataClass> PlayerStampSaveDataDic = new System.Collections.Generic.Dictionary<PlayerID, PlayerStatus.PlayerStampSaveDataClass>();

		public DicList<PlayerID, PlayerStatus.PlayerStampSaveDataClass> PlayerStampSaveDataDicList = new DicList<PlayerID, PlayerStatus.PlayerStampSaveDataClass>();

		/// <summary>
		/// One inventory per PlayerID, so switching characters between chapters keeps each
		/// character's inventory separate.
		/// </summary>
		private System.Collections.Generic.Dictionary<PlayerID, InventorySaveData> InventorySaveDataDic = new System.Collections.Generic.Dictionary<PlayerID, InventorySaveData>();

		public DicList<PlayerID, InventorySaveData> InventorySaveDataDicList = new DicList<PlayerID, InventorySaveData>();

		/// <summary>
		/// From here on, the dictionaries are keyed by getDictionaryHashKey. The save paths build
		/// that key from the saved data's SaveGUID and FolderName, and the load paths build it from
		/// the live object's GUID and folder.
		/// </summary>
		private System.Collections.Generic.Dictionary<ulong, Item.ItemSaveData> ItemSaveDic = new System.Collections.Generic.Dictionary<ulong, Item.ItemSaveData>();

		public DicList<ulong, Item.ItemSaveData> ItemSaveDicList = new DicList<ulong, Item.ItemSaveData>();

		private System.Collections.Generic.Dictionary<ulong, EnemyStatus.EnemySaveDataClass> EnemySaveDataDic = new System.Collections.Generic.Dictionary<ulong, EnemyStatus.EnemySaveDataClass>();

		public DicList<ulong, EnemyStatus.EnemySaveDataClass> EnemySaveDataDicList = new DicList<ulong, EnemyStatus.EnemySaveDataClass>();

		/// <summary>
		/// Entries here are normally keyed per enemy, but every Em3000 enemy is folded into a
		/// single entry; see enemyStampDataSaveDic.
		/// </summary>
		private System.Collections.Generic.Dictionary<ulong, EnemyStatus.EnemyStampSaveDataClass> EnemyStampSaveDataDic = new System.Collections.Generic.Dictionary<ulong, EnemyStatus.EnemyStampSaveDataClass>();

		public DicList<ulong, EnemyStatus.EnemyStampSaveDataClass> EnemyStampSaveDataDicList = new DicList<ulong, EnemyStatus.EnemyStampSaveDataClass>();

		private System.Collections.Generic.Dictionary<ulong, OtherObjectSave.OtherObjectSaveDataClass> OtherObjectSaveDataDic = new System.Collections.Generic.Dictionary<ulong, OtherObjectSave.OtherObjectSaveDataClass>();

		public DicList<ulong, OtherObjectSave.OtherObjectSaveDataClass> OtherObjectSaveDataDicList = new DicList<ulong, OtherObjectSave.OtherObjectSaveDataClass>();

		private System.Collections.Generic.Dictionary<ulong, DoorPush.DoorPushSaveDataClass> DoorPushSaveDataDic = new System.Collections.Generic.Dictionary<ulong, DoorPush.DoorPushSaveDataClass>();

		public DicList<ulong, DoorPush.DoorPushSaveDataClass> DoorPushSaveDataDicList = new DicList<ulong, DoorPush.DoorPushSaveDataClass>();

		private System.Collections.Generic.Dictionary<ulong, InteractObjectBase.InteractSaveDataClass> InteractSaveDataDic = new System.Collections.Generic.Dictionary<ulong, InteractObjectBase.InteractSaveDataClass>();

		public DicList<ulong, InteractObjectBase.InteractSaveDataClass> InteractSaveDataDicList = new DicList<ulong, InteractObjectBase.InteractSaveDataClass>();

		private System.Collections.Generic.Dictionary<ulong, TriggerInAction.TriggerInActionSaveDataClass> TriggerInActionSaveDataDic = new System.Collections.Generic.Dictionary<ulong, TriggerInAction.TriggerInActionSaveDataClass>();

		public DicList<ulong, TriggerInAction.TriggerInActionSaveDataClass> TriggerInActionSaveDataDicList = new DicList<ulong, TriggerInAction.TriggerInActionSaveDataClass>();

		private System.Collections.Generic.Dictionary<ulong, TriggerActionAreaHit.TriggerActionAreaHitSaveDataClass> TriggerActionAreaHitSaveDataDic = new System.Collections.Generic.Dictionary<ulong, TriggerActionAreaHit.TriggerActionAreaHitSaveDataClass>();

		public DicList<ulong, TriggerActionAreaHit.TriggerActionAreaHitSaveDataClass> TriggerActionAreaHitSaveDataDicList = new DicList<ulong, TriggerActionAreaHit.TriggerActionAreaHitSaveDataClass>();

		private System.Collections.Generic.Dictionary<ulong, MotionDestruct.MotionDestructSaveDataClass> MotionDestructSaveDataDic = new System.Collections.Generic.Dictionary<ulong, MotionDestruct.MotionDestructSaveDataClass>();

		public DicList<ulong, MotionDestruct.MotionDestructSaveDataClass> MotionDestructSaveDataDicList = new DicList<ulong, MotionDestruct.MotionDestructSaveDataClass>();

		private System.Collections.Generic.Dictionary<ulong, Havok.RigidBodyDestruct.SaveData> RigidBodyDestructSaveDataDic = new System.Collections.Generic.Dictionary<ulong, Havok.RigidBodyDestruct.SaveData>();

		public DicList<ulong, Havok.RigidBodyDestruct.SaveData> RigidBodyDestructSaveDataDicList = new DicList<ulong, Havok.RigidBodyDestruct.SaveData>();

		private System.Collections.Generic.Dictionary<ulong, TimeLineKicker.SaveData> TimeLineKickerSaveDataDic = new System.Collections.Generic.Dictionary<ulong, TimeLineKicker.SaveData>();

		public DicList<ulong, TimeLineKicker.SaveData> TimeLineKickerSaveDataDicList = new DicList<ulong, TimeLineKicker.SaveData>();

		private System.Collections.Generic.Dictionary<ulong, GimmickActiveControl.SaveData> GimmickActiveControlSaveDataDic = new System.Collections.Generic.Dictionary<ulong, GimmickActiveControl.SaveData>();

		public DicList<ulong, GimmickActiveControl.SaveData> GimmickActiveControlSaveDataDicList = new DicList<ulong, GimmickActiveControl.SaveData>();

		private System.Collections.Generic.Dictionary<ulong, ItemDropDestruct.SaveData> ItemDropDestructSaveDataDic = new System.Collections.Generic.Dictionary<ulong, ItemDropDestruct.SaveData>();

		public DicList<ulong, ItemDropDestruct.SaveData> ItemDropDestructSaveDataDicList = new DicList<ulong, ItemDropDestruct.SaveData>();

		/// <summary>
		/// Rebuilt from WwiseManager's savable state list on every dataSave, and replayed in list
		/// order by dataLoad.
		/// </summary>
		public System.Collections.Generic.List<via.wwise.WwiseSavableSetStateParam> WwiseSaveData = new System.Collections.Generic.List<via.wwise.WwiseSavableSetStateParam>();

		/// <summary>
		/// Replaced by whatever ItemManager.FileData.getSaveData returns on each save, so the new
		/// instance made here is only the value of an unsaved record.
		/// </summary>
		public FileSaveData FileSaveData = new FileSaveData();

		public EquipedFlag.SaveData EquipedItemSaveData = new EquipedFlag.SaveData();

		/// <summary>
		/// The three global variable lists are plain Lists, so they serialize directly and list2Dic
		/// does not need to rebuild them. Each entry is found again on load by the pair HashName
		/// and NameHash.
		/// </summary>
		public System.Collections.Generic.List<SaveValiablesBool> GlobalValiablesBoolSaveDataList = new System.Collections.Generic.List<SaveValiablesBool>();

		public System.Collections.Generic.List<SaveValiablesInt> GlobalValiablesIntSaveDataList = new System.Collections.Generic.List<SaveValiablesInt>();

		public System.Collections.Generic.List<SaveValiablesFloat> GlobalValiablesFloatSaveDataList = new System.Collections.Generic.List<SaveValiablesFloat>();

		/// <summary>
		/// Saved FSM layer-0 states. Entries with StateID 0 are never added by the bulk saver, but
		/// an entry added earlier can remain after the FSM returns to state 0.
		/// </summary>
		private System.Collections.Generic.Dictionary<ulong, FsmStateSaveDataClass> FsmStateSaveDataDic = new System.Collections.Generic.Dictionary<ulong, FsmStateSaveDataClass>();

		public DicList<ulong, FsmStateSaveDataClass> FsmStateSaveDataDicList = new DicList<ulong, FsmStateSaveDataClass>();

		/// <summary>
		/// Flat list of scene-folder active flags, rebuilt by folderListDataSave and applied by
		/// folderListDataLoad.
		/// </summary>
		public System.Collections.Generic.List<FolderSaveDataClass> FolderSaveDataList = new System.Collections.Generic.List<FolderSaveDataClass>();

		/// <summary>
		/// Night is the value before any save; dataLoad applies the stored kind through
		/// lightKindSet.
		/// </summary>
		public LightConditionManager.KindEnum LightKind = LightConditionManager.KindEnum.Night;

		/// <summary>
		/// Keys an object by its save GUID and the path of its folder, or "" when it has no folder;
		/// the load methods compute keys through this overload and the save methods through the
		/// string one, so both must agree.
		/// </summary>
		public ulong getDictionaryHashKey(System.Guid saveGUID, via.GameObject obj)
		{
			// A missing folder maps to "", the same string the save side stores when the object
			// had no folder, so both sides compute the same key.
			string folderName = "";
			if (obj.Folder != null)
			{
				folderName = obj.Folder.Path;
			}
			// The live folder path goes through the string overload, so keys built on load match
			// keys built on save from the stored FolderName.
			return this.getDictionaryHashKey(saveGUID, folderName);
		}

		/// <summary>
		/// Builds the key from two 32-bit hashes. Example: a GUID hash of 0x00000001 and a folder
		/// hash of 0x00000002 give the key 0x0000000100000002. Two objects with the same GUID in
		/// different folders therefore get different keys unless their folder hashes collide.
		/// </summary>
		public ulong getDictionaryHashKey(System.Guid saveGUID, string folderName)
		{
			// The GUID's hash and the folder's engine hash (via.str.makeHash: string.GetHashCode
			// differs between runs) are stable across runs, so a key written by one run is found by another.
			uint guidHash = (uint)saveGUID.GetHashCode();
			// A null folder name hashes the same as an empty one, so objects with no folder and
			// objects saved with "" share the folder half of the key.
			if (folderName == null)
			{
				folderName = "";
			}
			// The cast of GetHashCode to uint keeps all 32 bits of a negative hash. Widening the
			// GUID hash to ulong before the shift keeps it from being lost. folderHash is
			// zero-extended, so OR-ing it in changes only the lower half.
			uint folderHash = via.str.makeHash(folderName);
			// The key holds both 32-bit hashes, the GUID's in the upper half; every dictionary here
			// is keyed by this value, and load methods re-check FolderName.
			ulong key = ((ulong)guidHash << 32) | folderHash;
			// The same inputs always give the same key, so saving an object twice overwrites its
			// entry instead of adding a second one.
			return key;
		}

		/// <summary>
		/// Formats PlayTime as hours:minutes:seconds for display; a negative PlayTime is not
		/// clamped and would format with minus signs.
		/// </summary>
		public string getPlayTime()
		{
			// PlayTime is in whole seconds. Example: 3725 gives 62 minutes and 1 hour, then
			// minutes becomes 2 and seconds 5, formatted "01:02:05".
			int minutes = this.PlayTime / 60;
			// Hours come from whole minutes, so partial minutes never round up into an hour.
			int hours = minutes / 60;
			int seconds;
			// Above 9999 hours the display is pinned to 9999:59:59 rather than growing another
			// digit.
			if (hours > 9999)
			{
				// The cap matches the largest value that can be shown. Example: PlayTime
				// 36,000,000 gives 600,000 minutes and 10,000 hours, which is capped to
				// "9999:59:59". PlayTime 35,999,999 gives 9,999 hours, 59 minutes and 35,999,999 −
				// (35,996,400 + 3,540) = 59 seconds, so it shows the same text without the cap.
				hours = 9999;
				minutes = 59;
				seconds = 59;
			}
			else
			{
				// Reducing minutes to 0–59 here is what makes the seconds subtraction below
				// correct. With hours at most 9999, hours * 3600 is at most 35,996,400, which fits
				// in an int.
				minutes %= 60;
				// Seconds are what remains after removing whole hours and minutes, so they always
				// fall in 0 to 59 here.
				seconds = this.PlayTime - (hours * 60 * 60 + minutes * 60);
			}
			// Minutes and seconds are padded to two digits, while hours may show two to four
			// digits.
			string minuteText = minutes.ToString();
			if (minutes < 10)
			{
				minuteText = "0" + minuteText;
			}
			string hourText = hours.ToString();
			// Hours are padded to at least two digits but may run to four, so the result is not
			// fixed width.
			if (hours < 10)
			{
				hourText = "0" + hourText;
			}
			string secondText = seconds.ToString();
			if (seconds < 10)
			{
				secondText = "0" + secondText;
			}
			// Example: PlayTime 59 gives "00:00:59", and PlayTime 360,000 gives 100 hours, shown
			// as "100:00:00".
			return hourText + ":" + minuteText + ":" + secondText;
		}

		/// <summary>
		/// Captures the whole current game state into this record. The global state is copied
		/// first, then each object category is gathered into its dictionary and flattened into its
		/// serializable DicList right away, so the lists always mirror the dictionaries at save
		/// time.
		/// </summary>
		public void dataSave(via.GameObject saveDataPos = null)
		{
			// The version is written before anything else, so a record that has been saved at
			// least once always carries the current version number.
			this.Version = SaveDataManager.SaveDataVersion;
			// setSaveDataParams is paired with resetSaveDataParams at the end; an exception part
			// way through leaves it set, because there is no try/finally.
			SingletonBehavior<SaveDataManager>.Instance.setSaveDataParams(true);
			this.StartUpScene = via.SceneManager.StartUpScene;
			// Marks the record as holding a real save.
			this.IsEnable = true;
			// The globals below are read from the managers at the moment of the call, so they
			// reflect the live game and not anything loaded into this record earlier.
			this.GameDifficulty = SingletonBehavior<GameManager>.Instance.gameDifficulty;
			this.RankPoint = SingletonBehavior<GameManager>.Instance.RankPoint;
			this.RestartCount = SingletonBehavior<GameManager>.Instance.RestartCount;
			this.IsMegusuriOn = SingletonBehavior<GameManager>.Instance.IsMegusuriOn;
			this.IsMegusuriSkill = SingletonBehavior<GameManager>.Instance.IsMegusuriSkill;
			this.MegusuriTime = SingletonBehavior<GameManager>.Instance.MegusuriTime;
			// Uptime is read only once, so the same value is used for the delta and for the new
			// baseline. Example: a baseline of 100.0 and an uptime of 165.7 add 65 to PlayTime,
			// and the baseline becomes 165.7, so the 0.7 s fraction is not carried into the next
			// save.
			float upTimeSecond = via.Application.UpTimeSecond;
			// Play time is accumulated as the uptime elapsed since the previous save or load,
			// truncated to whole seconds; the stored uptime is then moved forward so the same
			// interval is not counted twice.
			this.PlayTime += (int)(upTimeSecond - SingletonBehavior<GameManager>.Instance.LastSaveUpTimeSecond);
			SingletonBehavior<GameManager>.Instance.LastSaveUpTimeSecond = upTimeSecond;
			this.CurrentChapter = SingletonBehavior<GameManager>.Instance.CurrentChapter;
			this.ReturnChapter = SingletonBehavior<GameManager>.Instance.ReturnChapter;
			// This is the same ChapterData lookup the player, stamp and inventory savers use for
			// their dictionary key, so SavePlayerID names the entry those savers write.
			this.SavePlayerID = SingletonBehavior<GameManager>.Instance.ChapterData[SingletonBehavior<GameManager>.Instance.CurrentChapter].PlayerID;
			this.IsSaveReturnJumpPos = SingletonBehavior<GameManager>.Instance.IsSaveReturnJumpPos;
			this.ReturnJumpPos = SingletonBehavior<GameManager>.Instance.ReturnJumpPos;
			this.ReturnJumpRot = SingletonBehavior<GameManager>.Instance.ReturnJumpRot;
			// Both the main and the temporary flow are stored, so dataLoad can restore each one to
			// its own property.
			this.GameFlowKindEnum = SingletonBehavior<GameFlowFsmManager>.Instance.CurrentMainGameFlow;
			this.TempFlowKindEnum = SingletonBehavior<GameFlowFsmManager>.Instance.TempMainGameFlow;
			// The progressive number is read by hashing the name of the current flow; when no
			// variable comes back the number is saved as 0.
			uint hash = via.str.makeHash(SingletonBehavior<GameFlowFsmManager>.Instance.GameFlowName[(int)this.GameFlowKindEnum]);
			// getProgressiveNo is given the hash of the flow name rather than the name.
			via.userdata.Variable progressiveNo = SingletonBehavior<GameFlowFsmManager>.Instance.getProgressiveNo(hash);
			int progressiveNoValue = 0;
			if (progressiveNo != null)
			{
				progressiveNoValue = progressiveNo.S32;
			}
			this.GameFlowProgressiveNo = progressiveNoValue;
			// Read from via.SceneManager.CurrentScene at save time.
			this.SceneName = via.SceneManager.CurrentScene.Name;
			// The current light condition kind is stored so lightKindSet can reapply it on load.
			this.LightKind = SingletonBehavior<LightConditionManager>.Instance.Kind;
			// Folder activity is recorded first, before the per-object data.
			this.folderListDataSave();
			// saveDataPos, when given, overrides the saved player position and rotation with that
			// object's transform.
			this.playerDataSaveDic(saveDataPos);
			this.PlayerSaveDataDicList.convertDictionaryToList(this.PlayerSaveDataDic);
			// The inventory is saved after the player, and both are keyed by the same
			// current-chapter PlayerID.
			this.inventoryDataSaveDic();
			this.InventorySaveDataDicList.convertDictionaryToList(this.InventorySaveDataDic);
			// itemDataSaveDic skips items whose state is INVENTRY_IN, so items carried by the
			// player are not stored in ItemSaveDic.
			this.itemDataSaveDic();
			this.ItemSaveDicList.convertDictionaryToList(this.ItemSaveDic);
			this.enemyDataSaveDic();
			this.EnemySaveDataDicList.convertDictionaryToList(this.EnemySaveDataDic);
			// FSM states are gathered under a single lock held for the whole pass; see
			// fsmListDataSaveDic.
			this.fsmListDataSaveDic();
			this.FsmStateSaveDataDicList.convertDictionaryToList(this.FsmStateSaveDataDic);
			this.otherObjectDataSaveDic();
			this.OtherObjectSaveDataDicList.convertDictionaryToList(this.OtherObjectSaveDataDic);
			this.doorPushDataSaveDic();
			this.DoorPushSaveDataDicList.convertDictionaryToList(this.DoorPushSaveDataDic);
			this.interactDataSaveDic();
			this.InteractSaveDataDicList.convertDictionaryToList(this.InteractSaveDataDic);
			this.triggerInActionDataSaveDic();
			this.TriggerInActionSaveDataDicList.convertDictionaryToList(this.TriggerInActionSaveDataDic);
			this.triggerActionAreaHitDataSaveDic();
			this.TriggerActionAreaHitSaveDataDicList.convertDictionaryToList(this.TriggerActionAreaHitSaveDataDic);
			this.MotionDestructDataSaveDic();
			this.MotionDestructSaveDataDicList.convertDictionaryToList(this.MotionDestructSaveDataDic);
			this.RigidBodyDestructDataSaveDic();
			this.RigidBodyDestructSaveDataDicList.convertDictionaryToList(this.RigidBodyDestructSaveDataDic);
			this.TimeLineKickerDataSaveDic();
			this.TimeLineKickerSaveDataDicList.convertDictionaryToList(this.TimeLineKickerSaveDataDic);
			this.GimmickActiveControlDataSaveDic();
			this.GimmickActiveControlSaveDataDicList.convertDictionaryToList(this.GimmickActiveControlSaveDataDic);
			this.ItemDropDestructDataSaveDic();
			// The stamp dictionaries are not refreshed here. Their tables change only when
			// stampDataSave runs, so a full save keeps whatever stamp data the last stampDataSave
			// produced.
			this.ItemDropDestructSaveDataDicList.convertDictionaryToList(this.ItemDropDestructSaveDataDic);
			// The Wwise state list is rebuilt from scratch every save, so states no longer held by
			// the manager are dropped.
			this.WwiseSaveData.Clear();
			// The count is read from WwiseManager on every pass, and the uint index is cast to int
			// to index SaveDataStateList.
			for (uint stateIndex = 0U; stateIndex < via.wwise.WwiseManager.getSaveDataStateListCount(); stateIndex += 1U)
			{
				this.WwiseSaveData.Add(via.wwise.WwiseManager.SaveDataStateList[(int)stateIndex]);
			}
			// Both item records are replaced with whatever ItemManager returns rather than merged
			// into the old ones.
			this.FileSaveData = SingletonBehavior<ItemManager>.Instance.FileData.getSaveData();
			this.EquipedItemSaveData = SingletonBehavior<ItemManager>.Instance.EquipedFlag.getSaveData();
			this.GlobalValiablesBoolSaveDataList.Clear();
			this.GlobalValiablesIntSaveDataList.Clear();
			this.GlobalValiablesFloatSaveDataList.Clear();
			// The global variable lists are written twice: into this record and into the system
			// save data held by SaveDataManager. Both copies hold the same entry objects, and both
			// are cleared first so repeated saves do not grow them.
			System.Collections.Generic.List<SaveValiablesBool> globalValiablesBoolSaveDataList = SingletonBehavior<SaveDataManager>.Instance._SystemSaveData.GlobalValiablesBoolSaveDataList;
			System.Collections.Generic.List<SaveValiablesInt> globalValiablesIntSaveDataList = SingletonBehavior<SaveDataManager>.Instance._SystemSaveData.GlobalValiablesIntSaveDataList;
			System.Collections.Generic.List<SaveValiablesFloat> globalValiablesFloatSaveDataList = SingletonBehavior<SaveDataManager>.Instance._SystemSaveData.GlobalValiablesFloatSaveDataList;
			globalValiablesBoolSaveDataList.Clear();
			globalValiablesIntSaveDataList.Clear();
			globalValiablesFloatSaveDataList.Clear();
			// Every user variable list is walked, including lists that dataLoad later skips as
			// system data. Each entry stores the list's HashName and the variable's NameHash, the
			// pair that dataLoad matches on.
			for (int i = 0; i < via.userdata.GlobalUserData.VariablesHub.UserVariables.Count; i++)
			{
				via.userdata.UserVariables userVariables = via.userdata.GlobalUserData.VariablesHub.UserVariables[i];
				for (int j = 0; j < userVariables.Variable.Count; j++)
				{
					via.userdata.Variable variable = userVariables.Variable[j];
					// Only Bool, S32 and F32 variables are kept; variables of any other type are
					// not saved.
					if (variable.TypeKind == via.userdata.TypeKind.Bool)
					{
						SaveValiablesBool saveValiablesBool = new SaveValiablesBool();
						saveValiablesBool.boolFlag = variable.Bool;
						saveValiablesBool.HashName = userVariables.HashName;
						saveValiablesBool.NameHash = variable.NameHash;
						this.GlobalValiablesBoolSaveDataList.Add(saveValiablesBool);
						globalValiablesBoolSaveDataList.Add(saveValiablesBool);
					}
					else if (variable.TypeKind == via.userdata.TypeKind.S32)
					{
						SaveValiablesInt saveValiablesInt = new SaveValiablesInt();
						saveValiablesInt.intFlag = variable.S32;
						saveValiablesInt.HashName = userVariables.HashName;
						saveValiablesInt.NameHash = variable.NameHash;
						this.GlobalValiablesIntSaveDataList.Add(saveValiablesInt);
						globalValiablesIntSaveDataList.Add(saveValiablesInt);
					}
					else if (variable.TypeKind == via.userdata.TypeKind.F32)
					{
						SaveValiablesFloat saveValiablesFloat = new SaveValiablesFloat();
						saveValiablesFloat.floatFlag = variable.F32;
						saveValiablesFloat.HashName = userVariables.HashName;
						saveValiablesFloat.NameHash = variable.NameHash;
						this.GlobalValiablesFloatSaveDataList.Add(saveValiablesFloat);
						globalValiablesFloatSaveDataList.Add(saveValiablesFloat);
					}
				}
			}
			// Decal data is captured last, just before the save parameters are reset.
			this.DecalSaveData = SingletonBehavior<VolumeDecalContainer>.Instance.getSaveData();
			// Releases what setSaveDataParams(true) set at the start of this method; stampDataSave
			// and dataLoad use the same pair around their work.
			SingletonBehavior<SaveDataManager>.Instance.resetSaveDataParams();
		}

		/// <summary>
		/// Saves only player and enemy stamp data, separately from dataSave, again flattening each
		/// dictionary right after filling it.
		/// </summary>
		public void stampDataSave()
		{
			SingletonBehavior<SaveDataManager>.Instance.setSaveDataParams(true);
			// Player stamp data is flattened right after it is gathered, then enemy stamp data, so
			// each table matches its dictionary when this method returns.
			this.playerStampDataSaveDic();
			this.PlayerStampSaveDataDicList.convertDictionaryToList(this.PlayerStampSaveDataDic);
			this.enemyStampDataSaveDic();
			this.EnemyStampSaveDataDicList.convertDictionaryToList(this.EnemyStampSaveDataDic);
			SingletonBehavior<SaveDataManager>.Instance.resetSaveDataParams();
		}

		/// <summary>
		/// Stores the current chapter's player data under that chapter's PlayerID, replacing any
		/// earlier entry for the same ID; nothing is stored if there is no player or no
		/// PlayerStatus.
		/// </summary>
		public void playerDataSaveDic(via.GameObject saveDataPos = null)
		{
			// Without a player object the method does nothing, and the existing entry for the
			// chapter's PlayerID stays as it was.
			via.GameObject player = GameManager.getPlayer();
			if (player != null)
			{
				// The key is the PlayerID of the current chapter's ChapterData entry, the same one
				// dataLoad restores from SavePlayerID.
				PlayerID playerID = SingletonBehavior<GameManager>.Instance.ChapterData[SingletonBehavior<GameManager>.Instance.CurrentChapter].PlayerID;
				PlayerStatus component = player.getComponent<PlayerStatus>();
				if (component != null)
				{
					PlayerStatus.PlayerSaveDataClass playerSaveData = component.getPlayerSaveData();
					// Remove before Add, because Dictionary.Add throws on a key that already
					// exists.
					if (this.PlayerSaveDataDic.ContainsKey(playerID))
					{
						this.PlayerSaveDataDic.Remove(playerID);
					}
					if (saveDataPos != null)
					{
						// The override is applied to the object returned by getPlayerSaveData,
						// which is stored as is, without a Clone.
						playerSaveData.Position = saveDataPos.Transform.Position;
						playerSaveData.Rotation = saveDataPos.Transform.Rotation;
					}
					// Only the current chapter's PlayerID is replaced; entries stored earlier for
					// other characters remain in the dictionary.
					this.PlayerSaveDataDic.Add(playerID, playerSaveData);
				}
			}
		}

		/// <summary>
		/// Same lookup as playerDataSaveDic, but for stamp data and without a position override;
		/// stampDataSave is the method in this class that calls it.
		/// </summary>
		public void playerStampDataSaveDic()
		{
			via.GameObject player = GameManager.getPlayer();
			if (player != null)
			{
				PlayerID playerID = SingletonBehavior<GameManager>.Instance.ChapterData[SingletonBehavior<GameManager>.Instance.CurrentChapter].PlayerID;
				PlayerStatus component = player.getComponent<PlayerStatus>();
				if (component != null)
				{
					// The stamp data is cloned, so later changes on the live component do not
					// alter what is stored here.
					PlayerStatus.PlayerStampSaveDataClass playerStampSaveDataClass = component.getPlayerStampSaveData().Clone();
					// Remove and then Add replace the old stamp entry for this PlayerID, so each
					// character keeps at most one.
					if (this.PlayerStampSaveDataDic.ContainsKey(playerID))
					{
						this.PlayerStampSaveDataDic.Remove(playerID);
					}
					this.PlayerStampSaveDataDic.Add(playerID, playerStampSaveDataClass);
				}
			}
		}

		/// <summary>
		/// Stores the player's inventory under the current chapter's PlayerID, replacing any
		/// earlier entry for that ID. With no player or no Inventory component, nothing changes.
		/// The object returned by getSaveData is stored as is.
		/// </summary>
		public void inventoryDataSaveDic()
		{
			via.GameObject player = GameManager.getPlayer();
			if (player != null)
			{
				PlayerID playerID = SingletonBehavior<GameManager>.Instance.ChapterData[SingletonBehavior<GameManager>.Instance.CurrentChapter].PlayerID;
				Inventory component = player.getComponent<Inventory>();
				if (component != null)
				{
					InventorySaveData saveData = component.getSaveData();
					if (this.InventorySaveDataDic.ContainsKey(playerID))
					{
						this.InventorySaveDataDic.Remove(playerID);
					}
					this.InventorySaveDataDic.Add(playerID, saveData);
				}
			}
		}

		/// <summary>
		/// Saves one item as it changes. Objects in a folder that is still loading are skipped, so
		/// a half-restored state is not written back over the saved one.
		/// </summary>
		public void itemDataSaveDicSingle(Item compo)
		{
			// The loading check comes first, so no save data is read from an object whose folder
			// is still being restored.
			if (SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(compo.GameObject))
			{
				return;
			}
			// The clone is taken before the state filter, so the state checked is the one that
			// would be stored.
			Item.ItemSaveData itemSaveData = compo.getItemSaveData().Clone();
			// Items in the inventory, in a DROP_SET state or marked LOST_NOSAVE are never written;
			// an entry saved earlier for the same key stays as it was.
			if (itemSaveData.State == Item.ITEMSTATE.INVENTRY_IN || itemSaveData.State == Item.ITEMSTATE.DROP_SET || itemSaveData.State == Item.ITEMSTATE.LOST_NOSAVE)
			{
				return;
			}
			// The key comes from the clone's own SaveGUID and FolderName. itemDataLoadDicSingle
			// must compute the same value from the live object's GUID and folder for the entry to
			// be found again.
			ulong dictionaryHashKey = this.getDictionaryHashKey(itemSaveData.SaveGUID, itemSaveData.FolderName);
			// Monitor.Enter with a ref flag sets lockTaken only once the lock is actually held, so
			// the finally block releases only a lock this call took.
			bool lockTaken = false;
			// The dictionary reference is copied into a local once, so Enter and Exit use the same
			// object even if list2Dic or dataLoad assigns a new dictionary to the field in
			// between.
			System.Collections.Generic.Dictionary<ulong, Item.ItemSaveData> itemSaveDic = this.ItemSaveDic;
			try
			{
				// Each dictionary is locked on its own instance; code elsewhere that touches these
				// dictionaries must lock the same object to be covered.
				Monitor.Enter(itemSaveDic, ref lockTaken);
				// Insert or overwrite: a later save for the same key replaces the earlier one.
				if (this.ItemSaveDic.ContainsKey(dictionaryHashKey))
				{
					this.ItemSaveDic[dictionaryHashKey] = itemSaveData;
				}
				else
				{
					this.ItemSaveDic.Add(dictionaryHashKey, itemSaveData);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(itemSaveDic);
				}
			}
		}

		/// <summary>
		/// Bulk form of itemDataSaveDicSingle over every registered item, with the same state
		/// filter and null checks.
		/// </summary>
		public void itemDataSaveDic()
		{
			// Walks the item list that SaveDataManager keeps in SaveDataParams; an item that is
			// not in that list is never saved by this pass.
			foreach (Item item in SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.ItemSaveAllList)
			{
				// Null entries and items in a folder that is still loading are skipped
				// individually, so the rest of the list is still saved.
				if (!(item == null) && !SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(item.GameObject))
				{
					// Each item is cloned, so the stored entry does not change when the live item
					// changes after the save.
					Item.ItemSaveData itemSaveData = item.getItemSaveData().Clone();
					if (itemSaveData.State != Item.ITEMSTATE.INVENTRY_IN && itemSaveData.State != Item.ITEMSTATE.DROP_SET && itemSaveData.State != Item.ITEMSTATE.LOST_NOSAVE)
					{
						ulong dictionaryHashKey = this.getDictionaryHashKey(itemSaveData.SaveGUID, itemSaveData.FolderName);
						bool lockTaken = false;
						System.Collections.Generic.Dictionary<ulong, Item.ItemSaveData> itemSaveDic = this.ItemSaveDic;
						try
						{
							// The lock is taken and released once per item, not once for the whole
							// loop.
							Monitor.Enter(itemSaveDic, ref lockTaken);
							if (this.ItemSaveDic.ContainsKey(dictionaryHashKey))
							{
								this.ItemSaveDic[dictionaryHashKey] = itemSaveData;
							}
							else
							{
								this.ItemSaveDic.Add(dictionaryHashKey, itemSaveData);
							}
						}
						finally
						{
							if (lockTaken)
							{
								Monitor.Exit(itemSaveDic);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Unlike the other bulk savers, this loop has no null check and stores getSaveData()
		/// without cloning.
		/// </summary>
		public void enemyDataSaveDic()
		{
			// Walks SaveDataParams.EnemySaveAllList. Each enemy's entry is replaced whole, keyed
			// by the SaveGUID and FolderName in its save data.
			foreach (EnemySave enemySave in SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.EnemySaveAllList)
			{
				if (!SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(enemySave.GameObject))
				{
					EnemyStatus.EnemySaveDataClass saveData = enemySave.getSaveData();
					// The key comes from the save data's SaveGUID and FolderName;
					// enemyDataLoadDicSingle builds the matching key from the live object.
					ulong dictionaryHashKey = this.getDictionaryHashKey(saveData.SaveGUID, saveData.FolderName);
					bool lockTaken = false;
					System.Collections.Generic.Dictionary<ulong, EnemyStatus.EnemySaveDataClass> enemySaveDataDic = this.EnemySaveDataDic;
					try
					{
						Monitor.Enter(enemySaveDataDic, ref lockTaken);
						if (this.EnemySaveDataDic.ContainsKey(dictionaryHashKey))
						{
							this.EnemySaveDataDic[dictionaryHashKey] = saveData;
						}
						else
						{
							this.EnemySaveDataDic.Add(dictionaryHashKey, saveData);
						}
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(enemySaveDataDic);
						}
					}
				}
			}
		}

		/// <summary>
		/// Saves enemy stamp data. All Em3000 enemies share one slot: the first stored entry whose
		/// SaveEnemyID is Em3000 is reused as the key, so several Em3000 instances collapse into
		/// one record.
		/// </summary>
		public void enemyStampDataSaveDic()
		{
			foreach (EnemySave enemySave in SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.EnemySaveAllList)
			{
				if (!SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(enemySave.GameObject))
				{
					// The stamp data is cloned, so the stored entry is independent of the live
					// enemy.
					EnemyStatus.EnemyStampSaveDataClass enemyStampSaveDataClass = enemySave.getStampSaveData().Clone();
					ulong dictionaryHashKey = this.getDictionaryHashKey(enemyStampSaveDataClass.SaveGUID, enemyStampSaveDataClass.FolderName);
					bool lockTaken = false;
					System.Collections.Generic.Dictionary<ulong, EnemyStatus.EnemyStampSaveDataClass> enemyStampSaveDataDic = this.EnemyStampSaveDataDic;
					try
					{
						Monitor.Enter(enemyStampSaveDataDic, ref lockTaken);
						// getEnemyIDForStamp may return null. A null or non-Em3000 ID keeps the
						// enemy's own key.
						EnemyID? enemyIDForStamp = enemySave.getEnemyIDForStamp();
						// Example: the first Em3000 is stored under its own key K1. A second
						// Em3000 with key K2 finds the entry under K1 in the scan, takes K1 as its
						// key and overwrites that entry, so K2 never appears and the last Em3000
						// processed wins.
						if (enemyIDForStamp != null && enemyIDForStamp.Value == EnemyID.Em3000)
						{
							// The scan runs inside the lock because it reads the dictionary that
							// is then written.
							foreach (System.Collections.Generic.KeyValuePair<ulong, EnemyStatus.EnemyStampSaveDataClass> keyValuePair in this.EnemyStampSaveDataDic)
							{
								if (keyValuePair.Value.SaveEnemyID == EnemyID.Em3000)
								{
									dictionaryHashKey = keyValuePair.Key;
									break;
								}
							}
						}
						// The same insert-or-overwrite step serves both the enemy's own key and
						// the shared Em3000 key picked above.
						if (this.EnemyStampSaveDataDic.ContainsKey(dictionaryHashKey))
						{
							this.EnemyStampSaveDataDic[dictionaryHashKey] = enemyStampSaveDataClass;
						}
						else
						{
							this.EnemyStampSaveDataDic.Add(dictionaryHashKey, enemyStampSaveDataClass);
						}
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(enemyStampSaveDataDic);
						}
					}
				}
			}
		}

		/// <summary>
		/// Calls clearTempData on every stored player and enemy stamp record without removing any
		/// entry.
		/// </summary>
		public void clearTempCharacterData()
		{
			// The loops enumerate Values directly, so clearTempData may change an entry's contents
			// but must not add or remove dictionary entries, because a Dictionary throws when it
			// is changed during enumeration.
			foreach (PlayerStatus.PlayerStampSaveDataClass playerStampSaveDataClass in this.PlayerStampSaveDataDic.Values)
			{
				playerStampSaveDataClass.clearTempData();
			}
			foreach (EnemyStatus.EnemyStampSaveDataClass enemyStampSaveDataClass in this.EnemyStampSaveDataDic.Values)
			{
				enemyStampSaveDataClass.clearTempData();
			}
		}

		/// <summary>
		/// Builds an FSM snapshot for layer 0 only; FolderName keeps its "" default when the object
		/// has no folder.
		/// </summary>
		public SaveData.FsmStateSaveDataClass getFsmSavedata(via.fsm.Fsm compo)
		{
			// A new object is built on every call, so the dictionary never shares an instance with
			// the live FSM.
			SaveData.FsmStateSaveDataClass fsmStateSaveDataClass = new SaveData.FsmStateSaveDataClass();
			fsmStateSaveDataClass.SaveGUID = compo.InstanceGuid;
			if (compo.GameObject.Folder != null)
			{
				fsmStateSaveDataClass.FolderName = compo.GameObject.Folder.Path;
			}
			// Layer 0 is the only layer read; the execute flag and the state ID are both queried
			// on that layer.
			fsmStateSaveDataClass.IsExecute = compo.queryExecute(0U);
			fsmStateSaveDataClass.StateID = compo.getCurrentStateID(0U);
			return fsmStateSaveDataClass;
		}

		/// <summary>
		/// Saves every registered FSM. StateID 0 is skipped, and so is an FSM that is not Valid;
		/// one lock is held for the whole loop instead of one per entry.
		/// </summary>
		public void fsmListDataSaveDic()
		{
			// Unlike the other bulk savers, this method takes the lock once outside the loop, so
			// the whole pass is a single locked section.
			bool lockTaken = false;
			System.Collections.Generic.Dictionary<ulong, SaveData.FsmStateSaveDataClass> fsmStateSaveDataDic = this.FsmStateSaveDataDic;
			try
			{
				Monitor.Enter(fsmStateSaveDataDic, ref lockTaken);
				foreach (via.fsm.Fsm fsm in SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.FsmSaveAllList)
				{
					if (!(fsm == null))
					{
						// The snapshot is built before the StateID and Valid checks, so a skipped
						// FSM still costs one allocation.
						SaveData.FsmStateSaveDataClass fsmSavedata = this.getFsmSavedata(fsm);
						// A skipped FSM does not remove its old entry. Example: an FSM saved
						// earlier in state 5 that is now in state 0 keeps its stored state 5.
						if (fsmSavedata.StateID != 0U)
						{
							ulong dictionaryHashKey = this.getDictionaryHashKey(fsmSavedata.SaveGUID, fsmSavedata.FolderName);
							if (fsm.Valid)
							{
								if (this.FsmStateSaveDataDic.ContainsKey(dictionaryHashKey))
								{
									this.FsmStateSaveDataDic[dictionaryHashKey] = fsmSavedata;
								}
								else
								{
									this.FsmStateSaveDataDic.Add(dictionaryHashKey, fsmSavedata);
								}
							}
						}
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(fsmStateSaveDataDic);
				}
			}
		}

		/// <summary>
		/// Replaces the saved state of an FSM that already has an entry; when there is none,
		/// nothing is added.
		/// </summary>
		public void overwriteFsmSaveDataState(via.fsm.Fsm overwriteFsm, string overwriteState)
		{
			// The GUID and folder are read from the live FSM, the same way the GameObject overload
			// of getDictionaryHashKey does, so the key matches the one fsmListDataSaveDic stored.
			System.Guid instanceGuid = overwriteFsm.InstanceGuid;
			string folderName = "";
			if (overwriteFsm.GameObject.Folder != null)
			{
				folderName = overwriteFsm.GameObject.Folder.Path;
			}
			// The state is looked up by name on the FSM itself, so the stored ID matches that
			// FSM's own numbering.
			uint stateID = overwriteFsm.queryStateID(overwriteState);
			ulong dictionaryHashKey = this.getDictionaryHashKey(instanceGuid, folderName);
			bool lockTaken = false;
			System.Collections.Generic.Dictionary<ulong, SaveData.FsmStateSaveDataClass> fsmStateSaveDataDic = this.FsmStateSaveDataDic;
			try
			{
				Monitor.Enter(fsmStateSaveDataDic, ref lockTaken);
				if (this.FsmStateSaveDataDic.ContainsKey(dictionaryHashKey))
				{
					// The stored object is changed in place. DicList tables hold the same
					// FsmStateSaveDataClass instances as the dictionary, so the new StateID also
					// shows in the table built by the last save or the one read by the last load.
					this.FsmStateSaveDataDic[dictionaryHashKey].StateID = stateID;
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(fsmStateSaveDataDic);
				}
			}
		}

		/// <summary>
		/// Removes the saved state of one FSM so it is not restored on the next load.
		/// </summary>
		public void deleteFsmSaveDataState(via.fsm.Fsm overwriteFsm)
		{
			// Key computed exactly as in overwriteFsmSaveDataState, so both methods address the
			// same entry.
			System.Guid instanceGuid = overwriteFsm.InstanceGuid;
			string folderName = "";
			if (overwriteFsm.GameObject.Folder != null)
			{
				folderName = overwriteFsm.GameObject.Folder.Path;
			}
			ulong dictionaryHashKey = this.getDictionaryHashKey(instanceGuid, folderName);
			bool lockTaken = false;
			System.Collections.Generic.Dictionary<ulong, SaveData.FsmStateSaveDataClass> fsmStateSaveDataDic = this.FsmStateSaveDataDic;
			try
			{
				Monitor.Enter(fsmStateSaveDataDic, ref lockTaken);
				if (this.FsmStateSaveDataDic.ContainsKey(dictionaryHashKey))
				{
					// Only the dictionary loses the entry; the FsmStateSaveDataDicList table keeps
					// it until the next dataSave rebuilds the table.
					this.FsmStateSaveDataDic.Remove(dictionaryHashKey);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(fsmStateSaveDataDic);
				}
			}
		}

		/// <summary>
		/// Single saves clone the data, while the bulk otherObjectDataSaveDic below stores the
		/// object as returned.
		/// </summary>
		public void otherObjectDataSaveDicSingle(OtherObjectSave compo)
		{
			// Returns before any data is read if the object's folder is still loading, the same
			// guard the other Single savers use.
			if (SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(compo.GameObject))
			{
				return;
			}
			// Cloned, so later changes on the live object do not reach the stored entry until this
			// method or a bulk save runs again.
			OtherObjectSave.OtherObjectSaveDataClass otherObjectSaveData = compo.getOtherObjectSaveData().Clone();
			ulong dictionaryHashKey = this.getDictionaryHashKey(otherObjectSaveData.SaveGUID, otherObjectSaveData.FolderName);
			bool lockTaken = false;
			System.Collections.Generic.Dictionary<ulong, OtherObjectSave.OtherObjectSaveDataClass> otherObjectSaveDataDic = this.OtherObjectSaveDataDic;
			try
			{
				Monitor.Enter(otherObjectSaveDataDic, ref lockTaken);
				if (this.OtherObjectSaveDataDic.ContainsKey(dictionaryHashKey))
				{
					this.OtherObjectSaveDataDic[dictionaryHashKey] = otherObjectSaveData;
				}
				else
				{
					this.OtherObjectSaveDataDic.Add(dictionaryHashKey, otherObjectSaveData);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(otherObjectSaveDataDic);
				}
			}
		}

		/// <summary>
		/// Bulk pass over SaveDataParams.OtherObjectSaveAllList, skipping null entries and objects
		/// in a loading folder, with one lock per object.
		/// </summary>
		public void otherObjectDataSaveDic()
		{
			foreach (OtherObjectSave otherObjectSave in SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.OtherObjectSaveAllList)
			{
				if (!(otherObjectSave == null) && !SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(otherObjectSave.GameObject))
				{
					// Not cloned, unlike the Single form above.
					OtherObjectSave.OtherObjectSaveDataClass otherObjectSaveData = otherObjectSave.getOtherObjectSaveData();
					ulong dictionaryHashKey = this.getDictionaryHashKey(otherObjectSaveData.SaveGUID, otherObjectSaveData.FolderName);
					bool lockTaken = false;
					System.Collections.Generic.Dictionary<ulong, OtherObjectSave.OtherObjectSaveDataClass> otherObjectSaveDataDic = this.OtherObjectSaveDataDic;
					try
					{
						Monitor.Enter(otherObjectSaveDataDic, ref lockTaken);
						if (this.OtherObjectSaveDataDic.ContainsKey(dictionaryHashKey))
						{
							this.OtherObjectSaveDataDic[dictionaryHashKey] = otherObjectSaveData;
						}
						else
						{
							this.OtherObjectSaveDataDic.Add(dictionaryHashKey, otherObjectSaveData);
						}
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(otherObjectSaveDataDic);
						}
					}
				}
			}
		}

		/// <summary>
		/// Updates the entry for one DoorPush. It clones the data, keys it by SaveGUID and
		/// FolderName, and overwrites any earlier entry under that key.
		/// </summary>
		public void doorPushDataSaveDicSingle(DoorPush compo)
		{
			if (SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(compo.GameObject))
			{
				return;
			}
			DoorPush.DoorPushSaveDataClass doorPushSaveData = compo.getDoorPushSaveData().Clone();
			ulong dictionaryHashKey = this.getDictionaryHashKey(doorPushSaveData.SaveGUID, doorPushSaveData.FolderName);
			bool lockTaken = false;
			System.Collections.Generic.Dictionary<ulong, DoorPush.DoorPushSaveDataClass> doorPushSaveDataDic = this.DoorPushSaveDataDic;
			try
			{
				Monitor.Enter(doorPushSaveDataDic, ref lockTaken);
				if (this.DoorPushSaveDataDic.ContainsKey(dictionaryHashKey))
				{
					this.DoorPushSaveDataDic[dictionaryHashKey] = doorPushSaveData;
				}
				else
				{
					this.DoorPushSaveDataDic.Add(dictionaryHashKey, doorPushSaveData);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(doorPushSaveDataDic);
				}
			}
		}

		/// <summary>
		/// Bulk form over SaveDataParams.DoorPushSaveAllList. It stores each object as
		/// getDoorPushSaveData returns it, without cloning.
		/// </summary>
		public void doorPushDataSaveDic()
		{
			foreach (DoorPush doorPush in SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.DoorPushSaveAllList)
			{
				if (!(doorPush == null) && !SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(doorPush.GameObject))
				{
					DoorPush.DoorPushSaveDataClass doorPushSaveData = doorPush.getDoorPushSaveData();
					ulong dictionaryHashKey = this.getDictionaryHashKey(doorPushSaveData.SaveGUID, doorPushSaveData.FolderName);
					bool lockTaken = false;
					System.Collections.Generic.Dictionary<ulong, DoorPush.DoorPushSaveDataClass> doorPushSaveDataDic = this.DoorPushSaveDataDic;
					try
					{
						Monitor.Enter(doorPushSaveDataDic, ref lockTaken);
						if (this.DoorPushSaveDataDic.ContainsKey(dictionaryHashKey))
						{
							this.DoorPushSaveDataDic[dictionaryHashKey] = doorPushSaveData;
						}
						else
						{
							this.DoorPushSaveDataDic.Add(dictionaryHashKey, doorPushSaveData);
						}
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(doorPushSaveDataDic);
						}
					}
				}
			}
		}

		/// <summary>
		/// Single save for one interactable object. Like the other Single savers, it clones the
		/// data and skips objects in a folder that is still loading.
		/// </summary>
		public void interactDataSaveDicSingle(InteractObjectBase compo)
		{
			if (SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(compo.GameObject))
			{
				return;
			}
			InteractObjectBase.InteractSaveDataClass interactSaveData = compo.getInteractSaveData().Clone();
			ulong dictionaryHashKey = this.getDictionaryHashKey(interactSaveData.SaveGUID, interactSaveData.FolderName);
			bool lockTaken = false;
			System.Collections.Generic.Dictionary<ulong, InteractObjectBase.InteractSaveDataClass> interactSaveDataDic = this.InteractSaveDataDic;
			try
			{
				Monitor.Enter(interactSaveDataDic, ref lockTaken);
				if (this.InteractSaveDataDic.ContainsKey(dictionaryHashKey))
				{
					this.InteractSaveDataDic[dictionaryHashKey] = interactSaveData;
				}
				else
				{
					this.InteractSaveDataDic.Add(dictionaryHashKey, interactSaveData);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(interactSaveDataDic);
				}
			}
		}

		/// <summary>
		/// Bulk pass over SaveDataParams.InteractSaveAllList. Null entries and loading folders are
		/// skipped, and each entry is stored uncloned.
		/// </summary>
		public void interactDataSaveDic()
		{
			foreach (InteractObjectBase interactObjectBase in SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.InteractSaveAllList)
			{
				if (!(interactObjectBase == null) && !SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(interactObjectBase.GameObject))
				{
					InteractObjectBase.InteractSaveDataClass interactSaveData = interactObjectBase.getInteractSaveData();
					ulong dictionaryHashKey = this.getDictionaryHashKey(interactSaveData.SaveGUID, interactSaveData.FolderName);
					bool lockTaken = false;
					System.Collections.Generic.Dictionary<ulong, InteractObjectBase.InteractSaveDataClass> interactSaveDataDic = this.InteractSaveDataDic;
					try
					{
						Monitor.Enter(interactSaveDataDic, ref lockTaken);
						if (this.InteractSaveDataDic.ContainsKey(dictionaryHashKey))
						{
							this.InteractSaveDataDic[dictionaryHashKey] = interactSaveData;
						}
						else
						{
							this.InteractSaveDataDic.Add(dictionaryHashKey, interactSaveData);
						}
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(interactSaveDataDic);
						}
					}
				}
			}
		}

		/// <summary>
		/// Single save for one TriggerInAction, following the same clone, key, lock and upsert
		/// steps as the other Single savers.
		/// </summary>
		public void triggerInActionDataSaveDicSingle(TriggerInAction compo)
		{
			if (SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(compo.GameObject))
			{
				return;
			}
			TriggerInAction.TriggerInActionSaveDataClass triggerInActionSaveData = compo.getTriggerInActionSaveData().Clone();
			ulong dictionaryHashKey = this.getDictionaryHashKey(triggerInActionSaveData.SaveGUID, triggerInActionSaveData.FolderName);
			bool lockTaken = false;
			System.Collections.Generic.Dictionary<ulong, TriggerInAction.TriggerInActionSaveDataClass> triggerInActionSaveDataDic = this.TriggerInActionSaveDataDic;
			try
			{
				Monitor.Enter(triggerInActionSaveDataDic, ref lockTaken);
				if (this.TriggerInActionSaveDataDic.ContainsKey(dictionaryHashKey))
				{
					this.TriggerInActionSaveDataDic[dictionaryHashKey] = triggerInActionSaveData;
				}
				else
				{
					this.TriggerInActionSaveDataDic.Add(dictionaryHashKey, triggerInActionSaveData);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(triggerInActionSaveDataDic);
				}
			}
		}

		/// <summary>
		/// Bulk form over SaveDataParams.TriggerInActionSaveAllList. The data is stored without
		/// cloning, under one lock per object.
		/// </summary>
		public void triggerInActionDataSaveDic()
		{
			foreach (TriggerInAction triggerInAction in SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.TriggerInActionSaveAllList)
			{
				if (!(triggerInAction == null) && !SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(triggerInAction.GameObject))
				{
					TriggerInAction.TriggerInActionSaveDataClass triggerInActionSaveData = triggerInAction.getTriggerInActionSaveData();
					ulong dictionaryHashKey = this.getDictionaryHashKey(triggerInActionSaveData.SaveGUID, triggerInActionSaveData.FolderName);
					bool lockTaken = false;
					System.Collections.Generic.Dictionary<ulong, TriggerInAction.TriggerInActionSaveDataClass> triggerInActionSaveDataDic = this.TriggerInActionSaveDataDic;
					try
					{
						Monitor.Enter(triggerInActionSaveDataDic, ref lockTaken);
						if (this.TriggerInActionSaveDataDic.ContainsKey(dictionaryHashKey))
						{
							this.TriggerInActionSaveDataDic[dictionaryHashKey] = triggerInActionSaveData;
						}
						else
						{
							this.TriggerInActionSaveDataDic.Add(dictionaryHashKey, triggerInActionSaveData);
						}
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(triggerInActionSaveDataDic);
						}
					}
				}
			}
		}

		/// <summary>
		/// Single save for one TriggerActionAreaHit, with the same loading-folder guard and clone
		/// as the other Single savers.
		/// </summary>
		public void triggerActionAreaHitDataSaveDicSingle(TriggerActionAreaHit compo)
		{
			if (SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(compo.GameObject))
			{
				return;
			}
			TriggerActionAreaHit.TriggerActionAreaHitSaveDataClass triggerActionAreaHitSaveData = compo.getTriggerActionAreaHitSaveData().Clone();
			ulong dictionaryHashKey = this.getDictionaryHashKey(triggerActionAreaHitSaveData.SaveGUID, triggerActionAreaHitSaveData.FolderName);
			bool lockTaken = false;
			System.Collections.Generic.Dictionary<ulong, TriggerActionAreaHit.TriggerActionAreaHitSaveDataClass> triggerActionAreaHitSaveDataDic = this.TriggerActionAreaHitSaveDataDic;
			try
			{
				Monitor.Enter(triggerActionAreaHitSaveDataDic, ref lockTaken);
				if (this.TriggerActionAreaHitSaveDataDic.ContainsKey(dictionaryHashKey))
				{
					this.TriggerActionAreaHitSaveDataDic[dictionaryHashKey] = triggerActionAreaHitSaveData;
				}
				else
				{
					this.TriggerActionAreaHitSaveDataDic.Add(dictionaryHashKey, triggerActionAreaHitSaveData);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(triggerActionAreaHitSaveDataDic);
				}
			}
		}

		/// <summary>
		/// Bulk pass over SaveDataParams.TriggerActionAreaHitSaveAllList, storing each object's
		/// data uncloned.
		/// </summary>
		public void triggerActionAreaHitDataSaveDic()
		{
			foreach (TriggerActionAreaHit triggerActionAreaHit in SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.TriggerActionAreaHitSaveAllList)
			{
				if (!(triggerActionAreaHit == null) && !SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(triggerActionAreaHit.GameObject))
				{
					TriggerActionAreaHit.TriggerActionAreaHitSaveDataClass triggerActionAreaHitSaveData = triggerActionAreaHit.getTriggerActionAreaHitSaveData();
					ulong dictionaryHashKey = this.getDictionaryHashKey(triggerActionAreaHitSaveData.SaveGUID, triggerActionAreaHitSaveData.FolderName);
					bool lockTaken = false;
					System.Collections.Generic.Dictionary<ulong, TriggerActionAreaHit.TriggerActionAreaHitSaveDataClass> triggerActionAreaHitSaveDataDic = this.TriggerActionAreaHitSaveDataDic;
					try
					{
						Monitor.Enter(triggerActionAreaHitSaveDataDic, ref lockTaken);
						if (this.TriggerActionAreaHitSaveDataDic.ContainsKey(dictionaryHashKey))
						{
							this.TriggerActionAreaHitSaveDataDic[dictionaryHashKey] = triggerActionAreaHitSaveData;
						}
						else
						{
							this.TriggerActionAreaHitSaveDataDic.Add(dictionaryHashKey, triggerActionAreaHitSaveData);
						}
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(triggerActionAreaHitSaveDataDic);
						}
					}
				}
			}
		}

		/// <summary>
		/// Single save for one MotionDestruct. getSaveData is cloned before it is stored.
		/// </summary>
		public void motionDestructDataSaveDicSingle(MotionDestruct compo)
		{
			if (SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(compo.GameObject))
			{
				return;
			}
			MotionDestruct.MotionDestructSaveDataClass saveData = compo.getSaveData().Clone();
			ulong dictionaryHashKey = this.getDictionaryHashKey(saveData.SaveGUID, saveData.FolderName);
			bool lockTaken = false;
			System.Collections.Generic.Dictionary<ulong, MotionDestruct.MotionDestructSaveDataClass> motionDestructSaveDataDic = this.MotionDestructSaveDataDic;
			try
			{
				Monitor.Enter(motionDestructSaveDataDic, ref lockTaken);
				if (this.MotionDestructSaveDataDic.ContainsKey(dictionaryHashKey))
				{
					this.MotionDestructSaveDataDic[dictionaryHashKey] = saveData;
				}
				else
				{
					this.MotionDestructSaveDataDic.Add(dictionaryHashKey, saveData);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(motionDestructSaveDataDic);
				}
			}
		}

		/// <summary>
		/// Bulk form over SaveDataParams.MotionDestructSaveAllList. Like the other bulk savers
		/// here, it stores getSaveData's result without cloning.
		/// </summary>
		public void MotionDestructDataSaveDic()
		{
			foreach (MotionDestruct motionDestruct in SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.MotionDestructSaveAllList)
			{
				if (!(motionDestruct == null) && !SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(motionDestruct.GameObject))
				{
					MotionDestruct.MotionDestructSaveDataClass saveData = motionDestruct.getSaveData();
					ulong dictionaryHashKey = this.getDictionaryHashKey(saveData.SaveGUID, saveData.FolderName);
					bool lockTaken = false;
					System.Collections.Generic.Dictionary<ulong, MotionDestruct.MotionDestructSaveDataClass> motionDestructSaveDataDic = this.MotionDestructSaveDataDic;
					try
					{
						Monitor.Enter(motionDestructSaveDataDic, ref lockTaken);
						if (this.MotionDestructSaveDataDic.ContainsKey(dictionaryHashKey))
						{
							this.MotionDestructSaveDataDic[dictionaryHashKey] = saveData;
						}
						else
						{
							this.MotionDestructSaveDataDic.Add(dictionaryHashKey, saveData);
						}
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(motionDestructSaveDataDic);
						}
					}
				}
			}
		}

		/// <summary>
		/// The RigidBodyDestruct, TimeLineKicker and GimmickActiveControl paths store the data
		/// without Clone.
		/// </summary>
		public void rigidBodyDestructDataSaveDicSingle(Havok.RigidBodyDestruct compo)
		{
			if (SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(compo.GameObject))
			{
				return;
			}
			Havok.RigidBodyDestruct.SaveData saveData = compo.getSaveData();
			ulong dictionaryHashKey = this.getDictionaryHashKey(saveData.SaveGUID, saveData.FolderName);
			bool lockTaken = false;
			System.Collections.Generic.Dictionary<ulong, Havok.RigidBodyDestruct.SaveData> rigidBodyDestructSaveDataDic = this.RigidBodyDestructSaveDataDic;
			try
			{
				Monitor.Enter(rigidBodyDestructSaveDataDic, ref lockTaken);
				if (this.RigidBodyDestructSaveDataDic.ContainsKey(dictionaryHashKey))
				{
					this.RigidBodyDestructSaveDataDic[dictionaryHashKey] = saveData;
				}
				else
				{
					this.RigidBodyDestructSaveDataDic.Add(dictionaryHashKey, saveData);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(rigidBodyDestructSaveDataDic);
				}
			}
		}

		/// <summary>
		/// Bulk pass over SaveDataParams.RigidBodyDestructSaveAllList. Null entries and loading
		/// folders are skipped.
		/// </summary>
		public void RigidBodyDestructDataSaveDic()
		{
			foreach (Havok.RigidBodyDestruct rigidBodyDestruct in SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.RigidBodyDestructSaveAllList)
			{
				if (!(rigidBodyDestruct == null) && !SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(rigidBodyDestruct.GameObject))
				{
					Havok.RigidBodyDestruct.SaveData saveData = rigidBodyDestruct.getSaveData();
					ulong dictionaryHashKey = this.getDictionaryHashKey(saveData.SaveGUID, saveData.FolderName);
					bool lockTaken = false;
					System.Collections.Generic.Dictionary<ulong, Havok.RigidBodyDestruct.SaveData> rigidBodyDestructSaveDataDic = this.RigidBodyDestructSaveDataDic;
					try
					{
						Monitor.Enter(rigidBodyDestructSaveDataDic, ref lockTaken);
						if (this.RigidBodyDestructSaveDataDic.ContainsKey(dictionaryHashKey))
						{
							this.RigidBodyDestructSaveDataDic[dictionaryHashKey] = saveData;
						}
						else
						{
							this.RigidBodyDestructSaveDataDic.Add(dictionaryHashKey, saveData);
						}
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(rigidBodyDestructSaveDataDic);
						}
					}
				}
			}
		}

		/// <summary>
		/// Single save for one TimeLineKicker; the loading-folder guard comes first, as in the
		/// other Single savers.
		/// </summary>
		public void TimeLineKickerDataSaveDicSingle(TimeLineKicker compo)
		{
			if (SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(compo.GameObject))
			{
				return;
			}
			TimeLineKicker.SaveData saveData = compo.getSaveData();
			ulong dictionaryHashKey = this.getDictionaryHashKey(saveData.SaveGUID, saveData.FolderName);
			bool lockTaken = false;
			System.Collections.Generic.Dictionary<ulong, TimeLineKicker.SaveData> timeLineKickerSaveDataDic = this.TimeLineKickerSaveDataDic;
			try
			{
				Monitor.Enter(timeLineKickerSaveDataDic, ref lockTaken);
				if (this.TimeLineKickerSaveDataDic.ContainsKey(dictionaryHashKey))
				{
					this.TimeLineKickerSaveDataDic[dictionaryHashKey] = saveData;
				}
				else
				{
					this.TimeLineKickerSaveDataDic.Add(dictionaryHashKey, saveData);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(timeLineKickerSaveDataDic);
				}
			}
		}

		/// <summary>
		/// Bulk form over SaveDataParams.TimeLineKickerSaveAllList, with one lock per object.
		/// </summary>
		public void TimeLineKickerDataSaveDic()
		{
			foreach (TimeLineKicker timeLineKicker in SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.TimeLineKickerSaveAllList)
			{
				if (!(timeLineKicker == null) && !SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(timeLineKicker.GameObject))
				{
					TimeLineKicker.SaveData saveData = timeLineKicker.getSaveData();
					ulong dictionaryHashKey = this.getDictionaryHashKey(saveData.SaveGUID, saveData.FolderName);
					bool lockTaken = false;
					System.Collections.Generic.Dictionary<ulong, TimeLineKicker.SaveData> timeLineKickerSaveDataDic = this.TimeLineKickerSaveDataDic;
					try
					{
						Monitor.Enter(timeLineKickerSaveDataDic, ref lockTaken);
						if (this.TimeLineKickerSaveDataDic.ContainsKey(dictionaryHashKey))
						{
							this.TimeLineKickerSaveDataDic[dictionaryHashKey] = saveData;
						}
						else
						{
							this.TimeLineKickerSaveDataDic.Add(dictionaryHashKey, saveData);
						}
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(timeLineKickerSaveDataDic);
						}
					}
				}
			}
		}

		/// <summary>
		/// Bulk pass over SaveDataParams.GimmickActiveControlSaveAllList. Each entry is keyed by
		/// SaveGUID and FolderName and overwritten on repeat saves.
		/// </summary>
		public void GimmickActiveControlDataSaveDic()
		{
			foreach (GimmickActiveControl gimmickActiveControl in SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.GimmickActiveControlSaveAllList)
			{
				if (!(gimmickActiveControl == null) && !SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(gimmickActiveControl.GameObject))
				{
					GimmickActiveControl.SaveData saveData = gimmickActiveControl.getSaveData();
					ulong dictionaryHashKey = this.getDictionaryHashKey(saveData.SaveGUID, saveData.FolderName);
					bool lockTaken = false;
					System.Collections.Generic.Dictionary<ulong, GimmickActiveControl.SaveData> gimmickActiveControlSaveDataDic = this.GimmickActiveControlSaveDataDic;
					try
					{
						Monitor.Enter(gimmickActiveControlSaveDataDic, ref lockTaken);
						if (this.GimmickActiveControlSaveDataDic.ContainsKey(dictionaryHashKey))
						{
							this.GimmickActiveControlSaveDataDic[dictionaryHashKey] = saveData;
						}
						else
						{
							this.GimmickActiveControlSaveDataDic.Add(dictionaryHashKey, saveData);
						}
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(gimmickActiveControlSaveDataDic);
						}
					}
				}
			}
		}

		/// <summary>
		/// Single save for one ItemDropDestruct. Unlike the other engine-side types above, its data
		/// is cloned.
		/// </summary>
		public void itemDropDestructDataSaveDicSingle(ItemDropDestruct compo)
		{
			if (SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(compo.GameObject))
			{
				return;
			}
			ItemDropDestruct.SaveData saveData = compo.getSaveData().Clone();
			ulong dictionaryHashKey = this.getDictionaryHashKey(saveData.SaveGUID, saveData.FolderName);
			bool lockTaken = false;
			System.Collections.Generic.Dictionary<ulong, ItemDropDestruct.SaveData> itemDropDestructSaveDataDic = this.ItemDropDestructSaveDataDic;
			try
			{
				Monitor.Enter(itemDropDestructSaveDataDic, ref lockTaken);
				if (this.ItemDropDestructSaveDataDic.ContainsKey(dictionaryHashKey))
				{
					this.ItemDropDestructSaveDataDic[dictionaryHashKey] = saveData;
				}
				else
				{
					this.ItemDropDestructSaveDataDic.Add(dictionaryHashKey, saveData);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(itemDropDestructSaveDataDic);
				}
			}
		}

		/// <summary>
		/// Bulk form over SaveDataParams.ItemDropDestructSaveAllList. Here the data is stored
		/// without cloning, while the Single form clones it.
		/// </summary>
		public void ItemDropDestructDataSaveDic()
		{
			foreach (ItemDropDestruct itemDropDestruct in SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.ItemDropDestructSaveAllList)
			{
				if (!(itemDropDestruct == null) && !SingletonBehavior<SaveDataManager>.Instance.isNowLoadingFolder(itemDropDestruct.GameObject))
				{
					ItemDropDestruct.SaveData saveData = itemDropDestruct.getSaveData();
					ulong dictionaryHashKey = this.getDictionaryHashKey(saveData.SaveGUID, saveData.FolderName);
					bool lockTaken = false;
					System.Collections.Generic.Dictionary<ulong, ItemDropDestruct.SaveData> itemDropDestructSaveDataDic = this.ItemDropDestructSaveDataDic;
					try
					{
						Monitor.Enter(itemDropDestructSaveDataDic, ref lockTaken);
						if (this.ItemDropDestructSaveDataDic.ContainsKey(dictionaryHashKey))
						{
							this.ItemDropDestructSaveDataDic[dictionaryHashKey] = saveData;
						}
						else
						{
							this.ItemDropDestructSaveDataDic.Add(dictionaryHashKey, saveData);
						}
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(itemDropDestructSaveDataDic);
						}
					}
				}
			}
		}

		/// <summary>
		/// Records the Active flag of every scene folder in the main scene, except folders tagged
		/// "NoSave_FolderActive"; the list is rebuilt from scratch each time.
		/// </summary>
		public void folderListDataSave()
		{
			// Cleared first, so folders that no longer exist or are now tagged to skip do not keep
			// stale entries.
			this.FolderSaveDataList.Clear();
			foreach (via.Folder folder in via.SceneManager.MainScene.Folders)
			{
				// Only non-null scene folders are recorded; other folders are left out, as are
				// folders whose Tag equals "NoSave_FolderActive".
				if (!(folder == null) && folder.SceneFolder && !(folder.Tag == "NoSave_FolderActive"))
				{
					SaveData.FolderSaveDataClass folderSaveDataClass = new SaveData.FolderSaveDataClass();
					// The full Path is stored because folderListDataLoad matches folders by exact
					// path equality.
					folderSaveDataClass.FolderName = folder.Path;
					folderSaveDataClass.IsActive = folder.Active;
					this.FolderSaveDataList.Add(folderSaveDataClass);
				}
			}
		}

		/// <summary>
		/// Rebuilds every working dictionary from its serialized list after deserialization.
		/// convertListToDictionary throws on a duplicate key, so the lists must have come from
		/// dictionaries.
		/// </summary>
		public void list2Dic()
		{
			// Each line assigns a new Dictionary instance, so a lock taken on the previous
			// instance does not cover the new one. The list fields (folders, Wwise and globals)
			// are serialized directly and need no rebuild.
			this.PlayerSaveDataDic = this.PlayerSaveDataDicList.convertListToDictionary();
			this.InventorySaveDataDic = this.InventorySaveDataDicList.convertListToDictionary();
			this.ItemSaveDic = this.ItemSaveDicList.convertListToDictionary();
			this.EnemySaveDataDic = this.EnemySaveDataDicList.convertListToDictionary();
			this.FsmStateSaveDataDic = this.FsmStateSaveDataDicList.convertListToDictionary();
			this.OtherObjectSaveDataDic = this.OtherObjectSaveDataDicList.convertListToDictionary();
			this.DoorPushSaveDataDic = this.DoorPushSaveDataDicList.convertListToDictionary();
			this.InteractSaveDataDic = this.InteractSaveDataDicList.convertListToDictionary();
			this.TriggerInActionSaveDataDic = this.TriggerInActionSaveDataDicList.convertListToDictionary();
			this.TriggerActionAreaHitSaveDataDic = this.TriggerActionAreaHitSaveDataDicList.convertListToDictionary();
			this.MotionDestructSaveDataDic = this.MotionDestructSaveDataDicList.convertListToDictionary();
			this.RigidBodyDestructSaveDataDic = this.RigidBodyDestructSaveDataDicList.convertListToDictionary();
			this.TimeLineKickerSaveDataDic = this.TimeLineKickerSaveDataDicList.convertListToDictionary();
			this.GimmickActiveControlSaveDataDic = this.GimmickActiveControlSaveDataDicList.convertListToDictionary();
			this.ItemDropDestructSaveDataDic = this.ItemDropDestructSaveDataDicList.convertListToDictionary();
			this.PlayerStampSaveDataDic = this.PlayerStampSaveDataDicList.convertListToDictionary();
			this.EnemyStampSaveDataDic = this.EnemyStampSaveDataDicList.convertListToDictionary();
		}

		/// <summary>
		/// Restores the global state and player data. Objects in the scene are restored later
		/// through the per-object LoadDicSingle methods, which need list2Dic to have run first.
		/// </summary>
		public void dataLoad()
		{
			// Load is bracketed by setSaveDataParams(true) and resetSaveDataParams, in the same
			// way as the save methods.
			SingletonBehavior<SaveDataManager>.Instance.setSaveDataParams(true);
			// loadInit runs before any saved value is written back, so the assignments below come
			// after whatever it sets.
			SingletonBehavior<GameManager>.Instance.loadInit();
			SingletonBehavior<GameManager>.Instance.gameDifficulty = this.GameDifficulty;
			// IsNotResetRankPoint keeps the current rank points and restart count for a single
			// load, and is cleared right after it is used.
			if (!SingletonBehavior<SaveDataManager>.Instance.IsNotResetRankPoint)
			{
				SingletonBehavior<GameManager>.Instance.RankPoint = this.RankPoint;
				SingletonBehavior<GameManager>.Instance.RestartCount = this.RestartCount;
			}
			else
			{
				SingletonBehavior<SaveDataManager>.Instance.IsNotResetRankPoint = false;
			}
			// When IsMegusuriOn is false, megusuriStart is not called, and the stored skill flag
			// and time are not applied.
			if (this.IsMegusuriOn)
			{
				SingletonBehavior<GameManager>.Instance.megusuriStart(this.IsMegusuriSkill, this.MegusuriTime);
			}
			// Restarting the uptime baseline here makes time spent before the load count nowhere;
			// the next save adds only time since now.
			SingletonBehavior<GameManager>.Instance.LastSaveUpTimeSecond = via.Application.UpTimeSecond;
			// OldChapter must be taken before CurrentChapter is overwritten.
			SingletonBehavior<GameManager>.Instance.OldChapter = SingletonBehavior<GameManager>.Instance.CurrentChapter;
			// CurrentChapter is set before ChapterData is indexed below, so the PlayerID goes into
			// the loaded chapter's entry rather than the previous one.
			SingletonBehavior<GameManager>.Instance.CurrentChapter = this.CurrentChapter;
			SingletonBehavior<GameManager>.Instance.ReturnChapter = this.ReturnChapter;
			// The saved PlayerID is written into the chapter data before the player loads, because
			// the player loaders read the ID from there.
			SingletonBehavior<GameManager>.Instance.ChapterData[SingletonBehavior<GameManager>.Instance.CurrentChapter].PlayerID = this.SavePlayerID;
			SingletonBehavior<GameManager>.Instance.IsSaveReturnJumpPos = this.IsSaveReturnJumpPos;
			SingletonBehavior<GameManager>.Instance.ReturnJumpPos = this.ReturnJumpPos;
			SingletonBehavior<GameManager>.Instance.ReturnJumpRot = this.ReturnJumpRot;
			SingletonBehavior<GameFlowFsmManager>.Instance.CurrentMainGameFlow = this.GameFlowKindEnum;
			SingletonBehavior<GameFlowFsmManager>.Instance.TempMainGameFlow = this.TempFlowKindEnum;
			// The player is fetched once here and used later only for the right-hand weapon check.
			via.GameObject player = GameManager.getPlayer();
			// The light condition is applied before any player data is loaded.
			this.lightKindSet();
			// dataLoad rebuilds the player, stamp and inventory dictionaries itself, so these
			// three restores work even if list2Dic has not run.
			this.PlayerSaveDataDic = this.PlayerSaveDataDicList.convertListToDictionary();
			this.playerDataLoadDic();
			this.PlayerStampSaveDataDic = this.PlayerStampSaveDataDicList.convertListToDictionary();
			this.playerStampDataLoadDic();
			if (player != null)
			{
				// The switch to the bare hand happens only when the player has an EquipManager and
				// its right-hand weapon is not already Hand.
				EquipManager component = player.getComponent<EquipManager>();
				// A player holding any weapon in the right hand is switched to the bare hand after
				// the player data is loaded.
				if (component != null && component.equipWeaponIdRight != WeaponID.Hand)
				{
					component.equipWeapon(WeaponID.Hand, CharacterDefine.Hand.Right);
					PlayerWeaponChange playerWeaponChange = player.getComponent<PlayerWeaponChange>();
				}
			}
			// Inventory is restored after the player status and stamps, using the same PlayerID
			// that was just written into ChapterData.
			this.InventorySaveDataDic = this.InventorySaveDataDicList.convertListToDictionary();
			this.inventoryDataLoadDic();
			// An empty folder name restores every saved FSM.
			this.fsmListDataLoadDic("");
			// A zero-millisecond fade-out state is set before the saved Wwise states are applied,
			// so a saved FADE state still wins.
			via.wwise.WwiseManager.setStateWithSave(via.wwise.WwiseDriver.getIdFromString("FADE"), via.wwise.WwiseDriver.getIdFromString("FADE_OUT_0msec"));
			// Saved states are applied in the order they were stored, after the FADE default
			// above.
			foreach (via.wwise.WwiseSavableSetStateParam wwiseSavableSetStateParam in this.WwiseSaveData)
			{
				via.wwise.WwiseManager.setStateWithSave(wwiseSavableSetStateParam.StateGroupId, wwiseSavableSetStateParam.StateId);
			}
			// The file and equip records go back to ItemManager as they were stored, after the
			// inventory has been restored.
			SingletonBehavior<ItemManager>.Instance.FileData.setSaveData(this.FileSaveData);
			SingletonBehavior<ItemManager>.Instance.EquipedFlag.setSaveData(this.EquipedItemSaveData);
			// Restoring walks the live variables and searches the saved lists. A saved entry whose
			// variable no longer exists is therefore ignored instead of causing an error.
			foreach (via.userdata.UserVariables userVariables in via.userdata.GlobalUserData.VariablesHub.UserVariables)
			{
				// Variables that SaveDataManager counts as system data are left unchanged here.
				if (!SingletonBehavior<SaveDataManager>.Instance.isSystemGlobalVariablesData(userVariables.Name))
				{
					foreach (via.userdata.Variable variable in userVariables.Variable)
					{
						if (variable.TypeKind == via.userdata.TypeKind.Bool)
						{
							// Each variable is matched by list hash and name hash with a linear
							// search; a variable without a saved entry keeps its present value.
							foreach (SaveValiablesBool saveValiablesBool in this.GlobalValiablesBoolSaveDataList)
							{
								if (saveValiablesBool.HashName == userVariables.HashName && saveValiablesBool.NameHash == variable.NameHash)
								{
									variable.Bool = saveValiablesBool.boolFlag;
									break;
								}
							}
						}
						else if (variable.TypeKind == via.userdata.TypeKind.S32)
						{
							foreach (SaveValiablesInt saveValiablesInt in this.GlobalValiablesIntSaveDataList)
							{
								if (saveValiablesInt.HashName == userVariables.HashName && saveValiablesInt.NameHash == variable.NameHash)
								{
									variable.S32 = saveValiablesInt.intFlag;
									break;
								}
							}
						}
						else if (variable.TypeKind == via.userdata.TypeKind.F32)
						{
							foreach (SaveValiablesFloat saveValiablesFloat in this.GlobalValiablesFloatSaveDataList)
							{
								if (saveValiablesFloat.HashName == userVariables.HashName && saveValiablesFloat.NameHash == variable.NameHash)
								{
									variable.F32 = saveValiablesFloat.floatFlag;
									break;
								}
							}
						}
					}
				}
			}
			// Decals are restored last, mirroring dataSave.
			SingletonBehavior<VolumeDecalContainer>.Instance.setSaveData(this.DecalSaveData);
			SingletonBehavior<SaveDataManager>.Instance.resetSaveDataParams();
		}

		/// <summary>
		/// Reloads only the player status and stamp data from the serialized lists.
		/// </summary>
		public void dataLoadPlayerOnly()
		{
			// Unlike dataLoad, this does not call setSaveDataParams or write SavePlayerID into
			// ChapterData, so it restores whichever PlayerID the current chapter already holds.
			this.PlayerSaveDataDic = this.PlayerSaveDataDicList.convertListToDictionary();
			this.playerDataLoadDic();
			this.PlayerStampSaveDataDic = this.PlayerStampSaveDataDicList.convertListToDictionary();
			this.playerStampDataLoadDic();
		}

		/// <summary>
		/// Applies the saved status for the current chapter's PlayerID. With no player, no
		/// PlayerStatus or no entry, the player keeps its present status.
		/// </summary>
		public void playerDataLoadDic()
		{
			via.GameObject player = GameManager.getPlayer();
			if (player != null)
			{
				PlayerID playerID = SingletonBehavior<GameManager>.Instance.ChapterData[SingletonBehavior<GameManager>.Instance.CurrentChapter].PlayerID;
				PlayerStatus component = player.getComponent<PlayerStatus>();
				if (component != null && this.PlayerSaveDataDic.ContainsKey(playerID))
				{
					// The stored object itself is passed to setPlayerSaveData, not a copy.
					component.setPlayerSaveData(this.PlayerSaveDataDic[playerID]);
				}
			}
		}

		/// <summary>
		/// Stamp counterpart of playerDataLoadDic, keyed by the same current-chapter PlayerID and
		/// skipped silently when there is no entry.
		/// </summary>
		public void playerStampDataLoadDic()
		{
			via.GameObject player = GameManager.getPlayer();
			if (player != null)
			{
				PlayerID playerID = SingletonBehavior<GameManager>.Instance.ChapterData[SingletonBehavior<GameManager>.Instance.CurrentChapter].PlayerID;
				PlayerStatus component = player.getComponent<PlayerStatus>();
				if (component != null && this.PlayerStampSaveDataDic.ContainsKey(playerID))
				{
					component.setPlayerStampSaveData(this.PlayerStampSaveDataDic[playerID]);
				}
			}
		}

		/// <summary>
		/// With no inventory saved for this PlayerID, MapManager.setNewData is called instead, and
		/// the inventory keeps its present contents.
		/// </summary>
		public void inventoryDataLoadDic()
		{
			via.GameObject player = GameManager.getPlayer();
			if (player != null)
			{
				PlayerID playerID = SingletonBehavior<GameManager>.Instance.ChapterData[SingletonBehavior<GameManager>.Instance.CurrentChapter].PlayerID;
				Inventory component = player.getComponent<Inventory>();
				if (component != null)
				{
					// The early return below keeps setNewData from running when a saved inventory
					// was applied.
					if (this.InventorySaveDataDic.ContainsKey(playerID))
					{
						component.setSaveData(this.InventorySaveDataDic[playerID]);
						return;
					}
					SingletonBehavior<MapManager>.Instance.setNewData();
				}
			}
		}

		/// <summary>
		/// Restores one item if its key is found and the saved folder fits the object's folder.
		/// Because keys can collide, the folder check stops data from another object being applied:
		/// "" only matches an object with no folder or an empty path, and otherwise the saved name
		/// must pass Util.isFolderNameIn.
		/// </summary>
		public void itemDataLoadDicSingle(Item compo)
		{
			// The key is built from the live item's SaveGUID and folder, so an item that has moved
			// to another folder since the save gets a different key and is not restored.
			ulong dictionaryHashKey = this.getDictionaryHashKey(compo.SaveGUID, compo.GameObject);
			Item.ItemSaveData itemSaveData;
			if (this.ItemSaveDic.TryGetValue(dictionaryHashKey, out itemSaveData))
			{
				// Example: an item with no folder and a saved FolderName of "" passes the first
				// clause. An item whose folder path is "" with a saved "" passes the second. An
				// item with no folder and a saved "X" passes none, and nothing is applied. A
				// foldered item relies on Util.isFolderNameIn alone.
				if ((compo.GameObject.Folder == null && itemSaveData.FolderName == "") || (compo.GameObject.Folder != null && compo.GameObject.Folder.Path == "" && itemSaveData.FolderName == "") || (compo.GameObject.Folder != null && Util.isFolderNameIn(itemSaveData.FolderName, compo.GameObject.Folder.Path)))
				{
					compo.setItemSaveData(itemSaveData, true);
				}
			}
		}

		/// <summary>
		/// Drops saved item entries whose folder passes Util.isFolderNameIn with FolderName. Keys
		/// are collected first, because removing while enumerating a Dictionary throws.
		/// </summary>
		public void itemDataDeleteDic(string FolderName)
		{
			// Keys are gathered in a first pass and removed in a second. Only the dictionary
			// shrinks; the table keeps the removed entries until the next dataSave.
			System.Collections.Generic.List<ulong> deleteKeys = new System.Collections.Generic.List<ulong>();
			foreach (System.Collections.Generic.KeyValuePair<ulong, Item.ItemSaveData> keyValuePair in this.ItemSaveDic)
			{
				// The stored FolderName is passed first and the given folder second, the same
				// argument order the loaders use.
				if (Util.isFolderNameIn(keyValuePair.Value.FolderName, FolderName))
				{
					deleteKeys.Add(keyValuePair.Key);
				}
			}
			foreach (ulong key in deleteKeys)
			{
				this.ItemSaveDic.Remove(key);
			}
		}

		/// <summary>
		/// Enemy restoring goes through a queued loader in SaveDataManager instead of being applied
		/// at once.
		/// </summary>
		public void enemyDataLoadDicSingle(EnemySave compo)
		{
			// Same key and folder check as itemDataLoadDicSingle. Here, a match is passed to
			// SaveDataManager.requestEnemySaveLoader instead of being applied at once.
			ulong dictionaryHashKey = this.getDictionaryHashKey(compo.SaveGUID, compo.GameObject);
			EnemyStatus.EnemySaveDataClass enemySaveDataClass;
			if (this.EnemySaveDataDic.TryGetValue(dictionaryHashKey, out enemySaveDataClass))
			{
				if ((compo.GameObject.Folder == null && enemySaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && compo.GameObject.Folder.Path == "" && enemySaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && Util.isFolderNameIn(enemySaveDataClass.FolderName, compo.GameObject.Folder.Path)))
				{
					SingletonBehavior<SaveDataManager>.Instance.requestEnemySaveLoader(compo, enemySaveDataClass);
				}
			}
		}

		/// <summary>
		/// Drops saved enemy states for the given folder, in two passes so the dictionary is not
		/// changed while it is being enumerated.
		/// </summary>
		public void enemyDataDeleteDic(string FolderName)
		{
			System.Collections.Generic.List<ulong> deleteKeys = new System.Collections.Generic.List<ulong>();
			foreach (System.Collections.Generic.KeyValuePair<ulong, EnemyStatus.EnemySaveDataClass> keyValuePair in this.EnemySaveDataDic)
			{
				if (Util.isFolderNameIn(keyValuePair.Value.FolderName, FolderName))
				{
					deleteKeys.Add(keyValuePair.Key);
				}
			}
			foreach (ulong key in deleteKeys)
			{
				this.EnemySaveDataDic.Remove(key);
			}
		}

		/// <summary>
		/// When no stamp entry matches, an Em3000 enemy falls back to the first stored Em3000
		/// stamp, matching how enemyStampDataSaveDic shares one Em3000 slot.
		/// </summary>
		public void enemyStampDataLoadDicSingle(EnemySave compo)
		{
			// Example: an Em3000 whose own key was replaced by the shared slot at save time is not
			// found here and goes to the fallback branch.
			ulong dictionaryHashKey = this.getDictionaryHashKey(compo.SaveGUID, compo.GameObject);
			EnemyStatus.EnemyStampSaveDataClass enemyStampSaveDataClass;
			if (this.EnemyStampSaveDataDic.TryGetValue(dictionaryHashKey, out enemyStampSaveDataClass))
			{
				if ((compo.GameObject.Folder == null && enemyStampSaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && compo.GameObject.Folder.Path == "" && enemyStampSaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && Util.isFolderNameIn(enemyStampSaveDataClass.FolderName, compo.GameObject.Folder.Path)))
				{
					SingletonBehavior<SaveDataManager>.Instance.requestEnemyStampSaveLoader(compo, enemyStampSaveDataClass);
				}
			}
			else
			{
				// The fallback runs only when the key is absent. A key that is found but fails the
				// folder check loads nothing, even for an Em3000.
				EnemyID? enemyIDForStamp = compo.getEnemyIDForStamp();
				if (enemyIDForStamp != null && enemyIDForStamp.Value == EnemyID.Em3000)
				{
					foreach (EnemyStatus.EnemyStampSaveDataClass enemyStampSaveDataClass2 in this.EnemyStampSaveDataDic.Values)
					{
						if (enemyStampSaveDataClass2.SaveEnemyID == EnemyID.Em3000)
						{
							SingletonBehavior<SaveDataManager>.Instance.requestEnemyStampSaveLoader(compo, enemyStampSaveDataClass2);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes enemy stamp entries for one folder. A shared Em3000 entry goes only if its own
		/// stored FolderName passes the check.
		/// </summary>
		public void enemyStampDataDeleteDic(string FolderName)
		{
			System.Collections.Generic.List<ulong> deleteKeys = new System.Collections.Generic.List<ulong>();
			foreach (System.Collections.Generic.KeyValuePair<ulong, EnemyStatus.EnemyStampSaveDataClass> keyValuePair in this.EnemyStampSaveDataDic)
			{
				if (Util.isFolderNameIn(keyValuePair.Value.FolderName, FolderName))
				{
					deleteKeys.Add(keyValuePair.Key);
				}
			}
			foreach (ulong key in deleteKeys)
			{
				this.EnemyStampSaveDataDic.Remove(key);
			}
		}

		/// <summary>
		/// StateID 0 restarts the FSM instead of setting a state: a Restart when it was executing,
		/// a Reset otherwise. Any other state is applied from ResourceLoadedDelegate, since the
		/// state cannot be set before resources have loaded.
		/// </summary>
		public void setFsmSavedata(via.fsm.Fsm compo, SaveData.FsmStateSaveDataClass fsmsavedata)
		{
			if (fsmsavedata.StateID == 0U)
			{
				// Example: IsExecute true gives RestartType.Restart, and false gives Reset;
				// IsExecute is also passed as the third argument of restart.
				via.fsm.RestartType restartType = ((!fsmsavedata.IsExecute) ? via.fsm.RestartType.Reset : via.fsm.RestartType.Restart);
				compo.restart(0U, restartType, fsmsavedata.IsExecute);
				return;
			}
			// This assignment replaces any delegate already set on the component.
			compo.ResourceLoadedDelegate = delegate(via.fsm.Fsm fsm, uint coreID)
			{
				// The lambda keeps a reference to the saved object, so if its StateID changes
				// before resources finish loading, for example through overwriteFsmSaveDataState,
				// the newer value is the one applied.
				fsm.setCurrentState(fsmsavedata.StateID, new via.fsm.SetStateInfo
				{
					Immediate = false,
					ForceExecute = fsmsavedata.IsExecute,
					ClearQueue = true
				});
			};
		}

		/// <summary>
		/// Matches saved FSM states to live FSMs by InstanceGuid alone; the folder is used only to
		/// filter the entries, and only the first live FSM with that GUID is restored.
		/// </summary>
		public void fsmListDataLoadDic(string FolderName)
		{
			// Each saved entry is matched against the live FSM list. The cost grows with entries
			// times live FSMs, and setFsmSavedata does not change the dictionary being enumerated.
			foreach (SaveData.FsmStateSaveDataClass fsmStateSaveDataClass in this.FsmStateSaveDataDic.Values)
			{
				// Example: fsmListDataLoadDic("") restores every entry. Any other name keeps only
				// entries whose FolderName passes Util.isFolderNameIn with it.
				if (!(FolderName == "") && !Util.isFolderNameIn(fsmStateSaveDataClass.FolderName, FolderName))
				{
					continue;
				}
				using (System.Collections.Generic.List<via.fsm.Fsm>.Enumerator fsmEnumerator = SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.FsmSaveAllList.GetEnumerator())
				{
					while (fsmEnumerator.MoveNext())
					{
						via.fsm.Fsm fsm = fsmEnumerator.Current;
						// Only the GUID is compared here, so the first live FSM with that GUID
						// receives the state whatever folder it is in.
						if (!(fsm == null) && !(fsm.InstanceGuid != fsmStateSaveDataClass.SaveGUID))
						{
							this.setFsmSavedata(fsm, fsmStateSaveDataClass);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes saved FSM states for a folder; the table keeps them until the next dataSave.
		/// </summary>
		public void fsmListDataDeleteDic(string FolderName)
		{
			System.Collections.Generic.List<ulong> deleteKeys = new System.Collections.Generic.List<ulong>();
			foreach (System.Collections.Generic.KeyValuePair<ulong, SaveData.FsmStateSaveDataClass> keyValuePair in this.FsmStateSaveDataDic)
			{
				if (Util.isFolderNameIn(keyValuePair.Value.FolderName, FolderName))
				{
					deleteKeys.Add(keyValuePair.Key);
				}
			}
			foreach (ulong key in deleteKeys)
			{
				this.FsmStateSaveDataDic.Remove(key);
			}
		}

		/// <summary>
		/// Restores one object's data after a key match and the same three-way folder check the
		/// item loader uses.
		/// </summary>
		public void otherObjectDataLoadDicSingle(OtherObjectSave compo)
		{
			ulong dictionaryHashKey = this.getDictionaryHashKey(compo.SaveGUID, compo.GameObject);
			OtherObjectSave.OtherObjectSaveDataClass otherObjectSaveDataClass;
			if (this.OtherObjectSaveDataDic.TryGetValue(dictionaryHashKey, out otherObjectSaveDataClass) && ((compo.GameObject.Folder == null && otherObjectSaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && compo.GameObject.Folder.Path == "" && otherObjectSaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && Util.isFolderNameIn(otherObjectSaveDataClass.FolderName, compo.GameObject.Folder.Path))))
			{
				compo.setOtherObjectSaveData(otherObjectSaveDataClass);
			}
		}

		/// <summary>
		/// Removes saved entries for this type in the given folder, collecting keys first and then
		/// deleting them.
		/// </summary>
		public void otherObjectDataDeleteDic(string FolderName)
		{
			System.Collections.Generic.List<ulong> deleteKeys = new System.Collections.Generic.List<ulong>();
			foreach (System.Collections.Generic.KeyValuePair<ulong, OtherObjectSave.OtherObjectSaveDataClass> keyValuePair in this.OtherObjectSaveDataDic)
			{
				if (Util.isFolderNameIn(keyValuePair.Value.FolderName, FolderName))
				{
					deleteKeys.Add(keyValuePair.Key);
				}
			}
			foreach (ulong key in deleteKeys)
			{
				this.OtherObjectSaveDataDic.Remove(key);
			}
		}

		/// <summary>
		/// Key match plus folder check, then setDoorPushSaveData receives the stored object itself.
		/// </summary>
		public void doorPushDataLoadDicSingle(DoorPush compo)
		{
			ulong dictionaryHashKey = this.getDictionaryHashKey(compo.SaveGUID, compo.GameObject);
			DoorPush.DoorPushSaveDataClass doorPushSaveDataClass;
			if (this.DoorPushSaveDataDic.TryGetValue(dictionaryHashKey, out doorPushSaveDataClass) && ((compo.GameObject.Folder == null && doorPushSaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && compo.GameObject.Folder.Path == "" && doorPushSaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && Util.isFolderNameIn(doorPushSaveDataClass.FolderName, compo.GameObject.Folder.Path))))
			{
				compo.setDoorPushSaveData(doorPushSaveDataClass);
			}
		}

		/// <summary>
		/// Deletes DoorPush entries whose stored FolderName passes Util.isFolderNameIn with the
		/// given folder.
		/// </summary>
		public void doorPushDataDeleteDic(string FolderName)
		{
			System.Collections.Generic.List<ulong> deleteKeys = new System.Collections.Generic.List<ulong>();
			foreach (System.Collections.Generic.KeyValuePair<ulong, DoorPush.DoorPushSaveDataClass> keyValuePair in this.DoorPushSaveDataDic)
			{
				if (Util.isFolderNameIn(keyValuePair.Value.FolderName, FolderName))
				{
					deleteKeys.Add(keyValuePair.Key);
				}
			}
			foreach (ulong key in deleteKeys)
			{
				this.DoorPushSaveDataDic.Remove(key);
			}
		}

		/// <summary>
		/// An interactable is restored only when both the key and the folder check match; otherwise
		/// it keeps its present state.
		/// </summary>
		public void interactDataLoadDicSingle(InteractObjectBase compo)
		{
			ulong dictionaryHashKey = this.getDictionaryHashKey(compo.SaveGUID, compo.GameObject);
			InteractObjectBase.InteractSaveDataClass interactSaveDataClass;
			if (this.InteractSaveDataDic.TryGetValue(dictionaryHashKey, out interactSaveDataClass) && ((compo.GameObject.Folder == null && interactSaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && compo.GameObject.Folder.Path == "" && interactSaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && Util.isFolderNameIn(interactSaveDataClass.FolderName, compo.GameObject.Folder.Path))))
			{
				compo.setInteractSaveData(interactSaveDataClass);
			}
		}

		/// <summary>
		/// Two-pass removal of interact entries for one folder.
		/// </summary>
		public void interactDataDeleteDic(string FolderName)
		{
			System.Collections.Generic.List<ulong> deleteKeys = new System.Collections.Generic.List<ulong>();
			foreach (System.Collections.Generic.KeyValuePair<ulong, InteractObjectBase.InteractSaveDataClass> keyValuePair in this.InteractSaveDataDic)
			{
				if (Util.isFolderNameIn(keyValuePair.Value.FolderName, FolderName))
				{
					deleteKeys.Add(keyValuePair.Key);
				}
			}
			foreach (ulong key in deleteKeys)
			{
				this.InteractSaveDataDic.Remove(key);
			}
		}

		/// <summary>
		/// Restores a TriggerInAction when its key is found and the saved folder fits the live one.
		/// </summary>
		public void triggerInActionDataLoadDicSingle(TriggerInAction compo)
		{
			ulong dictionaryHashKey = this.getDictionaryHashKey(compo.SaveGUID, compo.GameObject);
			TriggerInAction.TriggerInActionSaveDataClass triggerInActionSaveDataClass;
			if (this.TriggerInActionSaveDataDic.TryGetValue(dictionaryHashKey, out triggerInActionSaveDataClass) && ((compo.GameObject.Folder == null && triggerInActionSaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && compo.GameObject.Folder.Path == "" && triggerInActionSaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && Util.isFolderNameIn(triggerInActionSaveDataClass.FolderName, compo.GameObject.Folder.Path))))
			{
				compo.setTriggerInActionSaveData(triggerInActionSaveDataClass);
			}
		}

		/// <summary>
		/// Removes TriggerInAction entries for one folder, collecting keys first so the dictionary
		/// is not changed during enumeration.
		/// </summary>
		public void triggerInActionDataDeleteDic(string FolderName)
		{
			System.Collections.Generic.List<ulong> deleteKeys = new System.Collections.Generic.List<ulong>();
			foreach (System.Collections.Generic.KeyValuePair<ulong, TriggerInAction.TriggerInActionSaveDataClass> keyValuePair in this.TriggerInActionSaveDataDic)
			{
				if (Util.isFolderNameIn(keyValuePair.Value.FolderName, FolderName))
				{
					deleteKeys.Add(keyValuePair.Key);
				}
			}
			foreach (ulong key in deleteKeys)
			{
				this.TriggerInActionSaveDataDic.Remove(key);
			}
		}

		/// <summary>
		/// Key lookup followed by the folder check; a failed check leaves the object unchanged.
		/// </summary>
		public void triggerActionAreaHitDataLoadDicSingle(TriggerActionAreaHit compo)
		{
			ulong dictionaryHashKey = this.getDictionaryHashKey(compo.SaveGUID, compo.GameObject);
			TriggerActionAreaHit.TriggerActionAreaHitSaveDataClass triggerActionAreaHitSaveDataClass;
			if (this.TriggerActionAreaHitSaveDataDic.TryGetValue(dictionaryHashKey, out triggerActionAreaHitSaveDataClass) && ((compo.GameObject.Folder == null && triggerActionAreaHitSaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && compo.GameObject.Folder.Path == "" && triggerActionAreaHitSaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && Util.isFolderNameIn(triggerActionAreaHitSaveDataClass.FolderName, compo.GameObject.Folder.Path))))
			{
				compo.setTriggerActionAreaHitSaveData(triggerActionAreaHitSaveDataClass);
			}
		}

		/// <summary>
		/// Two-pass deletion of TriggerActionAreaHit entries for one folder.
		/// </summary>
		public void triggerActionAreaHitDataDeleteDic(string FolderName)
		{
			System.Collections.Generic.List<ulong> deleteKeys = new System.Collections.Generic.List<ulong>();
			foreach (System.Collections.Generic.KeyValuePair<ulong, TriggerActionAreaHit.TriggerActionAreaHitSaveDataClass> keyValuePair in this.TriggerActionAreaHitSaveDataDic)
			{
				if (Util.isFolderNameIn(keyValuePair.Value.FolderName, FolderName))
				{
					deleteKeys.Add(keyValuePair.Key);
				}
			}
			foreach (ulong key in deleteKeys)
			{
				this.TriggerActionAreaHitSaveDataDic.Remove(key);
			}
		}

		/// <summary>
		/// MotionDestruct restore with the folder check, like the other checked loaders.
		/// </summary>
		public void MotionDestructDataLoadDicSingle(MotionDestruct compo)
		{
			ulong dictionaryHashKey = this.getDictionaryHashKey(compo.SaveGUID, compo.GameObject);
			MotionDestruct.MotionDestructSaveDataClass motionDestructSaveDataClass;
			if (this.MotionDestructSaveDataDic.TryGetValue(dictionaryHashKey, out motionDestructSaveDataClass) && ((compo.GameObject.Folder == null && motionDestructSaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && compo.GameObject.Folder.Path == "" && motionDestructSaveDataClass.FolderName == "") || (compo.GameObject.Folder != null && Util.isFolderNameIn(motionDestructSaveDataClass.FolderName, compo.GameObject.Folder.Path))))
			{
				compo.setSaveData(motionDestructSaveDataClass);
			}
		}

		/// <summary>
		/// Removes MotionDestruct entries for the given folder from the working dictionary only.
		/// </summary>
		public void MotionDestructDataDeleteDic(string FolderName)
		{
			System.Collections.Generic.List<ulong> deleteKeys = new System.Collections.Generic.List<ulong>();
			foreach (System.Collections.Generic.KeyValuePair<ulong, MotionDestruct.MotionDestructSaveDataClass> keyValuePair in this.MotionDestructSaveDataDic)
			{
				if (Util.isFolderNameIn(keyValuePair.Value.FolderName, FolderName))
				{
					deleteKeys.Add(keyValuePair.Key);
				}
			}
			foreach (ulong key in deleteKeys)
			{
				this.MotionDestructSaveDataDic.Remove(key);
			}
		}

		/// <summary>
		/// RigidBodyDestruct and TimeLineKicker restores apply any key match with no folder check.
		/// </summary>
		public void RigidBodyDestructDataLoadDicSingle(Havok.RigidBodyDestruct compo)
		{
			// The key still includes the live folder's hash, so a folder mismatch normally changes
			// the key; only a matching key applies the data.
			ulong dictionaryHashKey = this.getDictionaryHashKey(compo.SaveGUID, compo.GameObject);
			Havok.RigidBodyDestruct.SaveData saveData;
			if (this.RigidBodyDestructSaveDataDic.TryGetValue(dictionaryHashKey, out saveData))
			{
				compo.setSaveData(saveData);
			}
		}

		/// <summary>
		/// Deletion for RigidBodyDestruct does compare FolderName, even though its loader does not.
		/// </summary>
		public void RigidBodyDestructDataDeleteDic(string FolderName)
		{
			System.Collections.Generic.List<ulong> deleteKeys = new System.Collections.Generic.List<ulong>();
			foreach (System.Collections.Generic.KeyValuePair<ulong, Havok.RigidBodyDestruct.SaveData> keyValuePair in this.RigidBodyDestructSaveDataDic)
			{
				if (Util.isFolderNameIn(keyValuePair.Value.FolderName, FolderName))
				{
					deleteKeys.Add(keyValuePair.Key);
				}
			}
			foreach (ulong key in deleteKeys)
			{
				this.RigidBodyDestructSaveDataDic.Remove(key);
			}
		}

		/// <summary>
		/// Applies any entry found under the key, with no folder comparison.
		/// </summary>
		public void TimeLineKickerDataLoadDicSingle(TimeLineKicker compo)
		{
			ulong dictionaryHashKey = this.getDictionaryHashKey(compo.SaveGUID, compo.GameObject);
			TimeLineKicker.SaveData saveData;
			if (this.TimeLineKickerSaveDataDic.TryGetValue(dictionaryHashKey, out saveData))
			{
				compo.setSaveData(saveData);
			}
		}

		/// <summary>
		/// Removes TimeLineKicker entries whose stored FolderName passes Util.isFolderNameIn with
		/// the given folder.
		/// </summary>
		public void TimeLineKickerDataDeleteDic(string FolderName)
		{
			System.Collections.Generic.List<ulong> deleteKeys = new System.Collections.Generic.List<ulong>();
			foreach (System.Collections.Generic.KeyValuePair<ulong, TimeLineKicker.SaveData> keyValuePair in this.TimeLineKickerSaveDataDic)
			{
				if (Util.isFolderNameIn(keyValuePair.Value.FolderName, FolderName))
				{
					deleteKeys.Add(keyValuePair.Key);
				}
			}
			foreach (ulong key in deleteKeys)
			{
				this.TimeLineKickerSaveDataDic.Remove(key);
			}
		}

		/// <summary>
		/// GimmickActiveControl restores do run the folder check, unlike RigidBodyDestruct and
		/// TimeLineKicker.
		/// </summary>
		public void GimmickActiveControlDataLoadDicSingle(GimmickActiveControl compo)
		{
			ulong dictionaryHashKey = this.getDictionaryHashKey(compo.SaveGUID, compo.GameObject);
			GimmickActiveControl.SaveData saveData;
			if (this.GimmickActiveControlSaveDataDic.TryGetValue(dictionaryHashKey, out saveData) && ((compo.GameObject.Folder == null && saveData.FolderName == "") || (compo.GameObject.Folder != null && compo.GameObject.Folder.Path == "" && saveData.FolderName == "") || (compo.GameObject.Folder != null && Util.isFolderNameIn(saveData.FolderName, compo.GameObject.Folder.Path))))
			{
				compo.setSaveData(saveData);
			}
		}

		/// <summary>
		/// Two-pass removal of GimmickActiveControl entries for one folder.
		/// </summary>
		public void GimmickActiveControlDataDeleteDic(string FolderName)
		{
			System.Collections.Generic.List<ulong> deleteKeys = new System.Collections.Generic.List<ulong>();
			foreach (System.Collections.Generic.KeyValuePair<ulong, GimmickActiveControl.SaveData> keyValuePair in this.GimmickActiveControlSaveDataDic)
			{
				if (Util.isFolderNameIn(keyValuePair.Value.FolderName, FolderName))
				{
					deleteKeys.Add(keyValuePair.Key);
				}
			}
			foreach (ulong key in deleteKeys)
			{
				this.GimmickActiveControlSaveDataDic.Remove(key);
			}
		}

		/// <summary>
		/// ItemDropDestruct restore with key lookup and the three-way folder check.
		/// </summary>
		public void ItemDropDestructDataLoadDicSingle(ItemDropDestruct compo)
		{
			ulong dictionaryHashKey = this.getDictionaryHashKey(compo.SaveGUID, compo.GameObject);
			ItemDropDestruct.SaveData saveData;
			if (this.ItemDropDestructSaveDataDic.TryGetValue(dictionaryHashKey, out saveData) && ((compo.GameObject.Folder == null && saveData.FolderName == "") || (compo.GameObject.Folder != null && compo.GameObject.Folder.Path == "" && saveData.FolderName == "") || (compo.GameObject.Folder != null && Util.isFolderNameIn(saveData.FolderName, compo.GameObject.Folder.Path))))
			{
				compo.setSaveData(saveData);
			}
		}

		/// <summary>
		/// Removes ItemDropDestruct entries for the given folder, leaving the table unchanged until
		/// the next save.
		/// </summary>
		public void ItemDropDestructDataDeleteDic(string FolderName)
		{
			System.Collections.Generic.List<ulong> deleteKeys = new System.Collections.Generic.List<ulong>();
			foreach (System.Collections.Generic.KeyValuePair<ulong, ItemDropDestruct.SaveData> keyValuePair in this.ItemDropDestructSaveDataDic)
			{
				if (Util.isFolderNameIn(keyValuePair.Value.FolderName, FolderName))
				{
					deleteKeys.Add(keyValuePair.Key);
				}
			}
			foreach (ulong key in deleteKeys)
			{
				this.ItemDropDestructSaveDataDic.Remove(key);
			}
		}

		/// <summary>
		/// Applies the saved active flag to each folder with the same path; a saved folder absent
		/// from the main scene is ignored.
		/// </summary>
		public void folderListDataLoad()
		{
			// dataLoad does not call this method. The outer loop keeps the saved order, which is
			// the order of MainScene.Folders at save time, so folders are switched in that order.
			using (System.Collections.Generic.List<SaveData.FolderSaveDataClass>.Enumerator enumerator = this.FolderSaveDataList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SaveData.FolderSaveDataClass folderSaveData = enumerator.Current;
					foreach (via.Folder folder in via.SceneManager.MainScene.Folders)
					{
						// The first folder whose Path equals the saved name is switched; the break
						// stops at that folder.
						if (!(folder == null) && folder.Path == folderSaveData.FolderName)
						{
							if (folderSaveData.IsActive)
							{
								SingletonBehavior<GameManager>.Instance.activateFolder(folder);
								break;
							}
							SingletonBehavior<GameManager>.Instance.deactivateFolder(folder, false);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies the stored LightKind to LightConditionManager; dataLoad calls it before
		/// restoring the player.
		/// </summary>
		public void lightKindSet()
		{
			SingletonBehavior<LightConditionManager>.Instance.changeCondition(this.LightKind);
		}

		/// <summary>
		/// Returns null when no inventory is saved for this player.
		/// </summary>
		public InventorySaveData getPlayerInventorySaveData(PlayerID playerID)
		{
			// Reads the working dictionary, so after deserialization it finds nothing until
			// list2Dic or dataLoad has rebuilt InventorySaveDataDic.
			if (this.InventorySaveDataDic.ContainsKey(playerID))
			{
				return this.InventorySaveDataDic[playerID];
			}
			return null;
		}

		/// <summary>
		/// Saved state of one FSM layer. StateID 0 means no particular state, and the loader then
		/// restarts or resets the FSM.
		/// </summary>
		[Serializable]
		public class FsmStateSaveDataClass
		{
			/// <summary>
			/// The FSM's InstanceGuid at save time. Loading matches live FSMs on this value alone.
			/// </summary>
			public System.Guid SaveGUID;

			public uint StateID;

			/// <summary>
			/// Stays "" when the FSM had no folder, which makes its key the same as that of any
			/// other object saved with no folder and the same GUID.
			/// </summary>
			public string FolderName = "";

			/// <summary>
			/// Defaults to true, but getFsmSavedata always overwrites it with queryExecute on layer
			/// 0.
			/// </summary>
			public bool IsExecute = true;
		}

		/// <summary>
		/// One scene folder's path and active flag, written by folderListDataSave and read by
		/// folderListDataLoad.
		/// </summary>
		[Serializable]
		public class FolderSaveDataClass
		{
			public string FolderName = "";

			/// <summary>
			/// Defaults to true, and folderListDataSave always overwrites it with the folder's
			/// Active value.
			/// </summary>
			public bool IsActive = true;
		}

		public class DicList<TKey, TValue>
		{
			public DicList()
			{
			}

			/// <summary>
			/// Builds one pair element for Table.
			/// </summary>
			public DicList(TKey key, TValue value)
			{
				this.Key = key;
				this.Value = value;
			}

			/// <summary>
			/// Pairs are added in the dictionary's enumeration order. For class-typed values, the
			/// table shares the same instances as the dictionary.
			/// </summary>
			public void convertDictionaryToList(System.Collections.Generic.Dictionary<TKey, TValue> dict)
			{
				// A new Table is made each time, so saving again never appends to the old pairs.
				this.Table = new System.Collections.Generic.List<SaveData.DicList<TKey, TValue>>();
				foreach (System.Collections.Generic.KeyValuePair<TKey, TValue> keyValuePair in dict)
				{
					this.Table.Add(new SaveData.DicList<TKey, TValue>(keyValuePair.Key, keyValuePair.Value));
				}
			}

			/// <summary>
			/// Builds a new Dictionary on every call. Dictionary.Add throws ArgumentException if
			/// Table holds the same key twice, which stops the whole rebuild.
			/// </summary>
			public System.Collections.Generic.Dictionary<TKey, TValue> convertListToDictionary()
			{
				System.Collections.Generic.Dictionary<TKey, TValue> dictionary = new System.Collections.Generic.Dictionary<TKey, TValue>();
				foreach (SaveData.DicList<TKey, TValue> dicList in this.Table)
				{
					dictionary.Add(dicList.Key, dicList.Value);
				}
				return dictionary;
			}

			/// <summary>
			/// Meaningful only on elements inside Table.
			/// </summary>
			public TKey Key;

			public TValue Value;

			/// <summary>
			/// Starts empty, so convertListToDictionary on a record that was never saved returns an
			/// empty dictionary.
			/// </summary>
			public System.Collections.Generic.List<SaveData.DicList<TKey, TValue>> Table = new System.Collections.Generic.List<SaveData.DicList<TKey, TValue>>();
		}
	}
}
