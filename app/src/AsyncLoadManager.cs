/*
 * Coordinates background resource loading as a singleton behavior. Chapter-flow controllers, keyed
 * scene-folder controllers and two AsyncLoadController slots are registered here, and the
 * completion queries combine their answers. Folders and prefabs waiting for standby sit in two
 * preceding lists and in a receiver list, and one CurrentStandbyAsset watches a single item at a
 * time. Each frame doUpdate runs procStanbyWiatList, which waits until the watched item is Ready
 * and then starts the next one: preceding prefabs first, then preceding folders, then receivers.
 * The public registration and queue methods lock on the singleton instance, but clearAllList and
 * the per-frame step do not.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
	public class AsyncLoadManager : SingletonBehavior<AsyncLoadManager>
		{
			/// <summary>
			/// Chapter-3 flow controllers. Activation and deactivation requests for C03 flows go to
			/// every entry, and isLoadEndChpaterFlowLoad needs each entry to have finished
			/// activating.
			/// </summary>
			public List<Cp3FlowLoadControl> Cp3FlowControl = new List<Cp3FlowLoadControl>();
			/// <summary>
			/// Chapter-4 counterpart of Cp3FlowControl, used for C04 flows.
			/// </summary>
			public List<Cp4FlowLoadControl> Cp4FlowControl = new List<Cp4FlowLoadControl>();

			/// <summary>
			/// Scene-folder controllers keyed by name. A request for a key that is not registered
			/// is silently ignored.
			/// </summary>
			public Dictionary<string, SceneFolderControl>	AnyTimeControl	= new Dictionary<string, SceneFolderControl>();

			/// <summary>
			/// Folders queued for priority standby. They are served only once
			/// PrecedingStandbyWaitList_Prefab is empty.
			/// </summary>
			public List<Folder> PrecedingStandbyWaitList = new List<Folder>();
			/// <summary>
			/// Prefabs queued for priority standby. They are served before any folder or receiver.
			/// </summary>
			public List<Prefab> PrecedingStandbyWaitList_Prefab = new List<Prefab>();

			/// <summary>
			/// Receivers whose LoadTarget is put on standby at normal priority. When
			/// ckStandbyWaitList runs, index 0 is treated as the one that just finished.
			/// </summary>
			public List<AsyncLoadReceiver> StandbyWaitList = new List<AsyncLoadReceiver>();

			public enum PriorityEnum
			{
				Primary,
				Secondary,
			}

			/// <summary>
			/// Reads through the singleton instance, so it returns null when no instance exists.
			/// </summary>
			public AsyncLoadController Primary
			{
				get
				{
					if (_Instance == null)
					{
						return (null);
					}

					return (_Instance.PrimaryCtlr);
				}
			}

			public AsyncLoadController Secondary
			{
				get
				{
					if (_Instance == null)
					{
						return (null);
					}

					return (_Instance.SecondaryCtlr);
				}
			}

			/// <summary>
			/// Filled by setControl. A null slot counts as finished in the completion checks.
			/// </summary>
			private AsyncLoadController PrimaryCtlr;
			private AsyncLoadController SecondaryCtlr;
			private Folder CurrentLoadFolder;

		/**
		 * アクティブ化を無視するか
		 */
		public bool NeglectActivateList { get; set; }


		#region -初期化-
		/// <summary>
		/// Activation checks are honoured unless a caller sets NeglectActivateList later.
		/// </summary>
		protected override void doAwake()
		{
			NeglectActivateList = false;
		}
		#endregion

		#region -フレーム-
		/// <summary>
		/// Runs the base update first, then advances the standby queue once per frame.
		/// </summary>
		protected override void doUpdate()
		{
			base.doUpdate();

			procStanbyWiatList();
		}

		/// <summary>
		/// The Primary slot is filled only once. A later Primary registration is logged and stored
		/// in the Secondary slot, overwriting it, and a Secondary registration always overwrites.
		/// Example: registering A, B and C as Primary leaves Primary=A and Secondary=C.
		/// </summary>
		public void setControl(PriorityEnum type, AsyncLoadController ctrl)
		{
			lock (_Instance)
			{
				switch (type)
				{
					case PriorityEnum.Primary :
						if (PrimaryCtlr == null)
						{
							PrimaryCtlr = ctrl;
						}
						else
						{
							debug.infoLine("[AsyncLoadManager]Primaryが既に設定されていたのでSecondaryに登録しました => "+ctrl.GameObject.Name);
							SecondaryCtlr = ctrl;
						}
						break;

					case PriorityEnum.Secondary :
						SecondaryCtlr = ctrl;
						break;

					default :
						break;
				}
			}
		}


		#region -Chapterコントローラーのリスト操作系-
		/// <summary>
		/// Adds only if the controller is absent, so repeated registration leaves one entry.
		/// Removing a controller that is not in the list does nothing.
		/// </summary>
		public void addCp3FlowControlList(Cp3FlowLoadControl ctrl)
		{
			lock (_Instance)
			{
				if (!Cp3FlowControl.Contains(ctrl))
				{
					Cp3FlowControl.Add(ctrl);
				}
			}
		}

		public void removeCp3FlowControlList(Cp3FlowLoadControl ctrl)
		{
			lock (_Instance)
			{
				if (Cp3FlowControl.Contains(ctrl))
				{
					Cp3FlowControl.Remove(ctrl);
				}
			}
		}

		public void addCp4FlowControlList(Cp4FlowLoadControl ctrl)
		{
			lock (_Instance)
			{
				if (!Cp4FlowControl.Contains(ctrl))
				{
					Cp4FlowControl.Add(ctrl);
				}
			}
		}

		public void removeCp4FlowControlList(Cp4FlowLoadControl ctrl)
		{
			lock (_Instance)
			{
				if (Cp4FlowControl.Contains(ctrl))
				{
					Cp4FlowControl.Remove(ctrl);
				}
			}
		}

		/**
		 * ボタンシークエンスのコントローラーに起動リクエストを出す
		 * @notice	OnPlegGeneralResorceLoadFinishから呼ぶ
		 */
		public void requestGameFlowCtrlActive()
		{
			// A TempMainGameFlow other than None takes precedence over CurrentMainGameFlow.
			// Without a GameFlowFsmManager instance nothing happens.
			if(GameFlowFsmManager.Instance != null){
				var fKind = GameFlowFsmManager.Instance.CurrentMainGameFlow;
				if(GameFlowFsmManager.Instance.TempMainGameFlow != GameFlowFsmManager.GameFlowKindEnum.None) fKind = GameFlowFsmManager.Instance.TempMainGameFlow;
				requestGameFlowCtrlActive(fKind);
			}
		}


		/// <summary>
		/// Records kind as the current main flow and activates the AnyTimeControl entry named
		/// GameFlowName[(int)kind], which is a no-op if that name is unregistered. For C03 and C04
		/// flows it then asks every controller in the matching chapter list to activate for kind.
		/// </summary>
		public void requestGameFlowCtrlActive(GameFlowFsmManager.GameFlowKindEnum kind)
		{
			if(GameFlowFsmManager.Instance == null) return;
			lock (_Instance)
			{
				if(GameFlowFsmManager.Instance.CurrentMainGameFlow != kind)
				{
					GameFlowFsmManager.Instance.CurrentMainGameFlow = kind;
				}
				requestActivate(GameFlowFsmManager.Instance.GameFlowName[(int)kind], true);

				switch (kind)
				{
					/* ボタンシークエンスの起動 */
					case GameFlowFsmManager.GameFlowKindEnum.C03_1_Main:
					case GameFlowFsmManager.GameFlowKindEnum.C03_2_Main:
					case GameFlowFsmManager.GameFlowKindEnum.C03_3_Main:
					case GameFlowFsmManager.GameFlowKindEnum.C03_4_Main:
					case GameFlowFsmManager.GameFlowKindEnum.C03_5_Main:
						foreach (var item in Cp3FlowControl)
						{
							item.requestActivate(kind);
						}
						break;
					case GameFlowFsmManager.GameFlowKindEnum.C04_1_Main:
					case GameFlowFsmManager.GameFlowKindEnum.C04_2_Main:
					case GameFlowFsmManager.GameFlowKindEnum.C04_3_Main:
						foreach (var item in Cp4FlowControl)
						{
							item.requestActivate(kind);
						}
						break;

					// C02ではACの有効化を個別に行うのでここでやらない
					default:
						break;
				}
			}
		}

		/**
		 * 一応ですが無効可のリクエストを渡す口を用意しておきます。中身は全部です。
		 * @notice	リソースロード途中の場合があります
		 */
		public void requestCurrentGameFlowCtrldeActive()
		{
			if(GameFlowFsmManager.Instance == null) return;
			lock (_Instance)
			{
				var fKind = GameFlowFsmManager.Instance.CurrentMainGameFlow;
				// The list is chosen from the recorded CurrentMainGameFlow, so this deactivates
				// whatever requestGameFlowCtrlActive last set. Flows outside C03 and C04 get no
				// request.
				switch (fKind)
				{
					case GameFlowFsmManager.GameFlowKindEnum.C03_1_Main:
					case GameFlowFsmManager.GameFlowKindEnum.C03_2_Main:
					case GameFlowFsmManager.GameFlowKindEnum.C03_3_Main:
					case GameFlowFsmManager.GameFlowKindEnum.C03_4_Main:
					case GameFlowFsmManager.GameFlowKindEnum.C03_5_Main:
						foreach (var item in Cp3FlowControl)
						{
							item.requestdeActivateCurrentScene();
						}
						break;
					case GameFlowFsmManager.GameFlowKindEnum.C04_1_Main:
					case GameFlowFsmManager.GameFlowKindEnum.C04_2_Main:
					case GameFlowFsmManager.GameFlowKindEnum.C04_3_Main:
						foreach (var item in Cp4FlowControl)
						{
							item.requestdeActivateCurrentScene();
						}
						break;

					default:
						break;
				}
			}
		}
		#endregion

		#region -AnytObjコントローラーのリスト操作系-
		/// <summary>
		/// The first controller registered under a key stays. A later add with the same key is
		/// ignored rather than replacing it.
		/// </summary>
		public void addAnyTimeControlList(string key, SceneFolderControl ctrl)
		{
			lock (_Instance)
			{
				if (!AnyTimeControl.ContainsKey(key))
				{
					AnyTimeControl.Add(key, ctrl);
				}
			}
		}

		public void removeAnyTimeControlList(string key)
		{
			lock (_Instance)
			{
				if (AnyTimeControl.ContainsKey(key))
				{
					AnyTimeControl.Remove(key);
				}
			}
		}

		/// <summary>
		/// requestStandby, requestActivate, requestLoad and requestUnLoad all forward to the
		/// controller under key, and each does nothing for an unknown key.
		/// </summary>
		public void requestStandby(string key, bool flag)
		{
			lock (_Instance)
			{
				if (AnyTimeControl.ContainsKey(key))
				{
					AnyTimeControl[key].requestStandby(flag);
				}
			}
		}

		public void requestActivate(string key, bool flag)
		{
			lock (_Instance)
			{
				if (AnyTimeControl.ContainsKey(key))
				{
					AnyTimeControl[key].requestActivate(flag);
				}
			}

		}

		public void requestLoad(string key)
		{
			lock (_Instance)
			{
				if (AnyTimeControl.ContainsKey(key))
				{
					AnyTimeControl[key].requestLoad();
				}
			}
		}

		public void requestUnLoad(string key)
		{
			lock (_Instance)
			{
				if (AnyTimeControl.ContainsKey(key))
				{
					AnyTimeControl[key].requestUnLoad();
				}
			}
		}

		/// <summary>
		/// An unknown key reports true, the same answer as an active scene.
		/// </summary>
		public bool isActiveControlScene(string key)
		{
			if (AnyTimeControl.ContainsKey(key))
			{
				 return(AnyTimeControl[key].isActive());
			}
			return (true);
		}
		#endregion

		#region -参照リスト系-
		/// <summary>
		/// Queues the prefab only once. If nothing is being watched it starts at once with
		/// priority; otherwise procStanbyWiatList starts it after the current item is Ready.
		/// </summary>
		public void requestPrecedingLoad(Prefab prefab)
		{
			lock (_Instance)
			{
				if (!PrecedingStandbyWaitList_Prefab.Contains(prefab))
				{
					PrecedingStandbyWaitList_Prefab.Add(prefab);
					if(CurrentStandby.isEmpty)	CurrentStandby.requestStandby(prefab,true);
				}
			}
		}

		/// <summary>
		/// Same flow for folders, which wait behind any queued preceding prefabs.
		/// </summary>
		public void requestPrecedingLoad(Folder folder)
		{
			lock (_Instance)
			{
				if (!PrecedingStandbyWaitList.Contains(folder))
				{
					PrecedingStandbyWaitList.Add(folder);
					if(CurrentStandby.isEmpty)	CurrentStandby.requestStandby(folder,true);
				}
			}
		}

		/// <summary>
		/// If the cancelled item is the one being watched, watching moves straight to the next
		/// queued item.
		/// </summary>
		public void cancelPrecedingLoad(Prefab prefab)
		{
			lock (_Instance)
			{
				if (PrecedingStandbyWaitList_Prefab.Contains(prefab))
				{
					PrecedingStandbyWaitList_Prefab.Remove(prefab);
					if(CurrentStandby.isExistence(prefab))	updateCurrentLoadFolder();
				}
			}
		}

		public void cancelPrecedingLoad(Folder folder)
		{
			lock (_Instance)
			{
				if (PrecedingStandbyWaitList.Contains(folder))
				{
					PrecedingStandbyWaitList.Remove(folder);
					if(CurrentStandby.isExistence(folder))	updateCurrentLoadFolder();
				}
			}
		}

		/// <summary>
		/// Receivers start at normal priority. While something else is watched, the receiver only
		/// waits in the list.
		/// </summary>
		public void addStandbyWaitList(AsyncLoadReceiver alr)
		{
			lock (_Instance)
			{
				if (!StandbyWaitList.Contains(alr))
				{
					StandbyWaitList.Add(alr);
					if(CurrentStandby.isEmpty)	CurrentStandby.requestStandby(alr.LoadTarget);
				}
			}
		}

		/// <summary>
		/// Clears the target's Standby flag even for a receiver that was never queued. If that
		/// target was being watched, the next queued item takes over.
		/// </summary>
		public void removeStandbyWaitList(AsyncLoadReceiver alr)
		{
			lock (_Instance)
			{
				alr.LoadTarget.Standby = false;
				if (StandbyWaitList.Contains(alr))
				{
					StandbyWaitList.Remove(alr);
				}
				if(CurrentStandby.isExistence(alr.LoadTarget))	updateCurrentLoadFolder();
			}
		}
		#endregion

		#region -コントローラーリストの初期化系-
			// アプリケーション再起動時に使用
			// ※本来であれば、コルーチンの停止を含め監視系の影響を排除した状態でこの処理を行った方が良い
			public void clearAllList()
			{
				// AnyTimeControl and the controllers are left as they were.
				Cp3FlowControl.Clear();
				Cp4FlowControl.Clear();
				PrecedingStandbyWaitList.Clear();
				PrecedingStandbyWaitList_Prefab.Clear();
				StandbyWaitList.Clear();
				CurrentStandby.clear();
			}
		#endregion

		#region -Loadの完了判定-
		// アクティブ化リストの確認
		public bool isLoadAllEndActiveList()
		{
			// With NeglectActivateList set, the activation list counts as finished without asking
			// the controllers.
			if(NeglectActivateList)	return true;

			bool pflag = false;
			bool sflag = false;

			// A missing controller counts as done, and both slots must report done for a true
			// result.
			if (PrimaryCtlr != null)
			{
				pflag = PrimaryCtlr.isLoadAllEndActiveList();
			}
			else
			{
				pflag = true;
			}

			if (SecondaryCtlr != null)
			{
				sflag = SecondaryCtlr.isLoadAllEndActiveList();
			}
			else
			{
				sflag = true;
			}

			if(pflag && sflag)	return(true);

			return (false);
		}

		// スタンバイリストの確認
		public bool isLoadAllEndStandbyList()
		{
			// Any queued standby item makes the answer false before the controllers are asked.
			// NeglectActivateList is not consulted here.
			bool pflag = false;
			bool sflag = false;

			// リストチェック
			if(StandbyWaitList.Count > 0 || PrecedingStandbyWaitList.Count > 0 || PrecedingStandbyWaitList_Prefab.Count > 0)	return false;

			if (PrimaryCtlr != null) 
			{
				pflag = PrimaryCtlr.isLoadAllEndStandbyList();
			}
			else
			{
				pflag = true;
			}

			if (SecondaryCtlr != null)
			{
				sflag = SecondaryCtlr.isLoadAllEndStandbyList();
			}
			else
			{
				sflag = true;
			}

			if(pflag && sflag)	return(true);

			return (false);
		}

		/*
		 * アクティブ化関連の終了判定
		 */
		public bool isActivateEndAllAsyncFolder()
		{
			bool pflag = false;
			bool sflag = false;

			// Needs both the controllers' activation lists and every chapter-flow controller to be
			// done.
			pflag = isLoadAllEndActiveList();

			sflag = isLoadEndChpaterFlowLoad();

			if(pflag && sflag)return (true);

			return (false);
		}

		/*
		 * 非同期ロードが完遂したかどうかを判定して返す
		 */
		public bool isLoadEndAsyncFolder()
		{
			// NeglectActivateList also skips the standby check here, not only the activation
			// check.
			if(NeglectActivateList)	return true;

			bool aflag = false;
			bool sflag = false;

			// アクティブ化リスト
			aflag = isActivateEndAllAsyncFolder();

			// スタンバイリスト
			sflag = isLoadAllEndStandbyList();

			if(aflag && sflag)	return (true);

			return (false);
		}

		// ChpaterFlowコントローラーのアクティブ化確認
		private bool isLoadEndChpaterFlowLoad()
		{
			// Empty chapter lists give true. The first unfinished controller in either list makes
			// the result false.
			bool isAllActivated = true;

			foreach (var item in Cp3FlowControl)
			{
				if (!item.isActivateEndCurrentFolder())
				{
					isAllActivated = false;
					break;
				}
			}

			foreach (var item in Cp4FlowControl)
			{
				if (!item.isActivateEndCurrentFolder())
				{
					isAllActivated = false;
					break;
				}
			}

			return (isAllActivated);
		}
		#endregion
		#endregion

		#region -スタンバイリストの制御-
		/**
		 * 参照リストの消し込み管理
		 */
		private void procStanbyWiatList()
		{
			// 何もリストに何もない
			if (CurrentStandby.isEmpty)
			{
				return;
			}

			// スタンバイ扱いになっていない
			if (!CurrentStandby.isStandby())
			{
				// The watched item's Standby flag was cleared elsewhere, so watching moves to the
				// next queued item. If nothing is queued the asset is cleared, and with F and P
				// both null, isReady below reports true.
				updateCurrentLoadFolder();
			}

			// ロードが終わっていない
			if (!CurrentStandby.isReady())
            		{

				return;
			}

			/* --- ※ロードが終わっているChere -- */
			bool wasPriority = CurrentStandby.isPriority;
			bool startedPreceding = ckPrecedingStandbyWaitList();

			if (!startedPreceding)
			{
				if (wasPriority) updateCurrentLoadFolder();
				else ckStandbyWaitList();
			}
		} 

		/// <summary>
		/// Returns true once it has put a preceding item on standby. A finished priority prefab is
		/// taken to be the prefab head and removed with RemoveAt(0). A finished priority folder is
		/// removed by reference while prefabs wait, and from the head otherwise. After a
		/// non-priority completion nothing is removed, and the prefab head, or else the folder
		/// head, is started. Example: prefabs [A, B] with A finished becomes [B], B is watched and
		/// true is returned.
		/// </summary>
		private bool ckPrecedingStandbyWaitList()
		{
			bool fflag = false;
			if(CurrentStandby.isPriority)	fflag = true;

			// 完了したのがFolderでPrefab待ちがある場合は、Folderを先に消し込む
			if(fflag && CurrentStandby.F != null && PrecedingStandbyWaitList_Prefab.Count > 0)
			{
				PrecedingStandbyWaitList.Remove(CurrentStandby.F);
				fflag = false;
			}

			// Prefab参照リスト
			if (PrecedingStandbyWaitList_Prefab.Count > 0)
			{
				if(fflag){
					PrecedingStandbyWaitList_Prefab.RemoveAt(0);

					if(PrecedingStandbyWaitList_Prefab.Count > 0)
					{
						CurrentStandby.requestStandby(PrecedingStandbyWaitList_Prefab[0], true);
						return true;
					}
				}else{
					CurrentStandby.requestStandby(PrecedingStandbyWaitList_Prefab[0], true);
					return true;
				}

				CurrentStandby.clear ();	// Instanceが存在するので現時点ではクリア処置をして後続へ
				// Resetting the flag makes the folder list below start its head instead of
				// removing it.
				fflag = false;
			}

			// Folder参照リスト
			if (PrecedingStandbyWaitList.Count > 0)
			{
				if(fflag){
					PrecedingStandbyWaitList.RemoveAt(0);

					if (PrecedingStandbyWaitList.Count > 0)		// 次の参照リストがある
					{
						CurrentStandby.requestStandby(PrecedingStandbyWaitList[0], true);
						return true;
					}else{
						// The last priority folder is done, so the asset is cleared and false
						// returned, letting the caller move on to the receiver list.
						CurrentStandby.clear();
					}
				}else{
					CurrentStandby.requestStandby(PrecedingStandbyWaitList[0], true);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Drops index 0 as the receiver whose target just became Ready, re-sorts the rest and
		/// watches the new head at normal priority. When the list empties, a waiting preceding
		/// prefab, or else folder, is started instead.
		/// </summary>
		private void ckStandbyWaitList()
		{
			if (StandbyWaitList.Count > 0)
			{
				StandbyWaitList.RemoveAt(0);

				if (StandbyWaitList.Count > 0)		// 次の参照リストがある
				{
					// 先頭は時点でGameObjectをもっていたら先頭に持ってくる
					StandbyWaitList.	Sort(
												(AsyncLoadReceiver a, AsyncLoadReceiver b)	=>
												{
													// Sorting uses b minus a, so isActiveList is ordered
													// largest first: a receiver with 1 comes before one
													// with 0. List.Sort is not stable, so receivers with
													// equal values may change order.
													return b.isActiveList - a.isActiveList;
												});

					CurrentStandby.requestStandby(StandbyWaitList[0].LoadTarget);
				}
				else	// 次の参照リストはない場合
				{
					CurrentStandby.clear ();	// Instanceが存在するので現時点ではクリア処置をして後続へ

					// スタンバイフラグがたっている、予約リストはここで消化しちゃう
					if (PrecedingStandbyWaitList_Prefab.Count > 0)
					{
						CurrentStandby.requestStandby(PrecedingStandbyWaitList_Prefab[0], true);
					}
					else if(PrecedingStandbyWaitList.Count > 0)
					{
						CurrentStandby.requestStandby(PrecedingStandbyWaitList[0], true);
					}

					return;

				}
			}
		}

		/// <summary>
		/// Restarts watching without removing anything, in the usual order: preceding prefab head,
		/// preceding folder head, then receiver head. With all three lists empty the asset is
		/// cleared. The log records the item being replaced.
		/// </summary>
		private void updateCurrentLoadFolder()
		{
			debug.infoLine("[Mark]イレギュラー処理実行 = "+CurrentStandby.output());
				// スタンバイフラグがたっている、予約リストはここで消化しちゃう
				if (PrecedingStandbyWaitList_Prefab.Count > 0)
				{
					CurrentStandby.requestStandby(PrecedingStandbyWaitList_Prefab[0], true);
					return;
				}
				else if (PrecedingStandbyWaitList.Count > 0)
				{
					CurrentStandby.requestStandby(PrecedingStandbyWaitList[0], true);
					return;
				}
				else if (StandbyWaitList.Count > 0)
				{
					CurrentStandby.requestStandby(StandbyWaitList[0].LoadTarget);
					return;
				}

			// ロードリクエストアイテムがない場合はからにしておく
			CurrentStandby.clear();
		}

		/**
		 * 内部監視制御アセット
		 */
		private CurrentStandbyAsset CurrentStandby = new CurrentStandbyAsset();
		/// <summary>
		/// Holds at most one watched item, because each requestStandby nulls both F and P before
		/// setting one. isPriority marks items that came from the preceding lists.
		/// </summary>
		public class CurrentStandbyAsset
		{
			public bool isPriority = false;
			public Folder F = null;
			public Prefab P = null;

			private bool exectuteTime	= false;
			private float calcTimer		= 0.0f;

			/// <summary>
			/// Text for debug logs: the folder path, else the prefab resource path, else "Empty".
			/// </summary>
			public string output()
			{
				if(F != null)	return(F.Path+"  (Folder)");
				if(P != null)	return(P.ResourcePath+"  (Prefab)");

				return("Empty");
			}

			/// <summary>
			/// Compares with ==. Callers use it to tell whether a cancelled or removed item is the
			/// one being watched.
			/// </summary>
			public bool isExistence(Folder folder)
			{
				if(F == folder)	return true;

				return(false);
			}

			public bool isExistence(Prefab prefab)
			{
				if(P == prefab)	return true;

				return(false);
			}

			// フォルダー依存
			public void requestStandby(Folder folder, bool priority = false)
			{
				// Setting Standby to true on the item starts its load. A null argument only leaves
				// F and P null.
				F = null;
				P = null;

				if(folder != null)
				{
					F = folder;
					F.Standby = true;	// ロード関連をトリガー
					isEmpty = false;
					isPriority = priority;
					calcTimer = 0.0f;
				}
			}

			// プレハブ依存
			public void requestStandby(Prefab prefab, bool priority = false)
			{
				F = null;
				P = null;

				if(prefab != null)
				{
					P = prefab;
					P.Standby = true;	// ロード関連をトリガー
					isEmpty = false;
					isPriority = priority;
					calcTimer = 0.0f;
				}
			}

			/// <summary>
			/// A null slot counts as satisfied, so with nothing set this returns true. Otherwise it
			/// mirrors the set item's Standby flag.
			/// </summary>
			public bool isStandby()
			{
				bool fflag = false;	// Folder
				if(F != null){
					if (F.Standby) fflag = true;
				}else{
					fflag = true;
				}

				bool pflag = false;	// Prefab
				if(P != null){
					if (P.Standby) pflag = true;
				}else{
					pflag = true;
				}

				if(pflag && fflag)	return (true);
				return (false);
			}

			/// <summary>
			/// Same rule with Ready, so an asset holding no item is treated as ready.
			/// </summary>
			public bool isReady()
			{
				bool fflag = false;	// Folder
				if(F != null){
					if (F.Ready) fflag = true;
				}else{
					fflag = true;
				}

				bool pflag = false;	// Prefab
				if(P != null){
					if (P.Ready) pflag = true;
				}else{
					pflag = true;
				}

				if(pflag && fflag)	return (true);
				return (false);
			}

			/// <summary>
			/// Resets only this asset. The Standby flag of the item it held is left unchanged.
			/// </summary>
			public void clear()
			{
				debug.infoLine("[AsyncLoadManager] Clear CurrentStandbyAsset");
				F = null;
				P = null;
				isEmpty = true;
				isPriority = false;
			}

			/// <summary>
			/// True until a non-null item is requested and again after clear. The enqueue methods
			/// check it to decide whether a new item can start at once.
			/// </summary>
			public bool isEmpty = true;
		}
		#endregion
	}
}
