/*
 * Runs game save and load through the engine's save service. Other components set request flags
 * through public methods, and doUpdate turns each flag into one operation while the service's
 * SaveState is Idle. Every write or read follows the same steps: clear the service, register one
 * data object under "key", set a size and file detail, then start a dialog or single-slot call. A
 * finished game or birthday save chains a system-data save before _NowSaving is cleared. A load
 * runs the LoadingState machine across frames: check the loaded data, close the current chapter
 * folder, reactivate the saved folders, apply the data, then hand over to loadEndProc. Per-folder
 * object state lives in _FolderSaveData, and LoadRequest redirects reads to _MySaveData while a
 * load is in progress.
 */
using System;
using System.Collections.Generic;
using via;
using via.fsm;
using via.gui;
using via.storage.saveService;
using RealType = System.Single;

namespace app
{
    /// <summary>
    /// Singleton behavior; the class reaches its own instance through SaveDataManager.Instance and
    /// SingletonBehavior&lt;SaveDataManager&gt;.Instance, so every request method works on the one
    /// scene-wide manager.
    /// </summary>
    [via.attribute.MenuCategoryAttribute("Behavior/System/")]
    [via.attribute.UpdateOrderAttribute(-100)]
    public class SaveDataManager : SingletonBehavior<SaveDataManager>
    {
        //---------------------
        //***** メンバ変数宣言 *****
        [via.attribute.HideAttribute]
        public static readonly uint SystemSaveDataVersion = 1;
        /// <summary>
        /// Compared with the loaded SaveData.Version in the SaveDataLoading state; any mismatch
        /// aborts the load with SaveResult.Version. A SystemSaveDataVersion mismatch instead
        /// replaces _SystemSaveData with a fresh SystemData.
        /// </summary>
        [via.attribute.HideAttribute]
        public static readonly uint SaveDataVersion = 1;
        /// <summary>
        /// Pending folder activations keyed by Folder.Path. folderLoadRequest adds only scene
        /// folders. An entry is removed by folderLoadUpdate once its folder is Active, by
        /// folderUnLoadCheck, or by a full Clear when a load starts or the chapter changes.
        /// </summary>
        [via.attribute.HideAttribute]
        public Dictionary<String,FolderLoadRequestData> FolderLoadRequestDic = new Dictionary<string, FolderLoadRequestData> ();
        /// <summary>
        /// Shared lock for request fields written from outside doUpdate, the folder request
        /// dictionary and the easter egg list. The gathered component lists lock on _SaveDataParams
        /// itself instead.
        /// </summary>
        private static object LockObj = new object();
        /// <summary>
        /// Copied from LastSavePointRequest only when a whole save chain, including the system-data
        /// write, has completed in doUpdate.
        /// </summary>
        [via.attribute.HideAttribute]
        public String LastSavePoint = "";
        /// <summary>
        /// Name of the object that asked for the latest save; it becomes LastSavePoint only after
        /// the save succeeds through the completion path.
        /// </summary>
        String LastSavePointRequest = "";

        /// <summary>
        /// Slot number passed to isUseSlot, saveSingle and loadSingle for birthday data; system
        /// data uses slot -1, and game saves use non-negative slots.
        /// </summary>
        [via.attribute.HideAttribute]
        public static readonly int SaveSlotBirthday = -2;

        //シェルスレッド処理用
		private static readonly int SaveBufferReserveSize = 16 * 1024 * 1024;	//16[MB]
        /// <summary>
        /// Byte sizes assigned to SaveService.SaveDataSize just before each kind of write: system 5
        /// MB, game 60 MB, birthday 10 MB. The 16 MB buffer reserve is set at doStart and again
        /// before each game save.
        /// </summary>
        private static readonly int SystemSaveDataSize = 5 * 1024 * 1024;	//5[MB]
        private static readonly int GameSaveDataSize = 60 * 1024 * 1024;	//60[MB]
        private static readonly int BirthdaySaveDataSize = 10 * 1024 * 1024;	//10[MB]

		/// <summary>
		/// Lists of live components whose state goes into a save. It stays null until
		/// setSaveDataParams or setSaveDataParams_FSM creates it, and isAllCharacterReadyToSave and
		/// prepareToSaveCharacterData use it directly, so one of those must run first.
		/// </summary>
		public SaveDataParam _SaveDataParams;

        // Save save data during play
        [via.attribute.HideAttribute]
        public SaveData _MySaveData;
        /// <summary>
        /// True while the write or read in flight is the system data. In the save completion path a
        /// false value triggers the chained system save; a true value ends the chain.
        /// </summary>
        private Boolean _IsSystemData = false;
        /// <summary>
        /// Marks a birthday write or read in flight; after completion the birthday data object is
        /// dropped.
        /// </summary>
        private Boolean _IsBirthdayData = false;

        // Save save data during play
        [via.attribute.HideAttribute]
        public SaveData _FolderSaveData;
        /// <summary>
        /// Options, global flags and the easter egg list. doAwake creates it, a load with a
        /// different version replaces it, and saveFileSystemData writes it.
        /// </summary>
        [via.attribute.HideAttribute]
        public SystemData _SystemSaveData;
        /// <summary>
        /// Created anew for each birthday save and set to null again once that save or a birthday
        /// load finishes.
        /// </summary>
        [via.attribute.HideAttribute]
        public BirthdayData _BirthdaySaveData;

        /// <summary>
        /// Per-folder activation request. LoadRequest stays true until folderLoadUpdate sees the
        /// folder Active; IsSave false activates the folder without applying saved FSM state to it.
        /// </summary>
        public class FolderLoadRequestData
        {
            public Boolean LoadRequest = false;
            public Folder LoadFolder = null;
            public  int LoadWait = 0;
            public Boolean IsSave = true;
        }

        /// <summary>
        /// Load steps handled in doUpdate, in this order: SaveDataLoading, then RootClear when the
        /// current chapter folder exists (otherwise straight to RootLoading), RootLoading,
        /// RootLoading_2nd, Exit. The field stays at Exit after LoadRequest is cleared, until the
        /// next load resets it.
        /// </summary>
        public enum LoadingState
        {
			None = 0,
			SaveDataLoading,
			RootClear,
            RootLoading,
            RootLoading_2nd,
            Exit
        }
		protected LoadingState NowLoadingState = LoadingState.None;
		
        /// <summary>
        /// Set by loadLevelUsingLoadData and cleared at Exit or on any failed check. While it is
        /// true, setSaveData* read from _MySaveData, getSaveData* record nothing, and doUpdate runs
        /// the loading state machine.
        /// </summary>
        public Boolean LoadRequest = false;
        
        /// <summary>
        /// Chapter folder being deactivated; RootClear polls its Active flag every frame until it
        /// is false.
        /// </summary>
        private Folder _CloseChapter = null;
        
        private Boolean _NowSaving = false;				//セーブ中フラグ
        private Boolean _IsResultSend = false;			//リザルト送信フラグ
        /// <summary>
        /// Seconds counted after the service returns to Idle. The completion path waits until this
        /// reaches 0.1 before it clears _NowSaving.
        /// </summary>
        private RealType SaveRequestWait = 0.0f;			//セーブが始まって終わる間比較的時間が短いと「セーブ中」の表示消しゲートに失敗するので一定時間待つようにする
        
        //一つのコンポーネントからのリクエスト
        private Boolean _LoadFileAutoRequest = false;
        /// <summary>
        /// Each flag is set by a public request method and cleared by doUpdate in the frame its
        /// operation starts. An auto or menu save that is not yet ready keeps its flag set and
        /// retries every frame.
        /// </summary>
        private Boolean _LoadFileMenuRequest = false;
        private Boolean _SaveFileAutoRequest = false;
        /// <summary>
        /// First stage of an auto save. doUpdate turns it into _SaveFileAutoRequest the next frame
        /// via saveFileAutoRequestExecute, which captures game data right away, while the actual
        /// write waits for Idle and character readiness.
        /// </summary>
        private Boolean _SaveFileAutoRequestRequest = false;
        private Boolean _SaveFileMenuRequest = false;
        private Boolean _LoadFileTitleRequest = false;
        private Boolean _LoadFileSystemDataRequest = false;
        private Boolean _SaveFileSystemDataRequest = false;
        private Boolean _LoadFileBirthdayDataRequest = false;
        private Boolean _SaveFileBirthdayDataRequest = false;
        /// <summary>
        /// Set by loadFileAutoRequest. When true there, GameManager.RestartCount is also
        /// incremented.
        /// </summary>
        public  Boolean IsNotResetRankPoint = false;

        /// <summary>
        /// Service result captured for callers through loadFileMenuResult and saveFileResult. The
        /// load result is overwritten with SaveResult.Version when the version or start-up scene
        /// check fails.
        /// </summary>
        private SaveResult _LoadFileMenuResult;
        private SaveResult _SaveFileResult;

        public SaveDataParam SaveDataParams
        {
            get { return _SaveDataParams; }
        }

        /// <summary>
        /// Gate for auto and menu saves. It returns false if the player's status reports not ready,
        /// or if any enemy in a freshly gathered list does. With no player, only enemies are
        /// checked; with no enemies and a ready or absent player, it returns true.
        /// </summary>
        private Boolean isAllCharacterReadyToSave
        {
            get
            {
                GameObject player = GameManager.getPlayer ();
                if (player != null)
                {
                    ICharacterStatus characterStatus = Util.getCharacterStatus<ICharacterStatus> (player);
                    if (characterStatus != null && !characterStatus.isReadyToSave)
                    {
                        return false;
                    }
                }
                // Gathering again on every read makes enemies spawned or removed since the last
                // gather count in the check.
                _SaveDataParams.gatherEnemySaveAllList ();
                foreach (var es in _SaveDataParams.EnemySaveAllList)
                {
                    if (!es.isReadyToSave)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public Boolean NowSaving
        {
            get { return _NowSaving; }
        }

        /// <summary>
        /// Child-object loaders found or created in doAwake. The requestEnemy*SaveLoader methods
        /// forward to them and do nothing if they are missing.
        /// </summary>
        private
        EnemySaveLoader EnemySaveLoader;
        EnemyStampSaveLoader EnemyStampSaveLoader;

        /// <summary>
        /// Position object for the next auto save, handed to dataSave and then reset to null in
        /// saveFileAuto. SaveSlotNo and LoadSlotNo pick the slots used by saveSingle and
        /// loadSingle.
        /// </summary>
        GameObject SavePosObj;
        Int32 SaveSlotNo;
        Int32 LoadSlotNo;

        //---------------------
        //***** メソッド宣言 *****
        public Boolean IsDisp = true;

        /// <summary>
        /// Points the save service at the main logged-in user when the behavior loads; each read or
        /// write sets the user index again before it registers its data.
        /// </summary>
        protected override void doOnLoad()
        {
            base.doOnLoad();
            via.storage.saveService.SaveService.setCurrentUserIndex(UserServiceManager.mainLoginUserIndex);
        }

        /// <summary>
        /// Empties the lists but keeps the object, so the next setSaveDataParams call sees empty
        /// lists and gathers again.
        /// </summary>
        public void resetSaveDataParams()
        {
            if (_SaveDataParams != null)
            {
                _SaveDataParams.clean();
            }
        }
        /// <summary>
        /// Fills each component list only when it is empty, so repeated calls add no duplicates
        /// until resetSaveDataParams clears them. With isAllSet false only the FSM and
        /// GimmickActiveControl lists (plus the enemy gather) are filled, which is the subset
        /// folderSave writes.
        /// </summary>
        public void setSaveDataParams(Boolean isAllSet=true)
        {
            if (_SaveDataParams == null)
            {
                _SaveDataParams = new SaveDataParam();
            }
            _SaveDataParams.gatherEnemySaveAllList ();
            if (isAllSet && _SaveDataParams.ItemSaveAllList.Count <= 0)
            {//これはセーブ時だけ1回呼ばれて、ロード時は呼ばれない
                // Each behavior of the listed type is cast with as and added under a lock on the
                // params object. The same pattern repeats for every list type below.
                List<Behavior> behaviors = ObjectManager.Instance.getBehaviorList (ObjectManager.ListType.Item);
                if (behaviors != null)
                {
                    foreach (Behavior bhvObj in behaviors)
                    {
                        if (bhvObj != null)
                        {
                            app.Item compo = bhvObj as app.Item;
                            lock (_SaveDataParams)
                            {
                                _SaveDataParams.ItemSaveAllList.Add (compo);
                            }
                        }
                    }
                }
            }
            if (isAllSet && _SaveDataParams.OtherObjectSaveAllList.Count <= 0)
            {//これはセーブ時だけ1回呼ばれて、ロード時は呼ばれない
                List<Behavior> behaviors = ObjectManager.Instance.getBehaviorList (ObjectManager.ListType.OtherObjectSave);
                if (behaviors != null)
                {
                    foreach (Behavior bhvObj in behaviors)
                    {
                        if (bhvObj != null)
                        {
                            app.OtherObjectSave compo = bhvObj as app.OtherObjectSave;
                            lock (_SaveDataParams)
                            {
                                _SaveDataParams.OtherObjectSaveAllList.Add (compo);
                            }
                        }
                    }
                }
            }
            if (isAllSet && _SaveDataParams.DoorPushSaveAllList.Count <= 0)
            {//これはセーブ時だけ1回呼ばれて、ロード時は呼ばれない
                List<Behavior> behaviors = ObjectManager.Instance.getBehaviorList (ObjectManager.ListType.DoorPush);
                if (behaviors != null)
                {
                    foreach (Behavior bhvObj in behaviors)
                    {
                        if (bhvObj != null)
                        {
                            app.DoorPush compo = bhvObj as app.DoorPush;
                            lock (_SaveDataParams)
                            {
                                _SaveDataParams.DoorPushSaveAllList.Add (compo);
                            }
                        }
                    }
                }
            }
            if (isAllSet && _SaveDataParams.InteractSaveAllList.Count <= 0)
            {//これはセーブ時だけ1回呼ばれて、ロード時は呼ばれない
                List<Behavior> behaviors = ObjectManager.Instance.getBehaviorList (ObjectManager.ListType.InteractObjectBase);
                if (behaviors != null)
                {
                    foreach (Behavior bhvObj in behaviors)
                    {
                        if (bhvObj != null)
                        {
                            app.InteractObjectBase compo = bhvObj as app.InteractObjectBase;
                            lock (_SaveDataParams)
                            {
                                _SaveDataParams.InteractSaveAllList.Add (compo);
                            }
                        }
                    }
                }
            }
            // FSMs are gathered regardless of isAllSet because folderSave and folderLoad both
            // depend on this list.
            if (_SaveDataParams.FsmSaveAllList.Count <= 0)
            {
                setSaveDataParamsSub_FSM();
            }
            if (isAllSet && _SaveDataParams.TriggerInActionSaveAllList.Count <= 0)
            {//これはセーブ時だけ1回呼ばれて、ロード時は呼ばれない
                List<Behavior> behaviors = ObjectManager.Instance.getBehaviorList (ObjectManager.ListType.TriggerInAction);
                if (behaviors != null)
                {
                    foreach (Behavior bhvObj in behaviors)
                    {
                        if (bhvObj != null)
                        {
                            app.TriggerInAction compo = bhvObj as app.TriggerInAction;
                            lock (_SaveDataParams)
                            {
                                _SaveDataParams.TriggerInActionSaveAllList.Add (compo);
                            }
                        }
                    }
                }
            }
            if (isAllSet && _SaveDataParams.TriggerActionAreaHitSaveAllList.Count <= 0)
            {//これはセーブ時だけ1回呼ばれて、ロード時は呼ばれない
                List<Behavior> behaviors = ObjectManager.Instance.getBehaviorList (ObjectManager.ListType.TriggerActionAreaHit);
                if (behaviors != null)
                {
                    foreach (Behavior bhvObj in behaviors)
                    {
                        if (bhvObj != null)
                        {
                            app.TriggerActionAreaHit compo = bhvObj as app.TriggerActionAreaHit;
                            lock (_SaveDataParams)
                            {
                                _SaveDataParams.TriggerActionAreaHitSaveAllList.Add (compo);
                            }
                        }
                    }
                }
            }
            // Like the FSM list, this one ignores isAllSet, since folderSave writes gimmick
            // activation state per folder.
            if (_SaveDataParams.GimmickActiveControlSaveAllList.Count <= 0)
            {
                List<Behavior> behaviors = ObjectManager.Instance.getBehaviorList (ObjectManager.ListType.GimmickActiveControl);
                if (behaviors != null)
                {
                    foreach (Behavior bhvObj in behaviors)
                    {
                        if (bhvObj != null)
                        {
                            app.GimmickActiveControl compo = bhvObj as app.GimmickActiveControl;
                            lock (_SaveDataParams)
                            {
                                _SaveDataParams.GimmickActiveControlSaveAllList.Add (compo);
                            }
                        }
                    }
                }
            }
            if (isAllSet && _SaveDataParams.ItemDropDestructSaveAllList.Count <= 0)
            {//これはセーブ時だけ1回呼ばれて、ロード時は呼ばれない
                List<Behavior> behaviors = ObjectManager.Instance.getBehaviorList (ObjectManager.ListType.ItemDropDestruct);
                if (behaviors != null)
                {
                    foreach (Behavior bhvObj in behaviors)
                    {
                        if (bhvObj != null)
                        {
                            app.ItemDropDestruct compo = bhvObj as app.ItemDropDestruct;
                            lock (_SaveDataParams)
                            {
                                _SaveDataParams.ItemDropDestructSaveAllList.Add (compo);
                            }
                        }
                    }
                }
            }
            if(isAllSet && _SaveDataParams.MotionDestructSaveAllList.Count <= 0)
            {
                List<Behavior> behaviors = ObjectManager.Instance.getBehaviorList (ObjectManager.ListType.MotionDestruct);
                if (behaviors != null)
                {
                    foreach (Behavior bhvObj in behaviors)
                    {
                        if (bhvObj != null)
                        {
                            app.MotionDestruct compo = bhvObj as app.MotionDestruct;
                            lock (_SaveDataParams)
                            {
                                _SaveDataParams.MotionDestructSaveAllList.Add (compo);
                            }
                        }
                    }
                }
            }
            if(isAllSet && _SaveDataParams.RigidBodyDestructSaveAllList.Count <= 0)
            {
                List<Behavior> behaviors = ObjectManager.Instance.getBehaviorList (ObjectManager.ListType.RigidBodyDestruct);
                if (behaviors != null)
                {
                    foreach (Behavior bhvObj in behaviors)
                    {
                        if (bhvObj != null)
                        {
                            app.Havok.RigidBodyDestruct compo = bhvObj as app.Havok.RigidBodyDestruct;
                            lock (_SaveDataParams)
                            {
                                _SaveDataParams.RigidBodyDestructSaveAllList.Add (compo);
                            }
                        }
                    }
                }
            }
            if(isAllSet && _SaveDataParams.TimeLineKickerSaveAllList.Count <= 0)
            {
                List<Behavior> behaviors = ObjectManager.Instance.getBehaviorList (ObjectManager.ListType.TimeLineKicker);
                if (behaviors != null)
                {
                    foreach (Behavior bhvObj in behaviors)
                    {
                        if (bhvObj != null)
                        {
                            app.TimeLineKicker compo = bhvObj as app.TimeLineKicker;
                            lock (_SaveDataParams)
                            {
                                _SaveDataParams.TimeLineKickerSaveAllList.Add (compo);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Narrow gather for folderLoad: it creates the params if needed and fills only the FSM
        /// list, leaving the other lists as they are.
        /// </summary>
        public void setSaveDataParams_FSM()
        {
            if (_SaveDataParams == null)
            {
                _SaveDataParams = new SaveDataParam();
            }
            if (_SaveDataParams.FsmSaveAllList.Count <= 0)
            {
                setSaveDataParamsSub_FSM();
            }
        }
        /// <summary>
        /// Scans every Fsm in the current scene. MotionJackFsm instances and FSMs without a
        /// GameObject are skipped. In a folder whose path contains "LevelFsm_", an FSM is kept only
        /// if its object has ForceFsmSave; elsewhere it is kept unless its object has DisableSave.
        /// The list is not cleared here, so callers check that it is empty first.
        /// </summary>
        public void setSaveDataParamsSub_FSM()
        {
            Fsm[] FsmArray = SceneManager.CurrentScene.findComponents <via.fsm.Fsm>();
            if (FsmArray != null)
            {
                foreach (Fsm fsm in FsmArray)
                {
                    if (fsm != null)
                    {
                        if (fsm is via.motion.MotionJackFsm)
                        {
                            continue;
                        }
                        if (fsm.GameObject != null)
                        {
                            if (fsm.GameObject.Folder != null && Util.isFolderNameContains (fsm.GameObject.Folder.Path, "LevelFsm_"))
                            {
                                ForceFsmSave fsfc = fsm.GameObject.getComponent<ForceFsmSave> ();
                                if (fsfc == null)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                DisableSave DisableSaveCom = fsm.GameObject.getComponent<DisableSave> ();
                                if (DisableSaveCom != null)
                                {
                                    continue;
                                }
                            }
                            lock (_SaveDataParams)
                            {
                                _SaveDataParams.FsmSaveAllList.Add (fsm);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Linear search over the other-object list for a matching SaveGUID; returns null when
        /// nothing matches or the list has not been gathered with isAllSet true.
        /// </summary>
        public static GameObject getOtherObjecSaveGameObject(Guid id)
        {
            GameObject ret = null;
            foreach(var otherobject in SingletonBehavior<SaveDataManager>.Instance.SaveDataParams.OtherObjectSaveAllList){
                if(otherobject.SaveGUID == id){
                    ret = otherobject.GameObject;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Starts the multi-frame load. It only sets state; doUpdate waits for the service to go
        /// Idle before reading the loaded object. Menus are frozen here and unfrozen on every exit
        /// path of SaveDataLoading.
        /// </summary>
        public void loadLevelUsingLoadData()
        {
            NowLoadingState = LoadingState.SaveDataLoading;
 
            LoadRequest = true;

            GameManager.Instance.IsSceneLoading = true;
            if (MenuManager.Instance != null)
            {
                MenuManager.Instance.requestFreezeMenuOpen_FromSceneTransition ();;
            }
        }

        /// <summary>
        /// Rejected while AAASceneTransitionController.EnableBehavior is set, and dropped without
        /// notice unless the service is Idle. Character data is prepared immediately, but the write
        /// itself starts in doUpdate once all characters are ready. requestObj must be non-null
        /// because its Name is read.
        /// </summary>
        public void saveFileMenuRequest(GameObject requestObj)
        {
            if (AAASceneTransitionController.EnableBehavior) {
                return;
            }
            if (SaveService.SaveState == SaveState.Idle)
            {
                lock (LockObj)
                {
                    _SaveFileMenuRequest = true;
                    prepareToSaveCharacterData();
                    LastSavePointRequest = requestObj.Name;
                    _IsResultSend = true;
                }
            }
        }

        /// <summary>
        /// _MySaveData is made the same object as _FolderSaveData, so dataSave and stampDataSave
        /// write into the live folder data before the whole object is passed to the dialog.
        /// </summary>
        private void saveFileMenu()
        {
            //セーブ書き込み中には処理しない
            if (SaveService.SaveState != SaveState.Idle)
            {
                return;
            }
            
            
            _MySaveData = _FolderSaveData;
            _MySaveData.dataSave();
			_MySaveData.stampDataSave();
            saveFileDialog(_MySaveData);
        }
        
        /// <summary>
        /// The order matters: cleanData drops any previously registered object before "key" is
        /// bound to obj, and size, detail and buffer must be set before saveSlotDialog starts.
        /// Pausing and setting _NowSaving hand completion handling to doUpdate.
        /// </summary>
        private void saveFileDialog(SaveData obj)
        {
            SaveService.cleanData ();
            SaveService.setCurrentUserIndex(UserServiceManager.mainLoginUserIndex);
            SaveService.addDataClass("key", obj);
            
            SaveService.SaveDataSize = (ulong)GameSaveDataSize;
            
            setSaveDataDetail(obj);
            
			SaveService.BufferReserveSize = SaveBufferReserveSize;
            SaveService.saveSlotDialog();
            GameManager.requestPause(GameManager.PauseRequestType.Save);
			_NowSaving = true;
			SaveRequestWait = 0.0f;
        }
        
        /// <summary>
        /// Builds the slot detail shown for game saves. The subtitle joins chapter, area,
        /// difficulty, formatted play time, the first enabled objective's message and the easter
        /// egg count with "/". If that exceeds 62 characters, only "chapter/area" is kept; for
        /// example, a 70-character result shrinks to those two parts.
        /// </summary>
        private void setSaveDataDetail(SaveData obj)
        {
            SaveFileDetail detail = new SaveFileDetail();
            // Title text is picked by region only; game, system and birthday saves use the same
            // pair of strings.
            if (RegionRecognizer.region == RegionType.Japan)
            {
                detail.Title = "BIOHAZARD 7";
            }
            else
            {
                detail.Title = "RESIDENT EVIL 7";
            }

            string areaName = MapManager.Instance.getAreaNameForSaveData ();
            // An empty area name is written as "Unknown" so the subtitle never has an empty first
            // segment.
            if (areaName == "")
            {
                areaName = "Unknown";
            }

            List<ObjectiveData> objectives = ObjectiveManager.Instance.getEnableOvjectives ();
			string objectiveText = "";
			if(objectives != null && objectives.Count > 0){
				objectiveText = message.get(objectives [0].Message);
			}

            detail.SubTitle = GameManager.Instance.getChapterName(GameManager.Instance.CurrentChapter)+"/"+ areaName +"/"+ GameManager.Instance.gameDifficulty +"/"+ getPlayTimeFormat (obj.PlayTime, MsgID.SaveData_Playtime_001)+"/"+ objectiveText +"/"+ getEasterEgg();
            if (detail.SubTitle.Length > 62)
            {
                detail.SubTitle = GameManager.Instance.getChapterName(GameManager.Instance.CurrentChapter)+"/"+ areaName;
            }
            detail.Detail   = "GAME SAVEDATA";
            
            SaveService.SystemSaveFileDetail = detail;
        }

        /// <summary>
        /// No Idle check here; doUpdate starts the load only when the service is Idle and no menu
        /// save is pending, because the two share an if/else-if.
        /// </summary>
        public void loadFileMenuRequest()
        {
            _LoadFileMenuRequest = true;
        }
        
        /// <summary>
        /// Same sequence as loadFileAuto except for the 1.0 second fade. The scene is switched to
        /// NoChapter and paused before the dialog opens, so menus and gameplay stop while the fade
        /// runs.
        /// </summary>
        private void loadFileMenu()
        {
            //ロードに入るのでNotChapterモードにして、メニュー操作、シェルなど全てを停止（フェードアウトのみ動作）させる
            MenuManager.Instance.notifySceneChange(GameManager.ChapterNo.NoChapter);
			GameManager.requestPause(GameManager.PauseRequestType.Save);
            
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(1.0f);
                SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.LoadGame);
            }
            _MySaveData = loadFileDialog () as SaveData;

            loadLevelUsingLoadData();
        }
        
        /// <summary>
        /// Registers an empty SaveData as the target and opens the load dialog. The returned object
        /// is read only after the SaveDataLoading state sees the service Idle again.
        /// </summary>
        private object loadFileDialog()
        {
            if (GameManager.Instance.isFoundFootage ()) {
                MenuManager.Instance.closeVideoCameraUI ();
            }
            SaveData obj = new SaveData();
            SaveService.cleanData();
            SaveService.setCurrentUserIndex(UserServiceManager.mainLoginUserIndex);
            SaveService.addDataClass("key", obj);

            Console.WriteLine("save move is "+SaveService.loadSlotDialog().ToString()+"\n");

            return obj;
        }
        
        public SaveResult loadFileMenuResult()
        {
            return _LoadFileMenuResult;
        }
        public SaveResult saveFileResult()
        {
            return _SaveFileResult;
        }

        #region auto save
        /// <summary>
        /// Rejected while AAASceneTransitionController.EnableBehavior is set, except in Chapter3.
        /// No Idle check is made; the fields are overwritten, so of several calls in one frame only
        /// the last one's slot, position object and result flag take effect.
        /// </summary>
        public void saveFileAutoRequest(GameObject requestObj, GameObject savePosObj=null, Int32 slotNo=0, Boolean isResultSend=false)
        {
            if (AAASceneTransitionController.EnableBehavior && GameManager.Instance.CurrentChapter != GameManager.ChapterNo.Chapter3) {
                return;
            }
            lock(LockObj)
            {
                LastSavePointRequest = requestObj.Name;
                SavePosObj = savePosObj;
                SaveSlotNo = slotNo;
                _SaveFileAutoRequestRequest = true;
                _IsResultSend = isResultSend;
            }
        }

        /// <summary>
        /// Called from doUpdate one frame after saveFileAutoRequest. It captures the game data now,
        /// into the shared _FolderSaveData object, while the write waits until the service is Idle
        /// and every character is ready.
        /// </summary>
        public void saveFileAutoRequestExecute()
        {
            _SaveFileAutoRequest   = true;

            prepareToSaveCharacterData();
            _MySaveData = _FolderSaveData;
            _MySaveData.dataSave(SavePosObj);
        }

        /// <summary>
        /// Shows the saving icon and starts completion tracking before the write. SavePosObj is
        /// cleared so a later auto save without a position does not reuse it.
        /// </summary>
        void saveFileAuto()
        {
            MenuManager.Instance.enableSavingIcon();
            _NowSaving = true;
			SaveRequestWait = 0.0f;
            _MySaveData.stampDataSave();
            SavePosObj = null;
            saveFileSingle(_MySaveData);
        }

        /// <summary>
        /// Same registration steps as saveFileDialog, but writes straight to SaveSlotNo without a
        /// dialog and without requesting a pause.
        /// </summary>
        void saveFileSingle(SaveData obj)
        {
            SaveService.cleanData();
            SaveService.setCurrentUserIndex(UserServiceManager.mainLoginUserIndex);
            SaveService.addDataClass("key", obj);

			SaveService.SaveDataSize = (ulong)GameSaveDataSize;

            setSaveDataDetail(obj);

			SaveService.BufferReserveSize = SaveBufferReserveSize;
            SaveService.saveSingle(SaveSlotNo);
        }
        #endregion


        #region auto load

        /// <summary>
        /// A negative SaveSlotLast means nothing has been saved yet, so the call falls back to a
        /// title load and leaves LoadSlotNo unchanged. Otherwise slotNo -1 selects the last slot:
        /// with SaveSlotLast 3, -1 gives LoadSlotNo 3, while slotNo 5 gives 5.
        /// </summary>
        public void loadFileAutoRequest(Int32 slotNo=-1, Boolean notResetRankPoint = false)
        {
            Int32 lastSavedSlot = SaveService.SaveSlotLast;
            if (lastSavedSlot < 0)
            {
                _LoadFileTitleRequest   = true;
                return;
            }

            if (slotNo == -1) {
                if (lastSavedSlot >= 0) {
                    LoadSlotNo = lastSavedSlot;
                } else {
                    LoadSlotNo = 0;
                }
            } else {
                LoadSlotNo = slotNo;
            }
            IsNotResetRankPoint = notResetRankPoint;
            if (IsNotResetRankPoint) {
                SingletonBehavior<GameManager>.Instance.RestartCount++;
            }
            _LoadFileAutoRequest   = true;
        }
        
        /// <summary>
        /// Differs from loadFileMenu only in a zero-length fade and a direct single-slot read of
        /// LoadSlotNo.
        /// </summary>
        private void loadFileAuto()
        {
			MenuManager.Instance.notifySceneChange(GameManager.ChapterNo.NoChapter);
            GameManager.requestPause(GameManager.PauseRequestType.Save);
            
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(0.0f);
                SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.LoadGame);
            }
            _MySaveData = loadFileSingle() as SaveData;
            loadLevelUsingLoadData();
        }
        
        /// <summary>
        /// The slot 0 check only writes a log line; loadSingle is issued for LoadSlotNo in every
        /// case.
        /// </summary>
        private object loadFileSingle()
        {
            if (GameManager.Instance.isFoundFootage ()) {
                MenuManager.Instance.closeVideoCameraUI ();
            }
            SaveData obj = new SaveData();
            SaveService.cleanData();
            SaveService.setCurrentUserIndex(UserServiceManager.mainLoginUserIndex);
            SaveService.addDataClass("key", obj);
            if (!SaveService.isUseSlot(0))
            {
                Console.WriteLine("ロードしたくてもデータがない！");
            }
            SaveService.loadSingle(LoadSlotNo);

            return obj;
        }
        #endregion


        #region title load
        
        public void loadFileTitleRequest()
        {
            _LoadFileTitleRequest = true;
        }
        
        /// <summary>
        /// Starts a fresh game state for the title screen: empty folder data, reset global user
        /// variables, then the system-owned globals are put back from _SystemSaveData before the
        /// jump.
        /// </summary>
        private void loadFileTitle()
        {
            _FolderSaveData = new SaveData();
            via.userdata.GlobalUserData.VariablesHub.reset();
            SingletonBehavior<SaveDataManager>.Instance.setSystemGlobalUserData();
            GameManager.Instance.chapterJumpRequest("Title", false);
        }
        
        #endregion
        
        /// <summary>
        /// True from loadLevelUsingLoadData until the Exit state or a failed check clears
        /// LoadRequest.
        /// </summary>
        public Boolean isNowLoading()
        {
            Boolean ret = false;
            if(LoadRequest)
            {
                ret = true;
            }
            return ret;
        }


        /// <summary>
        /// Also counts an auto save that is queued but not yet written. It does not cover the short
        /// wait after the write, during which _NowSaving is still true.
        /// </summary>
        public Boolean isNowSaving()
        {
            if (_SaveFileAutoRequestRequest || _SaveFileAutoRequest || SaveService.SaveState != SaveState.Idle) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// _IsSystemData stays true from the system write until the completion path clears it, so
        /// this also covers the wait after the write.
        /// </summary>
        public Boolean isNowSystemSaving()
        {
            if (_SaveFileSystemDataRequest || _IsSystemData || SaveService.SaveState != SaveState.Idle)
            {
                return true;
            }
            return false;
        }

        public Boolean isUseSystemData()
        {
            return SaveService.isUseSlot(-1);
        }

        #region system data saving
        /// <summary>
        /// Ignored while AAASceneTransitionController.EnableBehavior and TrialNoSave are both set.
        /// </summary>
        public void saveFileSystemDataRequest()
        {
            if (AAASceneTransitionController.EnableBehavior && GameManager.Instance.TrialNoSave) {
                return;
            }
            _SaveFileSystemDataRequest = true;
        }
        
        /// <summary>
        /// Writes system data, then sets _IsSystemData so the completion path ends the chain
        /// instead of starting another system save. doUpdate also calls this directly as the
        /// follow-up to a game or birthday save.
        /// </summary>
        void saveFileSystemData()
        {
			MenuManager.Instance.enableSavingIcon();
            _NowSaving = true;
			SaveRequestWait = 0.0f;
            _SystemSaveData.saveSystemData();
            saveFileSystemDataCore(_SystemSaveData);
            _IsSystemData = true;
        }

        /// <summary>
        /// The detail strings come from message IDs, with empty subtitle and detail, while
        /// AAASceneTransitionController.EnableBehavior is set; otherwise fixed strings are used.
        /// The data always goes to slot -1.
        /// </summary>
        void saveFileSystemDataCore(object obj)
        {
            SaveService.cleanData();
            SaveService.setCurrentUserIndex(UserServiceManager.mainLoginUserIndex);
            SaveService.addDataClass("key", obj);

			SaveService.SaveDataSize = (ulong)SystemSaveDataSize;

            SaveFileDetail detail = new SaveFileDetail();
            if (AAASceneTransitionController.EnableBehavior) {
                if (RegionRecognizer.region == RegionType.Japan)
                {
                    detail.Title = message.get(MsgID.Save_ambassador_000);
                }
                else
                {
                    detail.Title = message.get(MsgID.Save_ambassador_001);
                }
                detail.SubTitle  = "";
                detail.Detail    = "";
            }
            else{
                if (RegionRecognizer.region == RegionType.Japan)
                {
                    detail.Title = "BIOHAZARD 7";
                }
                else
                {
                    detail.Title = "RESIDENT EVIL 7";
                }
                detail.SubTitle  = "SYSTEM SAVEDATA";
                detail.Detail    = "SYSTEM";
            }
            
            SaveService.SystemSaveFileDetail = detail;

            SaveService.saveSingle (-1);
        }
        #endregion


        #region system data loading
        /// <summary>
        /// Does nothing when slot -1 holds no data, so a missing system save never starts the load
        /// state machine.
        /// </summary>
        public void loadFileSystemDataRequest()
        {
            if (! SaveService.isUseSlot(-1)) {
                return;
            }
            _LoadFileSystemDataRequest = true;
        }
        
        /// <summary>
        /// The flag is set after loadLevelUsingLoadData so that SaveDataLoading takes the system
        /// branch: it applies options or resets on a version mismatch, and reloads no scene.
        /// </summary>
        private void loadFileSystemData()
        {
            _SystemSaveData = loadFileSystemDataCore() as SystemData;
            loadLevelUsingLoadData();
            _IsSystemData = true;
        }
        
        private object loadFileSystemDataCore()
        {
            SystemData obj = new SystemData();
            SaveService.cleanData();
            SaveService.setCurrentUserIndex(UserServiceManager.mainLoginUserIndex);
            SaveService.addDataClass("key", obj);
            if (!SaveService.isUseSlot(-1))
            {
                Console.WriteLine("ロードしたくてもデータがない！");
            }
            SaveService.loadSingle(-1);

            return obj;
        }
        #endregion
        
        
        #region birthday data saving
        
        /// <summary>
        /// Unlike isBirthdaySaving, this also reports true whenever the service is busy with any
        /// write or read.
        /// </summary>
        public Boolean isNowBirthdaySaving()
        {
            if (SaveService.SaveState != SaveState.Idle ||  _SaveFileBirthdayDataRequest) {
                return true;
            }
            return false;
        }

        public Boolean isUseBirthdayData()
        {
            return SaveService.isUseSlot(SaveSlotBirthday);
        }

        public void saveFileBirthdayDataRequest()
        {
            _SaveFileBirthdayDataRequest = true;
        }
        
        public Boolean isBirthdaySaving()
        {
            return _SaveFileBirthdayDataRequest;
        }

        /// <summary>
        /// A new BirthdayData is filled and written each time. Because _IsSystemData is false
        /// afterwards, completion chains a system save, and the birthday object is released when
        /// that finishes.
        /// </summary>
        void saveFileBirthdayData()
        {
            MenuManager.Instance.enableSavingIcon();
            _NowSaving = true;
            SaveRequestWait = 0.0f;
            _BirthdaySaveData = new BirthdayData();
            _BirthdaySaveData.saveBirthdayData();
            saveFileBirthdayDataCore(_BirthdaySaveData);
            _IsBirthdayData = true;
        }
        
        void saveFileBirthdayDataCore(object obj)
        {
            SaveService.cleanData();
            SaveService.setCurrentUserIndex(UserServiceManager.mainLoginUserIndex);
            SaveService.addDataClass("key", obj);

            SaveService.SaveDataSize = (ulong)BirthdaySaveDataSize;
            
            SaveFileDetail detail = new SaveFileDetail();
            if (RegionRecognizer.region == RegionType.Japan)
            {
                detail.Title = "BIOHAZARD 7";
            }
            else
            {
                detail.Title = "RESIDENT EVIL 7";
            }
            detail.SubTitle  = "Birthday SAVEDATA";
            detail.Detail    = "Birthday DATA";

            SaveService.SystemSaveFileDetail = detail;
            
            SaveService.saveSingle (SaveSlotBirthday);
        }
        #endregion
        
        
        #region birthday data loading
        public void loadFileBirthdayDataRequest()
        {
            if (! SaveService.isUseSlot(SaveSlotBirthday)) {
                return;
            }
            _LoadFileBirthdayDataRequest = true;
        }
        
        /// <summary>
        /// SaveDataLoading checks _IsSystemData before _IsBirthdayData, so this branch is reached
        /// only when no system load is flagged at the same time.
        /// </summary>
        private void loadFileBirthdayData()
        {
            _BirthdaySaveData = loadFileBirthdayDataCore() as BirthdayData;
            loadLevelUsingLoadData();
            _IsBirthdayData = true;
        }
        
        private object loadFileBirthdayDataCore()
        {
            BirthdayData obj = new BirthdayData();
            SaveService.cleanData();
            SaveService.setCurrentUserIndex(UserServiceManager.mainLoginUserIndex);
            SaveService.addDataClass("key", obj);
            if (!SaveService.isUseSlot(SaveSlotBirthday))
            {
                Console.WriteLine("ロードしたくてもデータがない！");
            }
            SaveService.loadSingle(SaveSlotBirthday);

            return obj;
        }
        #endregion


        /// <summary>
        /// Pair with chapterJumpPlayerLoad: player and inventory state is parked in _FolderSaveData
        /// across a chapter jump and then put back.
        /// </summary>
        public void chapterJumpPlayerSave()
        {
            //必要なものを保存しておく player inventry
            _FolderSaveData.playerDataSaveDic();
            _FolderSaveData.inventoryDataSaveDic();
            
        }
        public void chapterJumpPlayerLoad()
        {
            //必要なものを戻してあげる player inventry
            _FolderSaveData.playerDataLoadDic();
            _FolderSaveData.inventoryDataLoadDic();
        }
        /// <summary>
        /// The enemy list is gathered right before it is stored and emptied afterwards, so the
        /// chapter jump leaves no stale enemy references in the params.
        /// </summary>
        public void chapterJumpEnemySave()
        {
            // saveDataParamからここを通る影響での不具合を避けるためにここで収集
            _SaveDataParams.gatherEnemySaveAllList (); 
            
            //必要なものを保存しておく enemy
            _FolderSaveData.enemyDataSaveDic();

            _SaveDataParams.cleanEnemySaveAllList();
        }
        public void chapterJumpFsmLoad()
        {
            _FolderSaveData.fsmListDataLoadDic("");
        }

        /// <summary>
        /// Saves FSM and gimmick activation state of the loaded folders into _FolderSaveData, using
        /// the reduced gather (isAllSet false), then resets the params so the next save gathers
        /// fresh components.
        /// </summary>
        public void folderSave()
        {
            if(_FolderSaveData != null){
                setSaveDataParams (false);

                _FolderSaveData.fsmListDataSaveDic ();

                // 照明の着脱状態を外すと実体の存在する次のフォルダでも解除
                _FolderSaveData.GimmickActiveControlDataSaveDic ();

                resetSaveDataParams ();
            }
        }

        /// <summary>
        /// An already Active folder is ignored. A path that is already pending is also ignored,
        /// without reactivating. activate() runs for any new folder, but only scene folders are
        /// tracked; for example, a non-scene folder is activated and never gets its FSM data
        /// applied through folderLoadUpdate.
        /// </summary>
        public void folderLoadRequest(via.Folder folder, Boolean isSave=true)
        {
            if (folder.Active) {
                return;
            }

            FolderLoadRequestData requestData = new FolderLoadRequestData ();
            requestData.LoadFolder = folder;
            requestData.LoadRequest = true;
            requestData.LoadWait = 0;
            requestData.IsSave = isSave;
            lock (LockObj)
            {
                //フォルダロードリクエストに登録（同じフォルダが来たら無視）
                if (! FolderLoadRequestDic.ContainsKey(folder.Path))
                {
                    folder.activate ();

                    // 有効化しても実際にロードされるのはシーンフォルダだけなのでそれ以降の処理の不具合を防ぐ
                    if (folder.SceneFolder) {
                        FolderLoadRequestDic.Add(folder.Path, requestData);
                    }
                }
            }
        }

        /// <summary>
        /// Dropping the pending entry stops folderLoadUpdate from applying saved data to a folder
        /// that is being unloaded before its activation finished.
        /// </summary>
        public void folderUnLoadCheck(via.Folder folder)
        {
            lock(LockObj)
            {//フォルダリクエストチェック中のアンロードを無効化する
                if (FolderLoadRequestDic.ContainsKey (folder.Path)) {
                    FolderLoadRequestDic.Remove (folder.Path);
                }
            }
        }

        public void forceClearFolderLoadRequestDic()
        {
            //AsyncLoadManager.cs:processProceedingはsaveDataManager.forceClearFolderLoadRequestDic()で登録されているフォルダの処理とは無関係なはずなのでLockはいらないかと思ったので一旦使用しない（不具合が起こったらLock周りを調査）
            FolderLoadRequestDic.Clear();
        }

        /// <summary>
        /// Called by folderLoadUpdate once a folder is Active. It gathers the scene's FSMs, applies
        /// saved FSM data for the folder's path, then resets the params. A null folder only gathers
        /// and resets.
        /// </summary>
        public void folderLoad(via.Folder folder)
        {
            if(_FolderSaveData != null){
                setSaveDataParams_FSM();

                if (folder != null) {
                    _FolderSaveData.fsmListDataLoadDic (folder.Path);
                }
                resetSaveDataParams();
            }
        }
        /// <summary>
        /// Removes every category of stored state for the folder's path from _FolderSaveData, so
        /// that folder's objects start from scene defaults on their next load. A null folder
        /// changes nothing.
        /// </summary>
        public void folderClear(via.Folder folder)
        {
            // AsyncLoadMgrの強制ロードで画面が真っ黒になるので対応
            if(folder != null){
                _FolderSaveData.fsmListDataDeleteDic (folder.Path);
                _FolderSaveData.enemyDataDeleteDic (folder.Path);
                _FolderSaveData.itemDataDeleteDic (folder.Path);
                _FolderSaveData.doorPushDataDeleteDic (folder.Path);
                _FolderSaveData.otherObjectDataDeleteDic (folder.Path);
                _FolderSaveData.interactDataDeleteDic (folder.Path);
                _FolderSaveData.triggerInActionDataDeleteDic (folder.Path);
                _FolderSaveData.triggerActionAreaHitDataDeleteDic (folder.Path);
                _FolderSaveData.MotionDestructDataDeleteDic (folder.Path);
                _FolderSaveData.RigidBodyDestructDataDeleteDic (folder.Path);
                _FolderSaveData.TimeLineKickerDataDeleteDic (folder.Path);
                _FolderSaveData.GimmickActiveControlDataDeleteDic( folder.Path );
                _FolderSaveData.ItemDropDestructDataDeleteDic( folder.Path );
                _FolderSaveData.enemyStampDataDeleteDic( folder.Path );
            }
        }

        /// <summary>
        /// Returns false for every object.
        /// </summary>
        public Boolean isNowLoadingFolder(GameObject gameobj)
        {
            return false;
        }

        /// <summary>
        /// A fresh empty SaveData replaces the folder data; _MySaveData is left as it was.
        /// </summary>
        public void newGameInit()
        {
            _FolderSaveData = new SaveData();
        }

        /// <summary>
        /// Each setSaveData* method pushes stored state into a component. Normally the source is
        /// _FolderSaveData; while LoadRequest is true, components are initialising for the save
        /// being loaded, so the source is _MySaveData.
        /// </summary>
        public void setSaveDataItem(Item compo)
        {
            if (! LoadRequest)
            {
                _FolderSaveData.itemDataLoadDicSingle(compo);
            }
            else
            {
                //LoadRequestの時はここを通る人はLoadLevelする前の人なのでここで取ってきたデータを保存しておいて後でLoadLevelするときにSaveのフォルダからデータを取ってこられるようにしておく
                _MySaveData.itemDataLoadDicSingle(compo);
            }
        }

        /// <summary>
        /// Each getSaveData* method records a component's current state into _FolderSaveData.
        /// During a load nothing is recorded, so old-scene objects cannot overwrite data of the
        /// save being restored, and a null folder data object is skipped.
        /// </summary>
        public void getSaveDataItem(Item compo)
        {
            if (! LoadRequest)
            {
                if(_FolderSaveData != null){
                    _FolderSaveData.itemDataSaveDicSingle(compo);
                }
            }
        }

        /// <summary>
        /// Enemies restore both their main data and their stamp data from the same source.
        /// </summary>
        public void setSaveDataEnemy(EnemySave compo)
        {
            if (! LoadRequest) 
            {
                _FolderSaveData.enemyDataLoadDicSingle(compo);
                _FolderSaveData.enemyStampDataLoadDicSingle(compo);
            }
            else
            {
                _MySaveData.enemyDataLoadDicSingle(compo);
                _MySaveData.enemyStampDataLoadDicSingle(compo);
            }
        }
        
        /// <summary>
        /// Same load-source rule as setSaveDataItem.
        /// </summary>
        public void setSaveDataDoorPush(DoorPush compo)
        {
            if (! LoadRequest)
            {
                _FolderSaveData.doorPushDataLoadDicSingle(compo);
            }
            else
            {
                _MySaveData.doorPushDataLoadDicSingle(compo);
            }
        }
        
        /// <summary>
        /// Same recording rule as getSaveDataItem.
        /// </summary>
        public void getSaveDataDoorPush(DoorPush compo)
        {
            if (! LoadRequest)
            {
                if(_FolderSaveData != null){
                    _FolderSaveData.doorPushDataSaveDicSingle(compo);
                }
            }
        }

        /// <summary>
        /// Same load-source rule as setSaveDataItem.
        /// </summary>
        public void setSaveDataOtherObjectSave(OtherObjectSave compo)
        {
            if (! LoadRequest)
            {
                _FolderSaveData.otherObjectDataLoadDicSingle(compo);
            }
            else
            {
                _MySaveData.otherObjectDataLoadDicSingle(compo);
            }
        }
        
        public void getSaveDataOtherObjectSave(OtherObjectSave compo)
        {
            if (! LoadRequest)
            {
                if(_FolderSaveData != null){
                    _FolderSaveData.otherObjectDataSaveDicSingle(compo);
                }
            }
        }

        /// <summary>
        /// Same load-source rule as setSaveDataItem.
        /// </summary>
        public void setSaveDataInteract(InteractObjectBase compo)
        {
            if (! LoadRequest)
            {
                _FolderSaveData.interactDataLoadDicSingle(compo);
            }
            else
            {
                _MySaveData.interactDataLoadDicSingle(compo);
            }
        }
        
        public void getSaveDataInteract(InteractObjectBase compo)
        {
            if (! LoadRequest)
            {
                if(_FolderSaveData != null){
                    _FolderSaveData.interactDataSaveDicSingle(compo);
                }
            }
        }
        /// <summary>
        /// Same load-source rule as setSaveDataItem.
        /// </summary>
        public void setSaveDataTriggerInAction(TriggerInAction compo)
        {
            if (! LoadRequest)
            {
                _FolderSaveData.triggerInActionDataLoadDicSingle(compo);
            }
            else
            {
                _MySaveData.triggerInActionDataLoadDicSingle(compo);
            }
        }
        
        public void getSaveDataTriggerInAction(TriggerInAction compo)
        {
            if (! LoadRequest)
            {
                if(_FolderSaveData != null){
                    _FolderSaveData.triggerInActionDataSaveDicSingle(compo);
                }
            }
        }
        /// <summary>
        /// Same load-source rule as setSaveDataItem.
        /// </summary>
        public void setSaveDataTriggerActionAreaHit(TriggerActionAreaHit compo)
        {
            if (! LoadRequest)
            {
                _FolderSaveData.triggerActionAreaHitDataLoadDicSingle(compo);
            }
            else
            {
                _MySaveData.triggerActionAreaHitDataLoadDicSingle(compo);
            }
        }
        
        public void getSaveDataTriggerActionAreaHit(TriggerActionAreaHit compo)
        {
            if (! LoadRequest)
            {
                if(_FolderSaveData != null){
                    _FolderSaveData.triggerActionAreaHitDataSaveDicSingle(compo);
                }
            }
        }
        /// <summary>
        /// Same load-source rule as setSaveDataItem.
        /// </summary>
        public void setSaveDataMotionDestruct(MotionDestruct compo)
        {
            if (! LoadRequest)
            {
                _FolderSaveData.MotionDestructDataLoadDicSingle(compo);
            }
            else
            {
                _MySaveData.MotionDestructDataLoadDicSingle(compo);
            }
        }
        
        public void getSaveDataMotionDestruct(MotionDestruct compo)
        {
            if (! LoadRequest)
            {
                if(_FolderSaveData != null){
                    _FolderSaveData.motionDestructDataSaveDicSingle(compo);
                }
            }
        }
        /// <summary>
        /// Same load-source rule as setSaveDataItem.
        /// </summary>
        public void setSaveDataRigidBodyDestruct(app.Havok.RigidBodyDestruct compo)
        {
            if (! LoadRequest)
            {
                _FolderSaveData.RigidBodyDestructDataLoadDicSingle(compo);
            }
            else
            {
                _MySaveData.RigidBodyDestructDataLoadDicSingle(compo);
            }
        }
        
        public void getSaveDataRigidBodyDestruct(app.Havok.RigidBodyDestruct compo)
        {
            if (! LoadRequest)
            {
                if(_FolderSaveData != null){
                    _FolderSaveData.rigidBodyDestructDataSaveDicSingle(compo);
                }
            }
        }

        /// <summary>
        /// Same load-source rule as setSaveDataItem.
        /// </summary>
        public void setSaveDataTimeLineKicker(TimeLineKicker compo)
        {
            if (!LoadRequest)
            {
                _FolderSaveData.TimeLineKickerDataLoadDicSingle(compo);
            }
            else
            {
                _MySaveData.TimeLineKickerDataLoadDicSingle(compo);
            }
        }

        public void getSaveDataTimeLineKicker(TimeLineKicker compo)
        {
            if (!LoadRequest)
            {
                if (_FolderSaveData != null)
                {
                    _FolderSaveData.TimeLineKickerDataSaveDicSingle(compo);
                }
            }
        }


        /// <summary>
        /// Gimmick activation state is written per folder by folderSave, not per component here;
        /// this only restores it.
        /// </summary>
        public void setSaveDataGimmickActiveControl(GimmickActiveControl compo){
            if(!LoadRequest){
                _FolderSaveData.GimmickActiveControlDataLoadDicSingle(compo);
            }else{
                _MySaveData.GimmickActiveControlDataLoadDicSingle(compo);
            }
        }

        /// <summary>
        /// Same load-source rule as setSaveDataItem.
        /// </summary>
        public void setSaveDataItemDropDestruct( ItemDropDestruct compo ){
            if(!LoadRequest){
                _FolderSaveData.ItemDropDestructDataLoadDicSingle( compo );
            }else{
                _MySaveData.ItemDropDestructDataLoadDicSingle( compo );
            }
        }
        
        public void getSaveDataItemDropDestruct(ItemDropDestruct compo)
        {
            if (! LoadRequest)
            {
                if(_FolderSaveData != null){
                    _FolderSaveData.itemDropDestructDataSaveDicSingle(compo);
                }
            }
        }
        
        /// <summary>
        /// Hands the data to the child loader created in doAwake; the call is dropped if that
        /// loader is missing.
        /// </summary>
        public void requestEnemySaveLoader(EnemySave saveBhv, EnemyStatus.EnemySaveDataClass savedata) {
            if (EnemySaveLoader != null) {
                EnemySaveLoader.requestLoad (saveBhv, savedata);
            }
        }

        public void requestEnemyStampSaveLoader(EnemySave saveBhv, EnemyStatus.EnemyStampSaveDataClass savedata) {
            if (EnemyStampSaveLoader != null) {
                EnemyStampSaveLoader.requestLoad (saveBhv, savedata);
            }
        }
        
        public InventorySaveData getPlayerInventorySaveData(PlayerID playerID)
        {
            return _FolderSaveData.getPlayerInventorySaveData (playerID);
        }
        
        /// <summary>
        /// Only these two variable names count as system-owned; every other name, null included,
        /// returns false.
        /// </summary>
        public Boolean isSystemGlobalVariablesData(String valsName)
        {
            switch (valsName) {
            case "StoreItem_Flag":
            case "RewardUnlocked_Flag":
                return true;
            }

            return false;
        }

        public void setSystemGlobalUserData()
        {
            _SystemSaveData.setSystemGlobalUserData ();
        }

        /// <summary>
        /// Returns false without changes if system data is missing or the GUID is already recorded.
        /// A new GUID is added, BRONZE_001 is unlocked on each new egg, and SILVER_001 once the
        /// count reaches maxEverywheres; for example, with a maximum of 20, adding the 20th egg
        /// unlocks it.
        /// </summary>
        public Boolean addEasterEgg(Guid eggGuid, Int32 addnum=1)
        {
            if(_SystemSaveData != null){
                lock (LockObj) {
                    foreach (var eggID  in _SystemSaveData.EasterEggSaveDataList) {
                        if (eggGuid == eggID) {
                            return false;
                        }
                    }
                    _SystemSaveData.EasterEggSaveDataList.Add (eggGuid);

                    if (SingletonBehavior<Achievement>.Instance != null) {
                        SingletonBehavior<Achievement>.Instance.unlock (Achievement.ID.BRONZE_001);
                        if (SingletonBehavior<Achievement>.Instance.maxEverywheres <= getEasterEgg ()) {
                            SingletonBehavior<Achievement>.Instance.unlock (Achievement.ID.SILVER_001);
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        public Int32 getEasterEgg()
        {
            if(_SystemSaveData != null){
                // EasterEggは別途ロックする必要はないはず。本当に必要になったらロック追加
                return _SystemSaveData.EasterEggSaveDataList.Count;
            }
            return 0;
        }


        /// <summary>
        /// Prefers _FolderSaveData. After a game save both fields point to the same object, so the
        /// two sources agree then.
        /// </summary>
        public Int32 getPlayTime()
        {
            if(_FolderSaveData != null){
                return _FolderSaveData.PlayTime;
            }
            if(_MySaveData != null){
                return _MySaveData.PlayTime;
            }
            return 0;
        }

        /// <summary>
        /// Stored play time plus seconds elapsed since the last save, truncated to whole seconds:
        /// PlayTime 3600 with UpTime 5000.7 and LastSaveUpTimeSecond 4900.2 gives 3600 + 100 =
        /// 3700.
        /// </summary>
        public Int32 getNowPlayTime()
        {
            Int32 addTime = getPlayTime ();
            RealType nowTimeSec = Application.UpTimeSecond;

            addTime += (Int32)(nowTimeSec - GameManager.Instance.LastSaveUpTimeSecond);
            return addTime;
        }
        /// <summary>
        /// Splits seconds into hours, minutes and seconds: 3725 gives min 62, then hour 1, min 2,
        /// sec 5, formatted with "02" and "05". Above 999 hours the display is held at 999:59:59.
        /// </summary>
        public String getPlayTimeFormat(Int32 playTime, Guid msgID)
        {
            Int32 min = playTime / 60;
            Int32 hour = min / 60;
            min = min % 60;
            Int32 sec = playTime % 60;
            if (hour > 999) {
                hour = 999;
                min = 59;
                sec = 59;
            }
            String format = message.get(msgID);
            return String.Format(format, hour, min.ToString("D2"), sec.ToString("D2"));
        }

        /// <summary>
        /// Applies to both data objects, but only once when they are the same reference, as they
        /// are after a save or after a load adopts _MySaveData.
        /// </summary>
        public void overwriteFsmSaveDataState(Fsm overwriteFsm, String overwriteState)
        {
            if(_FolderSaveData != null){
                _FolderSaveData.overwriteFsmSaveDataState (overwriteFsm, overwriteState);
            }
            if(_MySaveData != null){
                if(_FolderSaveData != _MySaveData){//参照渡しのチェック
                    _MySaveData.overwriteFsmSaveDataState (overwriteFsm, overwriteState);
                }
            }
        }
        
        public void deleteFsmSaveDataState(Fsm overwriteFsm)
        {
            if(_FolderSaveData != null){
                _FolderSaveData.deleteFsmSaveDataState (overwriteFsm);
            }
            if(_MySaveData != null){
                if(_FolderSaveData != _MySaveData){//参照渡しのチェック
                    _MySaveData.deleteFsmSaveDataState (overwriteFsm);
                }
            }
        }

        /// <summary>
        /// Nothing is applied before system data exists.
        /// </summary>
        public void applayCameraOption(PlayerCamera target)
        {
            if (_SystemSaveData != null) {
                _SystemSaveData.applyCameraOption (target);
            }
        }

        protected override void doAwake()
        {
            _MySaveData = new SaveData();
            _FolderSaveData = new SaveData();
            _SystemSaveData = new SystemData();
            EnemySaveLoader = Util.getComponentInChildren<EnemySaveLoader> (GameObject);
            if (EnemySaveLoader == null) {
                GameObject saveLoaderObj = GameObject.create ("EnemySaveLoader");
                Util.connectParent (GameObject, saveLoaderObj, false);
                EnemySaveLoader = saveLoaderObj.createComponent<EnemySaveLoader> ();
            }
            EnemyStampSaveLoader = Util.getComponentInChildren<EnemyStampSaveLoader> (GameObject);
            if (EnemyStampSaveLoader == null) {
                GameObject saveLoaderObj = GameObject.create ("EnemyStampSaveLoader");
                Util.connectParent (GameObject, saveLoaderObj, false);
                EnemyStampSaveLoader = saveLoaderObj.createComponent<EnemyStampSaveLoader> ();
            }
        }

        protected override void doStart()
        {
            SaveService.BufferReserveSize = SaveBufferReserveSize;
        }

        protected override void doUpdate()
        {
            // Promotes a queued auto save one frame after the request, capturing game data now
            // while the write waits for the checks below.
            if (_SaveFileAutoRequestRequest) {
                _SaveFileAutoRequestRequest = false;
                SaveDataManager.Instance.saveFileAutoRequestExecute ();
            }
            // New writes and reads start only while the service is Idle; the flags of a busy frame
            // stay set and are retried next frame.
            if (SaveService.SaveState == SaveState.Idle)
            {
                // A pending auto save blocks an auto load through the else-if, and stays queued
                // until every character reports ready.
                if (_SaveFileAutoRequest)
                {
                    if (isAllCharacterReadyToSave) {
						_SaveFileAutoRequest = false;
						SaveDataManager.Instance.saveFileAuto();
                    }
                }
                else if (_LoadFileAutoRequest)
                {
                    _LoadFileAutoRequest = false;
                    SaveDataManager.Instance.loadFileAuto();
                }

                // Menu save and menu load are paired the same way: a waiting menu save keeps a
                // menu load from starting.
                if (_SaveFileMenuRequest)
                {
                    if (isAllCharacterReadyToSave) {
						_SaveFileMenuRequest = false;
						SaveDataManager.Instance.saveFileMenu();
                    }
                }
                else if (_LoadFileMenuRequest)
                {
                    _LoadFileMenuRequest = false;
                    SaveDataManager.Instance.loadFileMenu();
                }

                if (_LoadFileTitleRequest)
                {
                    _LoadFileTitleRequest = false;
                    SaveDataManager.Instance.loadFileTitle();
                }

                // System and birthday writes take priority over their loads in the same frame for
                // the same reason.
                if (_SaveFileSystemDataRequest)
                {
                    _SaveFileSystemDataRequest = false;
    				SaveDataManager.Instance.saveFileSystemData();
				}
                else if (_LoadFileSystemDataRequest)
                {
                    _LoadFileSystemDataRequest = false;
                    SaveDataManager.Instance.loadFileSystemData();
                }

                if (_SaveFileBirthdayDataRequest)
                {
                    _SaveFileBirthdayDataRequest = false;
                    SaveDataManager.Instance.saveFileBirthdayData();
                }
                else if (_LoadFileBirthdayDataRequest)
                {
                    _LoadFileBirthdayDataRequest = false;
                    SaveDataManager.Instance.loadFileBirthdayData();
                }
            }

            // Folder activations are processed every frame unless a load is in progress and the
            // service is still busy.
            if (SaveService.SaveState == SaveState.Idle ||
                (! LoadRequest)) {
                folderLoadUpdate ();
            }

			// Completion of any write. For about 0.1 s of accumulated frame time (around six
			// frames at 60 fps) the pause is released and the result is recorded each frame. After
			// that the temporary character data is cleared and either a system save is chained or,
			// if system data was the last write, the chain ends.
			if (_NowSaving && SaveService.SaveState == SaveState.Idle) {
				if (SaveRequestWait < 0.1f) {// 保存終了後の結果が欲しいユーザコールバックの呼び出しが早いため、
														   // Noneにした後、ウェイト→ユーザコールバックを呼んでその後、NowSavingを解除する
					GameManager.requestReleasePause(GameManager.PauseRequestType.Save);
					_SaveFileResult = SaveService.LastSaveResult;
					SaveRequestWait += Application.ElapsedSecond;
				} else {
                    clearTempCharacterSaveData ();
					SaveRequestWait = 0.0f;
					// In Chapter3 with the transition controller enabled, the game save is treated
					// as the last write, so no system save follows it.
					if(AAASceneTransitionController.EnableBehavior && GameManager.Instance.CurrentChapter == GameManager.ChapterNo.Chapter3){
						_IsSystemData = true;
					}
					if (!_IsSystemData) {
						saveFileSystemData();
					} else {
						_IsSystemData = false;
						_SaveFileResult = SaveService.LastSaveResult;

						if (_IsBirthdayData) {
							_BirthdaySaveData = null;
							_IsBirthdayData = false;
						}
						                        
						_NowSaving = false;
						              
						// Only a fully completed chain publishes the requesting object's name as
						// the last save point.
						LastSavePoint = LastSavePointRequest;

						MenuManager.Instance.fadeOutSavingIcon ();

						// The result is sent again only for saves that asked for it: menu saves
						// always, auto saves when isResultSend was true.
						if (_IsResultSend) {
							GameManager.Instance.requestReNetSendResult ();
						}
						_IsResultSend = false;
					}
				}
			}

            // The load state machine advances at most one state per frame; some states also wait
            // several frames on folder activation.
            if(LoadRequest)
            {
                switch (NowLoadingState)
                {
                    case LoadingState.SaveDataLoading:
                        // ロード中
                        // (SaveService.SaveState == SaveState.Idle ||
                        //  SaveService.SaveState == SaveState.FileBroken)でない場合はまだロード中
                        if (SaveService.SaveState != SaveState.Idle) return;

                        // Any result other than Success undoes what the load start did: clears
                        // LoadRequest and scene loading, unfreezes menus, hides the loading
                        // screen, releases the pause and fades back in.
                        _LoadFileMenuResult = SaveService.LastSaveResult;
                        if(SaveService.LastSaveResult != SaveResult.Success)
                        {
                            Console.WriteLine("ロードできませんでした "+SaveService.LastSaveResult.ToString());
                            LoadRequest = false;
                            GameManager.Instance.IsSceneLoading = false;
                            if (MenuManager.Instance != null)
                            {
                                MenuManager.Instance.requestUnfreezeMenuOpen_FromSceneTransition ();;
                            }
                            MenuManager.Instance.fadeOutNowLoadingScreen();
							GameManager.requestReleasePause(GameManager.PauseRequestType.Save);
                            if(SingletonBehavior<BlackOutManager>.Instance != null)
                            {
                                SingletonBehavior<BlackOutManager>.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.LoadGame);
                            }
                            GameManager.systemWwiseTrigger (241059418u);
                            return;
                        }

                        // System data loads end here without any scene work. On a version
                        // mismatch, defaults replace the loaded object and SaveResult.Version is
                        // reported; otherwise options are applied first, then the system data.
                        if(_IsSystemData)
                        {
                            _IsSystemData = false;
                            LoadRequest = false;
                            GameManager.Instance.IsSceneLoading = false;
                            if (MenuManager.Instance != null)
                            {
                                MenuManager.Instance.requestUnfreezeMenuOpen_FromSceneTransition ();
                            }
                            if(_SystemSaveData.Version != SystemSaveDataVersion){
                                //バージョンが違えば初期化
                                _LoadFileMenuResult = SaveResult.Version;
                                _SystemSaveData = new SystemData();
                            }else{
                                SingletonBehavior<OptionManager>.Instance.applySystemData();
                                _SystemSaveData.applySystemData ();
                            }
                            return;
                        }
                        else if(_IsBirthdayData)
                        {
                            _IsBirthdayData = false;
                            LoadRequest = false;
                            GameManager.Instance.IsSceneLoading = false;
                            if (MenuManager.Instance != null)
                            {
                                MenuManager.Instance.requestUnfreezeMenuOpen_FromSceneTransition ();
                            }
                            _BirthdaySaveData.loadBirthdayData ();
                            _BirthdaySaveData = null;
                            return;
                        }

                        // A save made from another start-up scene is refused; an empty
                        // StartUpScene in the data is accepted.
                        if(_MySaveData.StartUpScene != via.SceneManager.StartUpScene && _MySaveData.StartUpScene != ""){
                            _LoadFileMenuResult = SaveResult.Version;
                            Console.WriteLine("ロードできませんでした "+SaveService.LastSaveResult.ToString());
                            LoadRequest = false;
                            GameManager.Instance.IsSceneLoading = false;
                            MenuManager.Instance.fadeOutNowLoadingScreen();
                            GameManager.requestReleasePause(GameManager.PauseRequestType.Save);
                            if(SingletonBehavior<BlackOutManager>.Instance != null)
                            {
                                SingletonBehavior<BlackOutManager>.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.LoadGame);
                            }
                            GameManager.systemWwiseTrigger (241059418u);
                            if (MenuManager.Instance != null)
                            {
                                MenuManager.Instance.requestUnfreezeMenuOpen_FromSceneTransition ();;
                            }
                            return;
                        }

                        //バージョンが違ったらロードできない
                        if (_MySaveData.Version != SaveDataVersion)
                        {
                            _LoadFileMenuResult = SaveResult.Version;
                            Console.WriteLine("バージョンが違うためロードできませんでした "+SaveService.LastSaveResult.ToString());
                            LoadRequest = false;
                            GameManager.Instance.IsSceneLoading = false;
                            MenuManager.Instance.fadeOutNowLoadingScreen();
                            GameManager.requestReleasePause(GameManager.PauseRequestType.Save);
                            if(SingletonBehavior<BlackOutManager>.Instance != null)
                            {
                                SingletonBehavior<BlackOutManager>.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.LoadGame);
                            }
                            GameManager.systemWwiseTrigger (241059418u);
                            if (MenuManager.Instance != null)
                            {
                                MenuManager.Instance.requestUnfreezeMenuOpen_FromSceneTransition ();;
                            }
                            return;
                        }

						// Changes the render resolution when the load crosses between
						// found-footage and normal chapters: leaving found footage (unless
						// currently in FF050) requests FHD_1080, entering a found-footage chapter
						// other than FF050 requests HD_720.
						if (GameManager.Instance.isFoundFootage ()) {
							if (GameManager.Instance.CurrentChapter != GameManager.ChapterNo.FF050 && GameManager.Instance.ChapterData [_MySaveData.CurrentChapter].ChapterType != GameManager.ChapterType.FoundFootage) {
								if (CameraManager.Instance != null) {
									CameraManager.Instance.requestChangeResolution (AdaptiveResolutionControl.ResolutionTypeEnum.FHD_1080);
								}
							}
						} else {
							if (GameManager.Instance.ChapterData [_MySaveData.CurrentChapter].ChapterType == GameManager.ChapterType.FoundFootage) {
								if (_MySaveData.CurrentChapter != GameManager.ChapterNo.FF050) {
									if (CameraManager.Instance != null) {
										CameraManager.Instance.requestChangeResolution (AdaptiveResolutionControl.ResolutionTypeEnum.HD_720);
									}
								}
							}
						}
						GameManager.Instance.postEffectReset ();

						TipsManager.Instance.setLoadEndGameFlow(_MySaveData.GameFlowKindEnum, _MySaveData.GameFlowProgressiveNo);
						NowLoadingMovieManager.Instance.openNowLoadingMovie (_MySaveData.GameFlowKindEnum);
						_MySaveData.list2Dic();

						GameManager.Instance.enableSystemSceneActivater(false);
                        //WwiseサウンドセーブデータをWwiseSavableEventManagerに入れてここでロードするとWwiseSavableEventManagerが起動しない？ので、HookDispatcherの初めに処理するようにした
                        //読みに来たセーブデータの追加やDicトライまではHookDispatcherの前方（WwiseSavableEventManager）で
                        //GameManagerやそのほかのGameobjectを生成するのはHookDispatcherのあと

                        FsmManager.setPause(true);
                        MessageSystem.Instance.requestEndAllMessage();
                        GameManager.systemWwiseTrigger (2875699980u);
                        GameManager.systemWwiseTrigger (2255098653u);
                        // Environment culling is switched off for the duration of the load and
                        // back on in the Exit state.
                        if (EnvCullingController.Instance != null)
                        {
                            EnvCullingController.Instance.EnableEnvCulling = false;
                        }
                        if (EnvActivateManager.Instance != null)
                        {
                            EnvActivateManager.Instance.NeglectCulling = true;
                        }

                        GameManager.Instance.clearSystemSceneActivater ();
                        GameManager.Instance.megusuriEndRequest ();
						// If the current chapter's folder is found, it is deactivated and
						// RootClear waits for that. Otherwise the saved data is adopted as folder
						// data at once and folder reactivation starts.
						_CloseChapter = via.SceneManager.MainScene.findFolder(GameManager.Instance.getFolderName(GameManager.Instance.CurrentChapter));
						if(_CloseChapter != null){
							NowLoadingState = LoadingState.RootClear;
							FolderLoadRequestDic.Clear();
							GameManager.Instance.deactivateFolder(_CloseChapter);
						}else{
							NowLoadingState = LoadingState.RootLoading;
							_FolderSaveData = _MySaveData;
							_MySaveData.lightKindSet();
							FolderLoadRequestDic.Clear();
							_MySaveData.folderListDataLoad();
						}
                        ShellManager.Instance.resetShell ();// TipsManager.setLoadEndGameFlowの前に呼ぶとチップのNETHooksが初期化の影響でうまく動作しない
                        EnvCullingController.clearAllList ();
                        
                        break;
					// Polls each frame until the old chapter folder is inactive. The saved data
					// then becomes _FolderSaveData, the player alone is restored, the main camera
					// is moved to the player's pose, and the saved folders are requested.
					case LoadingState.RootClear:
						//フォルダ削除チェック
						if(!_CloseChapter.Active){
							System.GC.Collect();
                            _FolderSaveData = _MySaveData;
                            NowLoadingState = LoadingState.RootLoading;
                            _MySaveData.dataLoadPlayerOnly();
                            CameraManager cameraManager = SingletonBehavior<CameraManager>.Instance;
                            Camera camera = cameraManager.mainCamera;
                            if (camera != null) {
                                GameObject player = GameManager.getPlayer ();// playerはロードされているので
                                if (player != null) {
                                    camera.GameObject.Transform.Position = player.Transform.Position;
                                    camera.GameObject.Transform.Rotation = player.Transform.Rotation;
                                }
                            }
                            _MySaveData.lightKindSet();
                            FolderLoadRequestDic.Clear();
                            _MySaveData.folderListDataLoad();
                        }
                        
                        break;
                    // Waits until every requested folder has become Active and been removed from
                    // the dictionary, then requests the saved folder list a second time and waits
                    // again in RootLoading_2nd.
                    case LoadingState.RootLoading:
                        folderLoadUpdate ();
                        
                        if (FolderLoadRequestDic.Count == 0)
                        {
                            NowLoadingState = LoadingState.RootLoading_2nd;
                            _MySaveData.folderListDataLoad();
                        }
                        break;
                    case LoadingState.RootLoading_2nd:
                        folderLoadUpdate ();
                        
                        if (FolderLoadRequestDic.Count == 0)
                        {
                            //各コンポーネントにデータを受け取ってもらいたいので、一つ前のフレーム
                            if(_MySaveData.IsEnable)
                            {
                                _MySaveData.dataLoad();
                                GameManager.systemWwiseTrigger (241059418u);
								GameObject player = GameManager.getPlayer ();
								if (player != null) {// playerはロードされているので
									IPlayerOrder playerOrder = Util.getCharacterOrder<IPlayerOrder> (player);
									if (playerOrder != null) {
										playerOrder.setForbidTerrainMove (true);// 地形追従による恒久的な移動抑制ガードを追加
									}
									MovementController movementController = player.getComponent<MovementController> ();
									if (movementController != null) {
										movementController.IsFindTerrain = false;
									}
									MotionManager motionCtrl = player.getComponent<MotionManager> ();
									if (motionCtrl != null) {
										motionCtrl.restart ();// モーション再生再開
									}
									var gameMgr = GameManager.Instance;
									if (gameMgr != null) {// playerだけロードなので、プレイヤーの無敵付与やコリジョン変更
										gameMgr.sceneLoadPlayerCollisionUpdate (player);
									}
								}
                            }
                            NowLoadingState = LoadingState.Exit;
                        }
                        break;
                    // Clearing LoadRequest here lets getSaveData* record again and sends
                    // setSaveData* back to _FolderSaveData. IsSceneLoading stays true until the
                    // registered loadEndProc runs.
                    case LoadingState.Exit:
                        if (GameManager.Instance != null) {
							GameManager.Instance.enableSystemSceneActivater(true);
                            GameManager.Instance.resisterLoadEndEvent(loadEndProc);
                        }
                        Scene currentScene = via.SceneManager.CurrentScene;
						WwiseSavableEventManager.Instance.startScene( currentScene );
						if (GameManager.Instance.isGamePlayableScene () && AsyncLoadManager.Instance != null)
                        {//GameFlowFsm系でCheckLoadedComponentの時の動作
                            AsyncLoadManager.Instance.requestGameFlowCtrlActive();
                        }
                        LoadRequest = false;
                        if (EnvCullingController.Instance != null)
                        {
                            EnvCullingController.Instance.EnableEnvCulling = true;
                        }
                        if (EnvActivateManager.Instance != null)
                        {
                            EnvActivateManager.Instance.NeglectCulling = false;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Unregisters itself first so it runs once per load. It then undoes the load-time guards:
        /// terrain following is allowed again, FSMs are unpaused, the save pause is released and
        /// the screen fades in.
        /// </summary>
        private void loadEndProc()
        {
            if (GameManager.Instance != null) {
                GameManager.Instance.removeLoadEndEvent(loadEndProc);
                GameManager.Instance.IsSceneLoading = false;
            }
			MenuSound.triggerSystem ("SND_DF_STOP_SYSTEM_ID_TITLE_LOADING_LOOP");
			GameManager.systemWwiseTrigger (3415457250u);
			GameManager.systemWwiseTrigger (1812873523u);
			// ロード終了も念のためにロード開始時と同じ条件(移動不伝播ガードの追加)とする
			GameObject player = GameManager.getPlayer ();
			if (player != null) {
				IPlayerOrder playerOrder = Util.getCharacterOrder<IPlayerOrder> (player);
				if (playerOrder != null) {
					playerOrder.setForbidTerrainMove (false);// 地形追従による恒久的な移動抑制ガードを解除
				}
				MovementController movementController = player.getComponent<MovementController> ();
				if (movementController != null) {
					movementController.IsFindTerrain = true;
				}
			}
            FsmManager.setPause(false);
			// Game flow restarts only in playable scenes.
			if (GameManager.Instance.isGamePlayableScene ()) {// 仲間フォルダ等を考慮し、GamPlayableCuurenetScene相当
				GameFlowFsmManager.Instance.startGameFlow ();
			}
            VFXCullingZoneHelper.Instance.gatherInitialEffects();
			GameManager.requestReleasePause(GameManager.PauseRequestType.Save);
            if(SingletonBehavior<BlackOutManager>.Instance != null)
            {
                if (GameManager.Instance.isOldChapterFoundFootage ()) {
                    SingletonBehavior<BlackOutManager>.Instance.requestFadeIn_forEvent();
                }
                SingletonBehavior<BlackOutManager>.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.LoadGame);
            }
            NowLoadingMovieManager.Instance.closeNowLoadingMovie ();

        }

        /// <summary>
        /// Processes pending folder activations. Keys are collected first and removed afterwards,
        /// because removing entries from a Dictionary while enumerating it throws. Entries whose
        /// LoadRequest is already false are left in place; null folders are dropped.
        /// </summary>
        private void folderLoadUpdate() {
            List<String> removeList = new List<String> ();
			foreach(var requestData in FolderLoadRequestDic){
				if(requestData.Value.LoadRequest){
					if(requestData.Value.LoadFolder != null){
						if(requestData.Value.LoadFolder.Active){
							//通知するタイプのフォルダじゃなかったら強制ロードのときのみロード
							requestData.Value.LoadRequest = false;
							// With IsSave false, the folder is activated but its saved FSM state
							// is not applied.
							if(requestData.Value.IsSave){
								SaveDataManager.Instance.folderLoad(requestData.Value.LoadFolder);
							}

							//one door puzzleのUI表示制御にCameraObjectを使用しているのでCameraObjectリソースロード終了後にプレイヤーがカメラOBJ範囲内だった場合の不具合（PIA31871）解消のためLoadRequestをFalseにした直後に、他コンポーネントがハンドリング出来るようにremoveList→FolderLoadRequestDic.Remove(ForderName);
							removeList.Add(requestData.Key);
						}
					}else{
                        removeList.Add(requestData.Key);
                    }
				}
			}
			foreach(var forderName in removeList){
				FolderLoadRequestDic.Remove(forderName);
			}
        }

		// ロード時や戦闘時に向け、プレイヤー＆エネミーは引数無しでセーブデータに必要な情報を更新させる
		private void prepareToSaveCharacterData() {
			// Asks the player's order component, then each gathered enemy, to refresh its
			// save-relevant state before the data objects are written.
			GameObject player = GameManager.getPlayer ();
			if(player != null){
				ICharacterOrder characterOrder = Util.getCharacterOrder<ICharacterOrder> (player);// プレイヤー
				if(characterOrder != null){
					characterOrder.prepareToSave ();
				}
			}
			_SaveDataParams.gatherEnemySaveAllList ();
			foreach(var es in _SaveDataParams.EnemySaveAllList){// エネミー
				es.prepareToSave ();
			}
		}
		/// <summary>
		/// Temporary character data is cleared on _MySaveData once the save's result has been
		/// collected.
		/// </summary>
		private void clearTempCharacterSaveData() {
			_MySaveData.clearTempCharacterData();
		}

    }
}
