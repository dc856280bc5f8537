/*
 * Runs the game-wide singleton that other behaviors reach through
 * SingletonBehavior<GameManager>.Instance. It owns the current chapter, a pause bitmask, rank
 * points, the game-over and clear-reward sequences, an item-highlight effect and an online upload
 * flow. doUpdate drives it each frame: it flushes deferred folder deactivations, steps the
 * chapter-jump, player-change and highlight logic, then runs game over, clear rewards and the
 * network phases. chapterJumpRequest only records what to close, what to open and where to spawn,
 * and chapterJumpUpdate finishes the jump over later frames by waiting on folder Active flags.
 * Pause requests from any caller merge into one mask, which applyPause applies once per change
 * from the main scene's OnUpdate.
 */
using System;
using System.Collections.Generic;


namespace app
{
	/// <summary>
	/// Static helpers below, such as requestPause, setUpdateSelf and getUpdateSelf, read the shared
	/// instance through SingletonBehavior&lt;GameManager&gt;._Instance. When it is null they skip
	/// their work or fall back to direct object access, so they can be called before this behavior
	/// exists.
	/// </summary>
	[via.attribute.DescriptionAttribute("ゲームマネージャー")]
	[via.attribute.MenuCategoryAttribute("Behavior/System/")]
	[via.attribute.UpdateOrderAttribute(-110)]
	//ゲーム全体を管理する
	public class GameManager :
		SingletonBehavior<GameManager>
	{
		//=========================================
		//定数定義
		//=========================================
		private const float GameOverFadeSec = 1.0f;         //ゲームオーバーのフェードアウトにかかる時間

		//=========================================
		//メンバー変数
		//=========================================
		private static object LockObj = new object();

		/// <summary>
		/// checkGameOver turns NormalGame into Gameover when the game-over flag is set, and
		/// gameOverUpdate only runs while the mode is Gameover. loadInit and doAwake set the mode
		/// back to NormalGame.
		/// </summary>
		public enum GameMode
		{
			Title = 0,
			Gameover,                           //プレイヤーが死亡した
			NormalGame,                         //通常プレイ中
			Extra00,                            //特殊な制御が必要な状態
			Extra01,                            //特殊な制御が必要な状態
		}

		//メインゲーム部分のみのモード
		[via.attribute.HideAttribute]
		public GameManager.GameMode NowGameMode;

		/// <summary>
		/// Set in nextChapterJumpRequest when leaving the boot logo: true when the save manager
		/// reports no system data to use, false when it has some. It is only updated while
		/// AAASceneTransitionController.EnableBehavior is on.
		/// </summary>
		[via.attribute.HideAttribute]
		public bool IsFirstBoot = false;     //ニューゲーム選択時にtrueにする

		/// <summary>
		/// While this is false, requestReNetSendResult returns at once, so no upload sequence is
		/// ever queued.
		/// </summary>
		[via.attribute.HideAttribute]
		public bool IsEnableReNet = false;    //REnetのアクセス機能

		//=========================================
		//ローディング関連
		//ゲーム開始時にローディング中のムービー(ローディング画面)が再生中ならここに格納する
		[via.attribute.HideAttribute]
		public via.movie.Movie PlayingMovie;

		//ローディング画面を非表示にしリクエストがあったとき再生を止める
		[via.attribute.HideAttribute]
		public bool IsLoadingEndMovieEnd = false;

		//フルスクリーン再生用
		[via.attribute.HideAttribute]
		public via.GameObject FullMovieScreen;

		//=========================================
		//タイトル:GameOver用ビデオ再生制御系
		[via.attribute.HideAttribute]
		public VideoControl TitleMovieControl = null;

		//=========================================
		//プレイヤー状態とゲーム制御系
		private bool NotDispLoadingGUI = false;     //ローディングGUIを出さずにシーン遷移した時にtrue

		//=========================================
		//スタート地点をデバッグメニュで指定し再起動した時
		private bool DebugChapterJump = false;

		//タイトルスクリーン表示用
		private MenuHandle TitleScreenHandle = null;

		//起動時のロゴ・タイトル表示制御
		private bool IsBootLogoDisp = true;
		/// <summary>
		/// While true, doUpdate keeps polling for the BootFlow folder and menu setup. The first
		/// pass shows the boot logo; any later pass, after IsTitleReturn re-arms the flag, jumps to
		/// the Title chapter. The flag clears once either has happened.
		/// </summary>
		private bool IsTitleDisp = true;

		//=========================================
		//マスターシーンに章が格納されているか
		[via.attribute.HideAttribute]
		public bool IsMasterScene = false;

		//=========================================
		//ポーズ関連

		public enum PauseRequestType
		{
			/// <summary>
			/// Each value is a separate bit, so several systems can hold a pause at once.
			/// requestPause ORs a bit into CurrentPause, requestReleasePause clears it, and the
			/// game stays paused until every bit is gone. Example: MenuPause (4) plus ChapterJump
			/// (512) gives 516; releasing ChapterJump leaves 4, so the game is still paused.
			/// </summary>
			None = 0,
			Title = 1,
			MenuSub = 2,
			MenuPause = 4,
			GameOver = 8,
			DebugCamera = 16,
			Dip = 32,
			Save = 64,
			FSM = 128,
			SceneActivater = 256,
			ChapterJump = 512,
			Credit = 1024,
			DebugGlobalVal = 4096,
		}

		//ポーズ用変数
		public bool IsPauseTriggerON { get; private set; }
		/// <summary>
		/// IsPauseTriggerON and this flag are edge flags recomputed at the top of every doUpdate.
		/// ON is true only for the frame in which the mask went from zero to non-zero, and OFF only
		/// for the frame in which it went back to zero.
		/// </summary>
		public bool IsPauseTriggerOFF { get; private set; }

		/// <summary>
		/// Bitmask of the PauseRequestType values currently held. requestPause and
		/// requestReleasePause write it under the instance lock, and IsPause reads it.
		/// </summary>
		private uint CurrentPause = (uint)PauseRequestType.None;
		/// <summary>
		/// Copy of CurrentPause taken after the trigger check in doUpdate, so the next frame can
		/// compare against it.
		/// </summary>
		private uint OldCurrentPause = (uint)PauseRequestType.None;
		/// <summary>
		/// True whenever any pause bit is held, whichever system asked for it.
		/// </summary>
		public bool IsPause
		{
			get
			{
				if (CurrentPause != (uint)PauseRequestType.None)
				{
					return true;
				}
				else
				{
					return false;
				}
			}

			set
			{
				_IsPause = value;
			}
		}
		private bool _IsPause = false;
		//ポーズ状態変更要求
		private bool IsRequestPauseChange = false;


		//=========================================
		//プレイ時間計測用、セーブデータから引き継ぐ。
		[via.attribute.HideAttribute]
		public float LastSaveUpTimeSecond = 0.0f;
		/// <summary>
		/// Reset to via.Application.UpTimeSecond on a new game and whenever a jump or a split scene
		/// load finishes. Subtracting it from the current up time gives the seconds spent in the
		/// current chapter.
		/// </summary>
		[via.attribute.HideAttribute]
		public float ChapterPlayTime = 0.0f;    //章開始時の時間

		//=========================================
		//ゲームオーバー状態
		private bool IsGameOver = false;

		//=========================================
		//パラメータ要素
		public enum Difficulty
		{
			/// <summary>
			/// Used as an index into DifficultyParamTbl and passed by number to the rich presence
			/// context. Both therefore rely on the order Easy=0, Normal=1, Hard=2.
			/// </summary>
			Easy = 0,
			Normal,
			Hard,
		}

		/// <summary>
		/// Setting this also casts the value to Richpresence.ContextType and pushes it, so Easy
		/// becomes ContextType value 0. RankPoint keeps its value until the next addRankPointDirect
		/// clamps it into the new difficulty's range.
		/// </summary>
		public Difficulty gameDifficulty {
			get
			{
				return this.GameDifficulty;

			}
			set
			{
				this.GameDifficulty = value;
				SingletonBehavior<Richpresence>.Instance.setStatement((Richpresence.ContextType)value);

			}
		}

		/// <summary>
		/// One row of DifficultyParamTbl. DefPoint is the rank a new game starts from, and MinPoint
		/// and MaxPoint bound every later change. The ranges run on from each other (0-2999,
		/// 3000-6999, 7000-9999), so getGameRank's thousands digit is 0-2 on Easy, 3-6 on Normal
		/// and 7-9 on Hard.
		/// </summary>
		public class DifficultyParamClass
		{

			public float DefPoint;              //初期値
			public float MinPoint;              //最低値
			public float MaxPoint;              //最大値

			public DifficultyParamClass(float defpoint, float minpoint, float maxpoint)
			{
				this.DefPoint = defpoint;
				this.MinPoint = minpoint;
				this.MaxPoint = maxpoint;
			}
		};

		//難易度項目ごとの設定
		private DifficultyParamClass[] DifficultyParamTbl = {
		new DifficultyParamClass(1500.0f,       0.0f,    2999.0f),                  //Easy
		new DifficultyParamClass(4800.0f,    3000.0f,    6999.0f),                  //Normal
		new DifficultyParamClass(8500.0f,    7000.0f,    9999.0f),                  //Hard
		};

		//難易度
		protected Difficulty GameDifficulty = Difficulty.Normal;

		//ランクポイント用のパラメータ
		public enum RankPointType
		{
			/// <summary>
			/// These values index rankPointTbl by position: PlGetItem +50, EmAttackFailed +100,
			/// PlDying -500, PlRetry -500. addRankPointOther ignores any value past the end of the
			/// table.
			/// </summary>
			PlGetItem,
			EmAttackFailed,
			PlDying,
			PlRetry,
		};

		//ランクポイント値計算用変化値
		private float[] rankPointTbl = {
		50.0f,               //アイテム所得
		100.0f,               //EM攻撃失敗
		-500.0f,               //プレイヤーがやられた
		-500.0f,                   //リトライした
		};

		//ランクポイントの現在の値
		//これを増減させてランク判定を行う
		public float RankPoint = 5000;

		//=========================================
		// ゲーム進行用

		//ゲームオーバー中のポーズ
		private bool IsGameOverPause = false;

		//FSMからのポーズ
		private bool IsInteractPause = false;
		/// <summary>
		/// Set from FSM actions through setCantOpenInventoryFlag, and cleared at every chapter jump
		/// in the OpenStart step.
		/// </summary>
		private bool IsCantOpenInventory = false;

		//タイトル表示待ちフレーム数
		private int IsTitleDispWait = 0;

		// タイトルに戻れるか
		private bool IsTitleReturn = false;

		//=========================================
		//PauseManagerのインスタンス
		private PauseManager PauseManager = new PauseManager();

		//=========================================
		// 章構成

		public enum ChapterNo
		{
			/// <summary>
			/// ChapterData in doAwake is keyed by these values, and CurrentChapter, OldChapter,
			/// ReturnChapter and OpenChapterNo each hold one of them. NoChapter is the starting
			/// value of the tracking fields.
			/// </summary>
			BootLogo = 0,
			FirstMenu,
			Chapter0,
			Title,
			Chapter1,
			Chapter3,
			Chapter4,
			FF000,
			FF010,
			FF020,
			FF030,
			FF040,
			FF050,
			Chapter123,
			Chapter324,
			OpeningMovie,
			OpeningCar,
			NoChapter,
			BirthdayMain,
			BirthdayTitle,
			BirthdayStage1,
			BirthdayStage2,
			BirthdayStage3,
			BirthdayStage4,
			EndCard,
		}

		/// <summary>
		/// Classifies a chapter in ChapterDataClass. FoundFootage drives most special cases in the
		/// jump code: the resolution switch, the saved return position, the health recovery and the
		/// skipped enemy save.
		/// </summary>
		public enum ChapterType
		{
			BootLogo = 0,
			FirstMenu,
			FirstPlayable,
			Title,
			NormalStage,
			FoundFootage,
			StandbyStage,
			OpeningCar,
			OpeningMovie,
		}

		public enum StandbyFolderNo
		{
			/// <summary>
			/// Keys for the standby and preload folders that getStandbyFolderPath resolves.
			/// deActivateAllStandbyFolder loops from Chapter3 (2) up to MAX (5), so it covers
			/// Chapter3, Chapter4 and Chapter1 but not Chapter123 or Chapter324.
			/// </summary>
			Chapter123 = 0,
			Chapter324,
			Chapter3,
			Chapter4,
			Chapter1,
			MAX,
		}

		//プレイヤーの所有ID
		public enum PlayerChangeType
		{
			/// <summary>
			/// Argument to playerChangeRequest. Pl0000 opens the Player_c04_Pl0000 folder with
			/// PlayerID.Pl0000, and Pl2000 opens Player_c04_Pl2000 with PlayerID.Pl1000.
			/// </summary>
			Pl0000 = 0,
			Pl2000,
		};


		//カレント
		[via.attribute.ReadOnlyAttribute(true)]
		public ChapterNo CurrentChapter = ChapterNo.NoChapter;

		//前の章
		public ChapterNo OldChapter = ChapterNo.NoChapter;

		//ファウンドフッテージから戻る章
		[via.attribute.HideAttribute]
		public ChapterNo ReturnChapter = ChapterNo.NoChapter;

		//デバッグジャンプ時の前の章
		private ChapterNo DebugOldChapter = ChapterNo.NoChapter;

		/// <summary>
		/// Fixed description of one chapter, created in doAwake. PlayerID is rewritten during
		/// Chapter4 jumps and player changes. FolderName is the scene folder path, which
		/// getFolderName prefixes with Chapter/ for chapter scenes inside the master scene.
		/// </summary>
		public class ChapterDataClass
		{
			public PlayerID PlayerID;
			public ChapterType ChapterType;
			public String FolderName;
			/// <summary>
			/// When true, the jump's Exit step hands completion to the SceneActivater, and
			/// sceneLoadAllEnd runs on its load-end event. When false, Exit finishes the jump in
			/// the same frame.
			/// </summary>
			public bool IsSplitLoadScene;

			public ChapterDataClass(PlayerID id, ChapterType type, String foldername, bool split)
			{
				this.PlayerID = id;
				this.ChapterType = type;
				this.FolderName = foldername;
				this.IsSplitLoadScene = split;
			}
		}

		//章ごとのデータ
		[via.attribute.HideAttribute]
		public Dictionary<ChapterNo, ChapterDataClass> ChapterData = new Dictionary<ChapterNo, ChapterDataClass>();

		//「起動」フォルダ
		private via.Folder BootFlowFolder = null;
		//それぞれの音を出すコンテナ
		protected static via.GameObject _WwiseSystemMenuEventList = null;
		//WWiseのデータを集めたコンテナ
		protected static WwiseContainerApp SystemWwiseContainer = null;
		//プレイヤーを記録しておく
		private static via.GameObject[] _PlayerObj = null;
		//シーンが発生させるGameEventのマネージャー情報
		private static GameEventManager _GameEventMan = null;

		//非Activeにするフォルダを保持しておいて遅延で非Activeにする
		private List<via.Folder> DeactivateFolderList = new List<via.Folder>();

		//フォルダ非アクティブ時にセーブしたかどうか
		private bool IsDeactivateFolderSaved = false;

		//デバッグ用---------------------------------------------

		public bool Debug_NoGameOver = false;

		//シーンジャンプ関連
		public enum ChapterJumpState
		{
			/// <summary>
			/// Steps of chapterJumpUpdate, each advanced at most once per call. CloseStart queues
			/// the old folder for deactivation. OpenStart waits for that and starts activating the
			/// new folder. OpenEnd waits for activation and may start a player folder. PlayerLoad
			/// waits for the player. DataSet restores save data and places the player. Exit
			/// releases the pause.
			/// </summary>
			None = 0,
			CloseStart,
			OpenStart,
			OpenEnd,
			PlayerLoad,
			DataSet,
			Exit,
		}

		//シーンアクティベートリクエスト用
		protected SceneActivater SystemSceneActivater = null;

		/// <summary>
		/// Folder closed by the current jump. It is found from the closename argument or
		/// getFolderName(CurrentChapter), with the chapter enum name as a fallback. It may be null,
		/// and OpenStart treats null as already closed.
		/// </summary>
		protected via.Folder CloseChapter = null;
		/// <summary>
		/// Folder of the destination chapter. When it is null, isChapterActivate reports activation
		/// as done immediately.
		/// </summary>
		protected via.Folder OpenChapter = null;
		/// <summary>
		/// ClosePlayer and OpenPlayer are shared by playerChangeRequest and the Chapter4 branch of
		/// a chapter jump, which sets only OpenPlayer. playerChangeUpdate returns early while
		/// RequestChapterJump is set, so a player change cannot advance during a jump.
		/// </summary>
		protected via.Folder ClosePlayer = null;
		protected via.Folder OpenPlayer = null;

		//ジャンプ先のアクティベートチェック用にフレーム数を計測
		protected int OpenChapterWait = 0;
		protected int CloseChapterWait = 0;

		//指定シーンの章
		protected ChapterNo OpenChapterNo;

		//チャプタージャンプ制御用
		protected bool RequestChapterJump = false;
		/// <summary>
		/// Position and rotation applied to the player in both OpenStart and DataSet. They come
		/// from the ChapterJumpData object for the jump name, or from ReturnJumpPos when returning
		/// from found footage.
		/// </summary>
		protected via.vec3 ChapterJumpPos = new via.vec3();
		protected via.Quaternion ChapterJumpRot = new via.Quaternion();

		//ファウンドフッテージ中のチャプタージャンプの要求を保存しておくフラグ
		[via.attribute.HideAttribute]
		public bool IsSaveReturnJumpPos = false;

		//ファウンドフッテージから戻る際の復帰位置情報を保持する
		[via.attribute.HideAttribute]
		public via.vec3 ReturnJumpPos = new via.vec3();
		/// <summary>
		/// ReturnJumpPos and this field hold the player pose captured on entering a found-footage
		/// chapter. IsSaveReturnJumpPos marks them valid until the next jump out of found footage
		/// uses them.
		/// </summary>
		[via.attribute.HideAttribute]
		public via.Quaternion ReturnJumpRot = new via.Quaternion();

		//ランダムアイテム用データテーブル
		public RandomItemTableContainer RandomItemSetContainer = null;
		/// <summary>
		/// Read by getRandomItemName and getReliefItemDataList. When it is null, item IDs pass
		/// through unchanged and the relief list is null.
		/// </summary>
		public ReliefItemTableContainer ReliefItemSetContainer = null;

		/// <summary>
		/// Must be assigned before doStart, which reads the highlight time limit and range from it.
		/// </summary>
		public SystemParameterData SystemParameter = null;
		/// <summary>
		/// Current step of chapterJumpUpdate; it only matters while RequestChapterJump is true.
		/// </summary>
		protected ChapterJumpState NowChapterJumpState = ChapterJumpState.None;

		//シーンロード中かどうか
		public bool IsSceneLoading { get; set; }

		//プレイヤー変更用変数-------------------------------------------
		public enum PlayerChangeState
		{
			/// <summary>
			/// Steps of playerChangeUpdate. PlayerUnLoad pauses and queues the old player folder.
			/// PlayerLoad waits for it to go inactive and activates the new one. PlayerLoadEnd
			/// waits for the new folder, then restores data and position. Exit releases the pause.
			/// </summary>
			None = 0,
			PlayerUnLoad,
			PlayerLoad,
			PlayerLoadEnd,
			Exit,
		}

		/// <summary>
		/// Last requested player type; only read while building folder paths in
		/// playerChangeRequest.
		/// </summary>
		protected PlayerChangeType PlayerChangeRequestType = PlayerChangeType.Pl0000;
		protected PlayerChangeState NowPlayerChangeState = PlayerChangeState.None;
		/// <summary>
		/// True from an accepted playerChangeRequest until the Exit step. While it is set, new
		/// requests are ignored.
		/// </summary>
		protected bool RequestPlayerChange = false;
		/// <summary>
		/// Written into ChapterData[CurrentChapter].PlayerID just before the new player folder is
		/// activated. This happens both in a player change and in the Chapter4 branch of a chapter
		/// jump.
		/// </summary>
		protected PlayerID PlayerChangeNewID;
		/// <summary>
		/// Player position captured in playerChangeRequest and applied to the new player in
		/// PlayerLoadEnd; rotation is not carried over.
		/// </summary>
		protected via.vec3 PlayerChangePos = new via.vec3();

		// クリア後の処理ステート
		public enum GameClearState {
			/// <summary>
			/// Steps run by gameClearUpdate, at most one per frame. Reward1 through CloseReward
			/// each wait for the previous menu cut-in to close before doing anything.
			/// </summary>
			None,
			Init,
			Reward0,
			Reward1,
			Reward2,
			Reward3,
			Reward4,
			CloseReward,
			SaveData,
			Exit
		}

		/// <summary>
		/// None means idle. gameClearTitleReturn sets Init to start the sequence, and the Exit step
		/// sets it back to None.
		/// </summary>
		private GameClearState NowGameClearState = GameClearState.None;

		//選択したアイテム情報保存------------------------------------------------
		[via.attribute.HideAttribute]
		public string LastSelectItemID = "";
		[via.attribute.HideAttribute]
		public ItemSelectReaction.Result LastSelectItemResult = ItemSelectReaction.Result.Failed;
		/// <summary>
		/// Jump targets keyed by ChapterJumpData.JumpPositionName. chapterJumpRequest refuses any
		/// name not registered here, and registering a name again replaces the earlier entry.
		/// </summary>
		protected Dictionary<string, ChapterJumpData> ChapterJumpDataDic = new Dictionary<string, ChapterJumpData>();

		//アイテム用データテーブル-----------------------------------------------

		protected List<RandomItemSetList> ItemSetListList = new List<RandomItemSetList>();
		//ランダム抽選でドロップする弾を変更したか
		[via.attribute.HideAttribute]
		public bool IsChangeDropShellStack = true;
		[via.attribute.HideAttribute]
		public uint ReliefStackNum = 10;

		//マグズルアイテム用Icon表示-----------------------------------------------------------------------------------------

		//Iconを保持してあるDictionary
		private Dictionary<via.GameObject, ItemHereIcon> MegusuriIconDic = new Dictionary<via.GameObject, ItemHereIcon>();

		/// <summary>
		/// Instantiated in doAwake and parented to this object. megusuriStart kicks its timeline 0
		/// and megusuriEnd kicks its timeline 1.
		/// </summary>
		[via.attribute.DescriptionAttribute("TimeLineのコンテナプレハブ")]
		[via.attribute.DataMemberAttribute()]
		private via.Prefab TimeLineContainerPrefab = new via.Prefab();

		//TimeLineContainerが生成されているかどうかの情報
		private TimeLineContainer TimeLineContainer = null;

		// 体験版用
		[via.attribute.HideAttribute]
		public bool TrialNoSave = false;

		/// <summary>
		/// Instantiated in doAwake; its timelines are addressed by GameOverTimelineIndex. Every
		/// game-over step checks it for null and carries on without the effect when it is missing.
		/// </summary>
		[via.attribute.DescriptionAttribute("ゲームオーバー用のTimelineコンテナプレハブ")]
		[via.attribute.DataMemberAttribute()]
		private via.Prefab GameOverTimelineContainerPrefab;

		//GameOverTimelineが生成されているかどうかの情報
		private TimeLineContainer GameOverTimelineContainer = null;

		/// <summary>
		/// Main game-over sequence. MonochromeStart runs the handlers and starts the monochrome
		/// timeline. DimAndGUIStart waits for it and opens the menu. InputWait waits for a choice.
		/// RestartFade/Restart and QuitFade/Quit fade out and then act. End idles until loadInit
		/// resets the state.
		/// </summary>
		private enum GameOverMainRno {
			MonochromeStart = 0,
			DimAndGUIStart,
			InputWait,
			RestartFade,
			Restart,
			QuitFade,
			Quit,
			End
		}
		/// <summary>
		/// Secondary state used only during InputWait. Wait lets the dim timeline finish.
		/// BlinkStart waits for IsGameOverPause, then captures the frame and starts the blink. End
		/// means the capture is already in place.
		/// </summary>
		private enum GameOverPostRno {
			Wait = 0,
			BlinkStart,
			End
		}
		private GameOverMainRno CurrentGameOverMainRno = GameOverMainRno.MonochromeStart;
		private GameOverPostRno CurrentGameOverPostRno = GameOverPostRno.Wait;
		/// <summary>
		/// Timeline positions inside the game-over container that each step kicks, stops or checks.
		/// </summary>
		private static class GameOverTimelineIndex {
			public const int Monochrome = 0;
			public const int Dim = 1;
			public const int Blink = 2;
			public const int Restart = 3;
			public const int Quit = 4;
		}
		// リスタート・終了の選択メニュー
		private MenuHandle GameOverMenu = null;
		/// <summary>
		/// Menu component taken from GameOverMenu; InputWait polls its result field every frame.
		/// </summary>
		private GameOverScreen GameOverScreen = null;

		/// <summary>
		/// Counts up to GameOverFadeSec after the fade-out request, so the restart or quit action
		/// runs only once the 1.0 s fade time has passed.
		/// </summary>
		private TinyTimer GameOverFadeTimer = new TinyTimer();

		//MonochromeStart用デリゲート
		//演出を担当するオブジェクトは、イベントを登録し、ゲームオーバー開始時に呼ばれる

		private System.Action MonochromeStartHandler = delegate { };
		/// <summary>
		/// Guards MonochromeStartHandler. Other objects add and remove handlers through the static
		/// register and unregister methods while gameOverUpdate may be invoking it.
		/// </summary>
		private Object MonochromeStartLockObject = new object();

		/// <summary>
		/// Registers an object with PauseManager so it takes part in pausing. An object carrying a
		/// DisablePause component is left out entirely.
		/// </summary>
		public void addManagedGameObject(via.GameObject gameObject)
		{
			//DisablePause型のコンポーネントがあれば、ポーズ制御対象のリストに加えないだけ
			var disablePause = gameObject.getComponent<DisablePause>();
			if (disablePause != null) return; //ガード処理

			this.PauseManager.registerGameObject(gameObject);
		}

		public static void removeManagedGameObject(PauseBehavior pause)
		{

		}

		//シーンのOnUpdateから呼び出される
		private void applyPause()
		{
			// Runs from the main scene's OnUpdate every frame. It only acts when requestPause or
			// requestReleasePause has flagged a change between an empty and a non-empty mask.
			if (!IsRequestPauseChange) return;
			// The flag is cleared before applying, so a request made during the calls below is
			// picked up on the next frame.
			IsRequestPauseChange = false;

			// The same IsPause value goes to PauseManager, the FSM manager, effect updates and
			// scene timelines, so all four switch in the same frame.
			this.PauseManager.exec(IsPause);

			via.fsm.FsmManager.setPause(IsPause);
			via.effect.detail.PlayerManager.EnableUpdate = !IsPause;
			setTimelinePause(IsPause);

			// バースデイゲームの場合、ポーズ時間を同期するための依頼をする
			if (BirthdayGameMaster.PlayBirthday && BirthdayGameMaster.TimerService != null) {
				if (IsPause) {
					BirthdayGameMaster.TimerService.requestPause();
				} else {
					BirthdayGameMaster.TimerService.requestReleasePause();
				}
			}
		}

		/// <summary>
		/// Only the SCENE_PLAYER pause group is switched.
		/// </summary>
		private void setTimelinePause(bool isPause) {
			via.timeline.TimelineManager.setPause(
				isPause,
				via.timeline.PauseGroup.SCENE_PLAYER
			);
		}

		/// <summary>
		/// Copies the reference's target into gameObjObj only when the reference is set and
		/// resolves to an object. Otherwise the caller's existing value is left untouched and
		/// returned.
		/// </summary>
		public static via.GameObject getGameObject(via.GameObjectRef gameObj, ref via.GameObject gameObjObj)
		{
			if (gameObj.IsEmpty == false)
			{
				if (gameObj.Target != null)
				{
					gameObjObj = gameObj.Target;
				}
			}
			return gameObjObj;
		}
		/// <summary>
		/// Looks up by name unless the name is empty or "Unknown"; in those cases gameObj keeps
		/// what the caller passed and is returned as is. Every overload below follows the same
		/// pattern.
		/// </summary>
		public static via.GameObject getCharacter(string charaName, ref via.GameObject gameObj)
		{
			if (charaName != "" &&
				charaName != "Unknown")
			{
				gameObj = SingletonBehavior<ObjectManager>.Instance.findObject(charaName);
			}
			return gameObj;
		}
		public static via.GameObject getCharacter(ObjectID objectId, ref via.GameObject gameObj)
		{
			if (objectId != null &&
				objectId.objectName != "Unknown" &&
				objectId.objectName != "")
			{
				gameObj = SingletonBehavior<ObjectManager>.Instance.findObjectWithContainer(objectId, false);
			}
			return gameObj;
		}
		/// <summary>
		/// The ObjectID is used when it names a real object. The plain name is tried only when the
		/// ID is null, empty or "Unknown".
		/// </summary>
		public static via.GameObject getCharacter(ObjectID objectId, string charaName, ref via.GameObject gameObj)
		{
			if (objectId != null &&
				objectId.objectName != "Unknown" &&
				objectId.objectName != "")
			{
				gameObj = SingletonBehavior<ObjectManager>.Instance.findObjectWithContainer(objectId, false);
			}
			else if (charaName != "" &&
				charaName != "Unknown")
			{
				gameObj = SingletonBehavior<ObjectManager>.Instance.findObject(charaName);
			}

			return gameObj;
		}
		/// <summary>
		/// Same order as the overload above, but the fallback searches one named container using
		/// the selectable's ContainerName and ObjectName.
		/// </summary>
		public static via.GameObject getCharacter(ObjectID objectId, ObjectManager.SelectableContainerObjectName selectable, ref via.GameObject gameObj)
		{
			if (objectId != null &&
				objectId.objectName != "Unknown" &&
				objectId.objectName != "")
			{
				gameObj = SingletonBehavior<ObjectManager>.Instance.findObjectWithContainer(objectId, false);
			}
			else if (selectable != null &&
				selectable.ObjectName != "" &&
				selectable.ObjectName != "Unknown")
			{
				gameObj = SingletonBehavior<ObjectManager>.Instance.findObjectInContainer(selectable.ContainerName, selectable.ObjectName);
			}

			return gameObj;
		}
		/// <summary>
		/// Only one GameEventManager is tracked; a newer registration replaces the older one.
		/// </summary>
		public void addGameEventMan(GameEventManager gameevman)
		{
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(LockObj, ref gotLock);
				_GameEventMan = gameevman;
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(LockObj);
			}
		}
		public void removeGameEventMan(GameEventManager gameevman)
		{
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(LockObj, ref gotLock);
				// Clears the slot only if the caller is the registered manager, so a late removal
				// from an older manager cannot unregister a newer one.
				if (_GameEventMan == gameevman)
				{
					_GameEventMan = null;
				}
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(LockObj);
			}
		}
		/// <summary>
		/// Same single-slot pattern as the GameEventManager registration; removeTitleMovieControl
		/// clears only a matching instance.
		/// </summary>
		public void addTitleMovieControl(VideoControl videoctrl)
		{
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(LockObj, ref gotLock);
				TitleMovieControl = videoctrl;
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(LockObj);
			}
		}
		public void removeTitleMovieControl(VideoControl videoctrl)
		{
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(LockObj, ref gotLock);
				if (TitleMovieControl == videoctrl)
				{
					TitleMovieControl = null;
				}
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(LockObj);
			}
		}
		//静的に呼び出せるようにした
		public static void systemWwiseTrigger(UInt32 triggerId)
		{
			// Sound triggers are dropped until doStart finds the container on the object tagged
			// snd_system. They are dropped again after doOnDestroy clears it.
			if (SystemWwiseContainer == null) { return; }

			SystemWwiseContainer.trigger(triggerId);
		}

		//ゲーム開始前の状態に戻したい時に呼ぶ
		public void loadInit()
		{
			// Resets only mode, pause and game-over state; chapter, rank points and save data are
			// left alone. It also rewinds both game-over state machines, so the next death starts
			// again from MonochromeStart.
			NowGameMode = GameMode.NormalGame;
			IsPause = false;
			IsGameOver = false;
			IsGameOverPause = false;
			IsInteractPause = false;
			CurrentGameOverMainRno = GameOverMainRno.MonochromeStart;
			CurrentGameOverPostRno = GameOverPostRno.Wait;
		}

		//コアデータの取得系
		public int getGameRank()
		{
			// Clamps RankPoint to 0-9999 and returns the thousands digit, a rank from 0 to 9.
			// Example: 4800 gives 4; 12000 is clamped to 9999 and gives 9; -50 is clamped to 0 and
			// gives 0.
			float calcval = this.RankPoint;
			if (calcval < 0.0f)
			{
				calcval = 0.0f;
			}
			if (calcval > 9999.0f)
			{
				calcval = 9999.0f;
			}
			//千の位を返す
			return (int)(calcval / 1000.0f);
		}
		/// <summary>
		/// Every rank change goes through here: the points are added, then clamped to the current
		/// difficulty's range. On Normal (3000-6999), 6900 + 500 = 7400 is clamped to 6999, and
		/// 3200 - 500 = 2700 is clamped to 3000.
		/// </summary>
		public void addRankPointDirect(float addPoint)
		{
			this.RankPoint += addPoint;
			// GameDifficulty indexes the three table rows directly, so it has to be 0, 1 or 2.
			DifficultyParamClass difficultyParam = DifficultyParamTbl[(int)(this.GameDifficulty)];
			if (this.RankPoint > difficultyParam.MaxPoint)
			{
				this.RankPoint = difficultyParam.MaxPoint;
			}
			if (this.RankPoint < difficultyParam.MinPoint)
			{
				this.RankPoint = difficultyParam.MinPoint;
			}
		}
		public void addRankPointOther(RankPointType rankType)
		{
			// The bounds check makes an enum value with no table row a no-op instead of an index
			// error.
			if (this.rankPointTbl.Length > (int)rankType)
			{

				float calcPoint = this.rankPointTbl[(int)(rankType)];
				this.addRankPointDirect(calcPoint);
			}
		}
		public void addRankPointPlAttackHit(float emDamage)
		{
			// Damage dealt to an enemy raises the rank by a tenth of it: 250 damage adds 25
			// points.
			float calcPoint = emDamage * 0.1f;
			this.addRankPointDirect(calcPoint);
		}
		public void addRankPointPlAttackFailed(ShellManager.BulletType bulletType)
		{
			//減算値はbulletTypeにより変化する
			float calcPoint = -1.0f;
			// A missed shot lowers the rank by an amount chosen per bullet type. Any type not
			// listed keeps the starting -1.
			switch (bulletType)
			{ 
			case ShellManager.BulletType.Handgun_M19:
			case ShellManager.BulletType.Handgun_M19_L:
			case ShellManager.BulletType.Handgun_G17:
			case ShellManager.BulletType.Handgun_G17_L:
			case ShellManager.BulletType.Handgun_MPM:
			case ShellManager.BulletType.Handgun_MPM_L:
			case ShellManager.BulletType.Handgun_Albert:
			case ShellManager.BulletType.Handgun_Albert_L:
				calcPoint = -10.0f;
				break;
			case ShellManager.BulletType.Shotgun_M37:
			case ShellManager.BulletType.Shotgun_M37S:
			case ShellManager.BulletType.Shotgun_DB:
				calcPoint = -30.0f;
				break;
			case ShellManager.BulletType.Burner:                // バーナー
				calcPoint = -1.0f;
				break;
			case ShellManager.BulletType.FlameBulletS:
				calcPoint = -90.0f;
				break;
			case ShellManager.BulletType.FlameBulletL:
				calcPoint = -130.0f;
				break;
			case ShellManager.BulletType.AcidBulletS:
				calcPoint = -90.0f;
				break;
			case ShellManager.BulletType.AcidBulletL:
				calcPoint = -130.0f;
				break;
			case ShellManager.BulletType.MachineGun:            // マシンガン
				calcPoint = -5.0f;
				break;
			case ShellManager.BulletType.Magnum:                // マグナム
				calcPoint = -150.0f;
				break;
			default:
				break;
			}
			this.addRankPointDirect(calcPoint);
		}
		public void addRankPointPlDamage(float plDamage)
		{
			// Damage taken lowers the rank point for point: 120 damage subtracts 120.
			float calcPoint = plDamage * (-1.0f);
			this.addRankPointDirect(calcPoint);
		}

		//Mode制御
		public void setGamemode(GameMode mode)
		{
			// The mode and flag setters below all take the static LockObj, while the matching
			// getters read without it.
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(LockObj, ref gotLock);
				NowGameMode = mode;
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(LockObj);
			}
		}

		//ゲームオーバー状態を外部からセットする
		public void setGameOverFlag(bool flag)
		{
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(LockObj, ref gotLock);
				IsGameOver = flag;
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(LockObj);
			}
		}

		//ゲームオーバー状態を取得する
		public bool isGameOver()
		{
			return IsGameOver;
		}

		//ゲームオーバー状態からのポーズをセットする
		public void setGameOverPauseFlag(bool flag)
		{
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(LockObj, ref gotLock);
				IsGameOverPause = flag;
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(LockObj);
			}
		}
		// タイトルへ戻るかのフラグセット
		public void setTitleReturnFlag(bool flag) {
			bool gotLock = false;
			try {
				System.Threading.Monitor.Enter(LockObj, ref gotLock);
				IsTitleReturn = flag;
			} finally {
				if (gotLock) System.Threading.Monitor.Exit(LockObj);
			}
		}
		// タイトルへ戻るフラグの取得
		public bool isTitleReturn() {
			return IsTitleReturn;
		}

		//FSMからのポーズをセットする
		public void setInteractPauseFlag(bool flag)
		{
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(LockObj, ref gotLock);
				IsInteractPause = flag;
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(LockObj);
			}
		}

		//FSMからのポーズフラグの取得
		public bool isInteractPause()
		{
			return IsInteractPause;
		}

		//FSMからインベントリを開かせない
		public void setCantOpenInventoryFlag(bool flag)
		{
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(LockObj, ref gotLock);
				IsCantOpenInventory = flag;
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(LockObj);
			}
		}

		//FSMからインベントリを開かせない状態かどうか取得
		public bool isCantOpenInventory()
		{
			return IsCantOpenInventory;
		}

		//プレイヤーを取得する
		public static via.GameObject getPlayer()
		{
			// Returns the first cached player whose Update is on, otherwise the first non-null
			// cached one. Only when the cache is null, empty or all null does it ask ObjectManager
			// again and re-cache the result. An empty result returns null and leaves an empty
			// cache, so the next call asks again.
			if (_PlayerObj != null &&
				_PlayerObj.Length > 0)
			{
				//Updateしている人を優先して返す。
				foreach (via.GameObject obj in _PlayerObj)
				{
					if (obj != null &&
						obj.Update == true)
					{
						return obj;
					}
				}
				//いないなら最初の人。
				foreach (via.GameObject obj in _PlayerObj)
				{
					if (obj != null)
					{
						return obj;
					}
				}
			}
			// Only the refresh is locked; the two scans above read the static cache without the
			// lock.
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(LockObj, ref gotLock);
				_PlayerObj = SingletonBehavior<ObjectManager>.Instance.getPlayers();
				if (_PlayerObj.Length <= 0)
				{
					return null;
				}
				return _PlayerObj[0];
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(LockObj);
			}
		}

		/// <summary>
		/// Switches operability on the player's order interface for the given layer and writes the
		/// opposite value into MoveCharacter.IsCharacterNoneOperatable. getPlayer is called first
		/// so that _PlayerObj is filled, and the first cached entry is the one changed.
		/// </summary>
		public void setPlayerMoveMotion(bool isMove, PlayerDefine.OperationLayer layer = PlayerDefine.OperationLayer.Base)
		{
			if (getPlayer() != null)
			{
				IPlayerOrder auxListOrder = Util.getCharacterOrder<IPlayerOrder>(_PlayerObj[0]);
				if (auxListOrder != null)
				{
					auxListOrder.switchPlayerOperatable(isMove, layer);
				}
				var mv = _PlayerObj[0].getComponent<MoveCharacter>();
				if (mv != null)
				{
					mv.IsCharacterNoneOperatable = !isMove;
				}
			}
		}

		//プレイヤー動作可否設定
		public void setPlayerMove(bool isMove, PlayerDefine.OperationLayer layer = PlayerDefine.OperationLayer.Base)
		{
			// Operability on the order interface is kept per layer, but the MoveCharacter flag is
			// a single bool. The last call of either method therefore decides that flag, whatever
			// layer it named.
			if (getPlayer() != null)
			{
				IPlayerOrder auxListOrder = Util.getCharacterOrder<IPlayerOrder>(_PlayerObj[0]);
				if (auxListOrder != null)
				{
					auxListOrder.switchPlayerOperatable(isMove, layer);
				}
				var mv = _PlayerObj[0].getComponent<MoveCharacter>();
				if (mv != null)
				{
					mv.IsCharacterNoneOperatable = !isMove;
				}
			}
		}

		//カメラ操作可否設定
		public void setPlayerCameraOperatable(bool isMove, PlayerDefine.OperationLayer layer = PlayerDefine.OperationLayer.Base)
		{
			// Only camera operability changes here; movement is left as it is.
			if (getPlayer() != null)
			{
				var auxListOrder = Util.getCharacterOrder<IPlayerOrder>(_PlayerObj[0]);
				if (auxListOrder != null)
				{
					auxListOrder.switchCameraOperatable(isMove, layer);
				}
			}
		}

		//カメラの視野角の現在値取得
		public float getCameraFov()
		{
			// Starts from the main camera's FOV and replaces it with PlayerCamera.CameraFov when
			// there is a player with a PlayerCamera.
			var camera = SingletonBehavior<CameraManager>.Instance.mainCamera;
			var ret = camera.FOV;

			if (getPlayer() != null)
			{
				PlayerCamera playerCam = _PlayerObj[0].getComponent<PlayerCamera>();
				if (playerCam != null)
				{
					ret = playerCam.CameraFov;
				}
			}

			return ret;
		}

		//カメラの視野角設定
		public void setCameraFov(float cameraFOV)
		{
			// With a PlayerCamera the value is forced on it at once (blend time 0) and the main
			// camera is not touched. Without one, the main camera's FOV is set directly.
			if (getPlayer() != null)
			{
				PlayerCamera playerCam = _PlayerObj[0].getComponent<PlayerCamera>();
				if (playerCam != null)
				{
					playerCam.setForceNormalFov(cameraFOV, 0.0f);
					return;
				}
			}
			var camera = SingletonBehavior<CameraManager>.Instance.mainCamera;
			camera.FOV = cameraFOV;
		}

		// カメラの視野角設定を戻す
		public void resetCameraFov(float cameraFOV, float sec){
			// With a PlayerCamera the forced FOV is released over sec seconds and cameraFOV is
			// ignored. Only when there is no PlayerCamera is cameraFOV written straight to the
			// main camera.
			if (getPlayer() != null)
			{
				PlayerCamera playerCam = _PlayerObj[0].getComponent<PlayerCamera>();
				if (playerCam != null)
				{
					playerCam.clearForceNormalFov(sec);
					return;
				}
			}
			var camera = SingletonBehavior<CameraManager>.Instance.mainCamera;
			camera.FOV = cameraFOV;
		}

		//FSMのグローバル変数の取得

		//グローバル変数の存在チェック
		public static bool isExistFsmGlobalBoolValue(string fsmBoolName)
		{
			// These existence checks search the global hub by name or Guid without looking at the
			// variable's type, so the Bool and Int variants give the same answer for the same key.
			var gvar = via.userdata.GlobalUserData.VariablesHub.findVariable(fsmBoolName);
			if (gvar != null) return true;
			return false;
		}
		public static bool isExistFsmGlobalBoolValueId(Guid fsmBoolId)
		{
			var gvar = via.userdata.GlobalUserData.VariablesHub.findVariable(fsmBoolId);
			if (gvar != null) return true;
			return false;
		}
		public static bool isExistFsmGlobalIntValue(string fsmIntName)
		{
			var gvar = via.userdata.GlobalUserData.VariablesHub.findVariable(fsmIntName);
			if (gvar != null) return true;
			return false;
		}
		public static bool isExistFsmGlobalIntValueId(Guid fsmIntId)
		{
			var gvar = via.userdata.GlobalUserData.VariablesHub.findVariable(fsmIntId);
			if (gvar != null) return true;
			return false;
		}

		//Boolの値取得
		public static bool getFsmGlobalBoolValue(string fsmBoolName)
		{
			// Returns false both for a missing variable and for one holding false.
			var gvar = via.userdata.GlobalUserData.VariablesHub.findVariable(fsmBoolName);
			if (gvar != null) return gvar.Bool;
			return false;
		}
		/// <summary>
		/// When an FSM-local hub is given (see getUserVariablesHub), it is searched instead of the
		/// global one; the global hub is not tried as a fallback.
		/// </summary>
		public static bool getFsmGlobalBoolValueId(Guid fsmBoolId, via.userdata.UserVariablesHub userVariablesHub = null)
		{
			via.userdata.Variable gvar;
			if (userVariablesHub != null) {
				gvar = userVariablesHub.findVariable(fsmBoolId);
			} else {
				gvar = via.userdata.GlobalUserData.VariablesHub.findVariable(fsmBoolId);
			}
			if (gvar != null) return gvar.Bool;
			return false;
		}
		//S32の値取得
		public static Int32 getFsmGlobalIntValue(string fsmIntName)
		{
			// Returns -1 when the variable is not found.
			var gvar = via.userdata.GlobalUserData.VariablesHub.findVariable(fsmIntName);
			if (gvar != null) return gvar.S32;
			return -1;
		}
		public static Int32 getFsmGlobalIntValueId(Guid fsmIntId, via.userdata.UserVariablesHub userVariablesHub = null)
		{
			via.userdata.Variable gvar;
			if (userVariablesHub != null) {
				gvar = userVariablesHub.findVariable(fsmIntId);
			} else {
				gvar = via.userdata.GlobalUserData.VariablesHub.findVariable(fsmIntId);
			}
			if (gvar != null) return gvar.S32;
			return -1;
		}

		//FSMのグローバル変数の設定

		//Boolの値設定
		public static void setFsmGlobalBoolValue(string fsmBoolName, Boolean boolValue)
		{
			// Unknown names are skipped; the write itself happens under LockObj.
			var gvar = via.userdata.GlobalUserData.VariablesHub.findVariable(fsmBoolName);
			if (gvar != null)
			{
				bool gotLock = false;
				try
				{
					System.Threading.Monitor.Enter(LockObj, ref gotLock);
					gvar.Bool = boolValue;
				}
				finally
				{
					if (gotLock) System.Threading.Monitor.Exit(LockObj);
				}
			}
		}
		public static void setFsmGlobalBoolValueId(Guid fsmBoolId, Boolean boolValue, via.userdata.UserVariablesHub userVariablesHub = null)
		{
			via.userdata.Variable gvar;
			if (userVariablesHub != null) {
				gvar = userVariablesHub.findVariable(fsmBoolId);
			} else {
				gvar = via.userdata.GlobalUserData.VariablesHub.findVariable(fsmBoolId);
			}
			if (gvar != null)
			{
				bool gotLock = false;
				try
				{
					System.Threading.Monitor.Enter(LockObj, ref gotLock);
					// Writes only when the value differs, so an unchanged value leaves the
					// variable untouched.
					if (gvar.Bool != boolValue)
					{
						gvar.Bool = boolValue;
					}
				}
				finally
				{
					if (gotLock) System.Threading.Monitor.Exit(LockObj);
				}
			}
		}
		//S32の値設定
		public static void setFsmGlobalIntValue(string fsmIntName, Int32 intValue)
		{
			var gvar = via.userdata.GlobalUserData.VariablesHub.findVariable(fsmIntName);
			if (gvar != null)
			{
				bool gotLock = false;
				try
				{
					System.Threading.Monitor.Enter(LockObj, ref gotLock);
					gvar.S32 = intValue;
				}
				finally
				{
					if (gotLock) System.Threading.Monitor.Exit(LockObj);
				}
			}
		}
		public static void setFsmGlobalIntValueId(Guid fsmIntId, Int32 intValue, via.userdata.UserVariablesHub userVariablesHub = null)
		{
			via.userdata.Variable gvar;
			if (userVariablesHub != null) {
				gvar = userVariablesHub.findVariable(fsmIntId);
			} else {
				gvar = via.userdata.GlobalUserData.VariablesHub.findVariable(fsmIntId);
			}
			if (gvar != null)
			{
				bool gotLock = false;
				try
				{
					System.Threading.Monitor.Enter(LockObj, ref gotLock);
					gvar.S32 = intValue;
				}
				finally
				{
					if (gotLock) System.Threading.Monitor.Exit(LockObj);
				}
			}
		}

		//FSMのユーザー変数を取得する
		public static via.userdata.UserVariablesHub getUserVariablesHub(via.fsm.ActionArg arg)
		{
			// OwnerComponent is cast with as, so an action owned by anything other than an Fsm
			// gets a null hub. The getters and setters above treat a null hub as "use the global
			// hub".
			via.fsm.Fsm fsm = arg.OwnerComponent as via.fsm.Fsm;
			return getUserVariablesHub(fsm);
		}

		public static via.userdata.UserVariablesHub getUserVariablesHub(via.fsm.Fsm fsm)
		{
			via.userdata.UserVariablesHub ret = null;
			if (fsm != null)
			{
				ret = fsm.findUserVariable();
			}
			return ret;
		}

		//ポーズ中はPauseManager経由でUpdateSelfを設定する
		public static void setUpdateSelf(via.GameObject gameObject, bool flag)
		{
			// While the game is paused the value goes to PauseManager instead of onto the object,
			// and getUpdateSelf reads it back from the same place. Callers therefore see one
			// consistent value during a pause.
			if (SingletonBehavior<GameManager>._Instance != null &&
				SingletonBehavior<GameManager>._Instance.IsPause)
			{
				SingletonBehavior<GameManager>._Instance.PauseManager.setUpdateSelf(gameObject, flag);
			}
			else
			{
				gameObject.UpdateSelf = flag;
			}
		}

		public static bool getUpdateSelf(via.GameObject gameObject)
		{
			if (SingletonBehavior<GameManager>._Instance != null &&
				SingletonBehavior<GameManager>._Instance.IsPause)
			{
				return SingletonBehavior<GameManager>._Instance.PauseManager.getUpdateSelf(gameObject);
			}
			else
			{
				return gameObject.UpdateSelf;
			}
		}

		//EventRequesterから event要求を追加する
		public static bool requestEvent(string eventName,
			via.Transform trans, GameEventManager.EventEndDelegate endHandler, GameEventManager.EventEndEachDelegate endEachHandler = null)
		{
			// Does nothing until a GameEventManager has registered through addGameEventMan. The
			// end handlers are attached only when the request yields a handle.
			if (_GameEventMan != null)
			{
				GameEventManager.Handle handle = _GameEventMan.requestEvent(eventName, trans, false);
				if (handle != null)
				{
					handle.EndHandler += endHandler;
					if (endEachHandler != null)
					{
						handle.EndEachHandler += endEachHandler;
					}
				}
			}
			return false;
		}

		//ゲーム初期化関数----------------------------------

		//新規でゲームを始める
		public void newGameRequest()
		{
			// Resets all new-game state, cuts to black instantly (fade time 0) and then requests
			// the Chapter0_Start jump.
			newGameInitParam();
			if (SingletonBehavior<BlackOutManager>.Instance != null)
			{
				SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(0.0f);
				SingletonBehavior<BlackOutManager>.Instance.requestFadeOut_forEvent(BlackOutManager.FadeColorEnum.Black, false);
			}
			SingletonBehavior<GameManager>.Instance.chapterJumpRequest("Chapter0_Start");
		}

		//新規ゲーム開始時のデータ初期化
		public void newGameInitParam()
		{
			// Both clocks start from the current application up time, so play time and chapter
			// time are measured from this point.
			SingletonBehavior<GameManager>.Instance.LastSaveUpTimeSecond = via.Application.UpTimeSecond;
			this.ChapterPlayTime = via.Application.UpTimeSecond;
			// Rank starts at the difficulty's default, for example 4800 on Normal or 8500 on Hard,
			// so GameDifficulty must already be chosen when this runs.
			this.RankPoint = DifficultyParamTbl[(int)(this.GameDifficulty)].DefPoint;
			SingletonBehavior<VolumeDecalContainer>.Instance.clearDecalInfo();
			SingletonBehavior<SaveDataManager>.Instance.newGameInit();
			SingletonBehavior<GameManager>.Instance.loadInit();
			// The main flow starts at C00_Main. The loop below then resets the flow number and
			// flags of every flow except None.
			SingletonBehavior<GameFlowFsmManager>.Instance.CurrentMainGameFlow = GameFlowFsmManager.GameFlowKindEnum.C00_Main;
			this.IsSaveReturnJumpPos = false;

			//全ゲームフローを初期化する
			foreach (GameFlowFsmManager.GameFlowKindEnum gameFlow in Enum.GetValues(typeof(GameFlowFsmManager.GameFlowKindEnum)))
			{
				if (gameFlow != GameFlowFsmManager.GameFlowKindEnum.None)
				{
					SingletonBehavior<GameFlowFsmManager>.Instance.resetFlowNo(gameFlow);
					SingletonBehavior<GameFlowFsmManager>.Instance.clearFlowFlag(gameFlow);
				}
			}
			// The global FSM variables are reset first and then refilled from the save manager's
			// system data. In the reverse order the reset would wipe what setSystemGlobalUserData
			// writes.
			via.userdata.GlobalUserData.VariablesHub.reset();
			SingletonBehavior<SaveDataManager>.Instance.setSystemGlobalUserData();
		}

		//ゲームクリアで戻ってきた時のリワード処理を開始する
		public void gameClearTitleReturn()
		{
			// Only starts the sequence; gameClearUpdate, called from doUpdate, performs the steps
			// on later frames.
			NowGameClearState = GameClearState.Init;
		}

		//ユーザー変更時のリブート処理
		public void changeUserReBoot()
		{
			// Same data reset as a new game, then a jump back to BootLogo so the boot flow runs
			// again for the new user.
			newGameInitParam();
			SingletonBehavior<GameManager>.Instance.chapterJumpRequest("BootLogo");
		}

		/// <summary>
		/// Subscribed in doStart on the platform that shows the account picker. Only a successful
		/// pick reboots; any other result leaves the game as it is.
		/// </summary>
		public void OnAccountPickerResultEvent(via.AccountPickerResult result) {
			if (result == via.AccountPickerResult.Success) {
				changeUserReBoot();
			}
		}

		//章ごとのアクセサ------------------------------------------------------

		public string getChapterName(ChapterNo chapter)
		{
			// Short label for the main and found-footage chapters; for example, FF030 gives FF.3.
			// Every other chapter, including Chapter123 and the title, gives Ch.X.
			switch (chapter)
			{
			case ChapterNo.Chapter0:
					return "Ch.0";
			case ChapterNo.Chapter1:
					return "Ch.1";
			case ChapterNo.Chapter3:
					return "Ch.3";
			case ChapterNo.Chapter4:
					return "Ch.4";
			case ChapterNo.FF000:
					return "FF.0";
			case ChapterNo.FF010:
					return "FF.1";
			case ChapterNo.FF020:
					return "FF.2";
			case ChapterNo.FF030:
					return "FF.3";
			case ChapterNo.FF040:
					return "FF.4";
			case ChapterNo.FF050:
					return "FF.5";
			}
			return "Ch.X";
		}

		//ファウンドフッテージが終わった時に遷移するチャプターへジャンプする
		public void exitFoundFootage()
		{
			// Closes the video camera UI only when currently in found footage, then jumps
			// according to ReturnChapter. For a return chapter other than Chapter1, Chapter3 or
			// Chapter4, no jump is made.
			if (ChapterData[CurrentChapter].ChapterType == ChapterType.FoundFootage)
			{
				SingletonBehavior<MenuManager>.Instance.closeVideoCameraUI();
			}
			//遷移先チャプターを特定してそこに返す
			switch (this.ReturnChapter)
			{
				case ChapterNo.Chapter1:
				this.chapterJumpRequest("Chapter1_TV1", false, "");
					return;
				case ChapterNo.Chapter3:
				this.chapterJumpRequest("Chapter3_THTV", false, "");
					return;
				case ChapterNo.Chapter4:
				this.chapterJumpRequest("Chapter4_TV1", false, "");
					return;
			}
		}



		//章のタイプ判定用

		//本編ゲームかどうか
		public bool isMainGame()
		{
			// Everything except the birthday chapters counts as main game, including boot, title
			// and found footage.
			switch (CurrentChapter)
			{
				case ChapterNo.BirthdayMain:
				case ChapterNo.BirthdayTitle:
				case ChapterNo.BirthdayStage1:
				case ChapterNo.BirthdayStage2:
				case ChapterNo.BirthdayStage3:
				case ChapterNo.BirthdayStage4:
					return false;
			}
			return true;
		}


		/// <summary>
		/// Reads ChapterData with the indexer, so CurrentChapter must be one of the chapters
		/// registered in doAwake.
		/// </summary>
		public bool isFoundFootage()
		{
			if (ChapterData[CurrentChapter].ChapterType == ChapterType.FoundFootage)
			{
				return true;
			}
			return false;
		}

		public bool isOldChapterFoundFootage()
		{
			if (ChapterData[OldChapter].ChapterType == ChapterType.FoundFootage)
			{
				return true;
			}
			return false;
		}

		//フォルダ操作

		//アクティベートする
		public void activateFolder(via.Folder folder)
		{
			if (folder != null)
			{
				// Activation goes through the save manager as a load request, so the folder
				// becomes Active on a later frame. That is why the jump steps poll Active.
				SingletonBehavior<SaveDataManager>.Instance.folderLoadRequest(folder, true);
			}
		}

		//ディアクティベートする　遅延して非アクティブにする
		public void deactivateFolder(via.Folder folder, bool isSave = true)
		{
			// Deactivation is deferred: folders are queued here and doUpdate deactivates the whole
			// batch on its next run. The first folder of a batch queued with isSave true triggers
			// one folderSave. IsDeactivateFolderSaved blocks further saves until doUpdate empties
			// the list.
			if (folder != null)
			{
				bool gotLock = false;
				try
				{
					System.Threading.Monitor.Enter(LockObj, ref gotLock);
					//フォルダのディアクティブはリストに登録するだけ
					if (isSave && IsDeactivateFolderSaved == false)
					{
						SingletonBehavior<SaveDataManager>.Instance.folderSave();
						IsDeactivateFolderSaved = true;
					}
					DeactivateFolderList.Add(folder);
				}
				finally
				{
					if (gotLock) System.Threading.Monitor.Exit(LockObj);
				}
			}
		}

		//「StandbyChapter」扱いの章関係

		//StandbyChapter扱いの章をアクティベートする
		public void activateStandbyFolder(StandbyFolderNo standbyNo)
		{
			// Standby folders are looked up in the main scene by fixed paths; a folder that is not
			// found is ignored.
			string path = getStandbyFolderPath(standbyNo);
			via.Folder fol = via.SceneManager.MainScene.findFolder(path);
			if (fol != null)
			{
				SingletonBehavior<SaveDataManager>.Instance.folderLoadRequest(fol, false);
			}
		}

		//StandbyChapter扱いの章をディアクティベートする　遅延して非アクティブにする
		public void deactivateStandbyFolder(StandbyFolderNo standbyNo)
		{
			// Queues the standby folder the same way deactivateFolder does, but never triggers the
			// save.
			string path = getStandbyFolderPath(standbyNo);
			via.Folder fol = via.SceneManager.MainScene.findFolder(path);
			if (fol != null)
			{
				bool gotLock = false;
				try
				{
					System.Threading.Monitor.Enter(LockObj, ref gotLock);
					//フォルダのディアクティブはリストに登録するだけ
					DeactivateFolderList.Add(fol);
				}
				finally
				{
					if (gotLock) System.Threading.Monitor.Exit(LockObj);
				}
			}
		}

		//StandbyChapter扱いの章をスタンバイ設定する
		public void setStandbyFolderStandby(StandbyFolderNo standbyNo, bool standby)
		{
			// Sets Standby directly under LockObj, with no deferral.
			string path = getStandbyFolderPath(standbyNo);
			via.Folder fol = via.SceneManager.MainScene.findFolder(path);
			if (fol != null)
			{
				bool gotLock = false;
				try
				{
					System.Threading.Monitor.Enter(LockObj, ref gotLock);
					fol.Standby = standby;
				}
				finally
				{
					if (gotLock) System.Threading.Monitor.Exit(LockObj);
				}
			}
		}

		//StandbyChapter扱いの章のフォルダパスを取得する
		public string getStandbyFolderPath(StandbyFolderNo standbyNo)
		{
			// Maps each standby number to its folder path. MAX and any other value return an empty
			// string.
			string path = "";
			switch (standbyNo)
			{
			case StandbyFolderNo.Chapter123:
					path = "Chapter/Chapter123";
					break;
			case StandbyFolderNo.Chapter324:
					path = "Chapter/Chapter324";
					break;
			case StandbyFolderNo.Chapter3:
					path = "PreloadingScene/PreloadingChapter3";
					break;
			case StandbyFolderNo.Chapter4:
					path = "PreloadingScene/PreloadingChapter4";
					break;
			case StandbyFolderNo.Chapter1:
					path = "PreloadingScene/PreloadingChapter1";
					break;
			default:
					break;
			}
			return path;
		}

		//オープンシーンがStandbyChapterを持つ場合は真
		public bool isOpenChapterStandbyFolderCheck(ChapterNo openChapterNo, StandbyFolderNo standbyNo)
		{
			// True only when the standby folder belongs to the destination chapter itself, for
			// example Chapter3 with StandbyFolderNo.Chapter3. chapterJumpRequest uses this to keep
			// that one folder's Standby flag and clear all the others.
			switch (standbyNo)
			{
			case StandbyFolderNo.Chapter123:
					if (openChapterNo == ChapterNo.Chapter123)
					{
							return true;
					}
					break;
			case StandbyFolderNo.Chapter324:
					if (openChapterNo == ChapterNo.Chapter324)
					{
							return true;
					}
					break;
			case StandbyFolderNo.Chapter3:
					if (openChapterNo == ChapterNo.Chapter3)
					{
							return true;
					}
					break;
			case StandbyFolderNo.Chapter4:
					if (openChapterNo == ChapterNo.Chapter4)
					{
							return true;
					}
					break;
			case StandbyFolderNo.Chapter1:
					if (openChapterNo == ChapterNo.Chapter1)
					{
							return true;
					}
					break;
			default:
					break;
			}
			return false;
		}

		//プリロード用のスタンバイフォルダを非アクティブにする
		public void deActivateAllStandbyFolder()
		{
			// Starts at Chapter3 (2) and stops before MAX (5), so Chapter3, Chapter4 and Chapter1
			// are queued while Chapter123 and Chapter324 are left alone.
			for (uint i = (uint)StandbyFolderNo.Chapter3; i < (uint)StandbyFolderNo.MAX; ++i)
			{
				deactivateStandbyFolder((StandbyFolderNo)i);
			}
		}

		//章のフォルダを取得する
		public string getFolderName(ChapterNo chapterNo)
		{
			// In the master scene, chapter folders sit under Chapter/, so Chapter3 becomes
			// Chapter/Chapter3. Non-chapter scenes such as Title keep their bare folder name,
			// MainMenu.
			if (IsMasterScene &&
				isChapterScene(chapterNo))
			{
				return "Chapter/" + ChapterData[chapterNo].FolderName;
			}
			return ChapterData[chapterNo].FolderName;
		}

		
		/// <summary>
		/// Runs at the start of every jump while CurrentChapter is still the chapter being left, so
		/// leaving a found-footage chapter records it as collected.
		/// </summary>
		private void checkAchievementChapterJump()
		{
			if (isFoundFootage())
			{
				SingletonBehavior<Achievement>.Instance.addCollectFoundFootage(CurrentChapter);
			}
		}

		//指定した名前のチャプターにシーンジャンプする
		public void chapterJumpRequest(string jumpname, bool notDispLoadingGUI = false, string closename = "")
		{
			// An unknown jump name is logged and ignored before any state changes, so nothing is
			// left half-started.
			if (!ChapterJumpDataDic.ContainsKey(jumpname)) {
				via.debug.errorLine("シーンジャンプデータ " +  jumpname + " が無いためジャンプできません");
				return;
			}
			via.debug.infoLine("シーンロード開始" + via.Application.UpTimeSecond);
			// IsSceneLoading stays true until the Exit step for normal chapters, or until
			// sceneLoadAllEnd for split-loading ones.
			IsSceneLoading = true;
			NotDispLoadingGUI = notDispLoadingGUI;
			// OpenChapterNo is the chapter that the jump name points at; the ChapterData lookups
			// below need it to be registered.
			this.OpenChapterNo = this.ChapterJumpDataDic[jumpname].JumpChapter;

			checkAchievementChapterJump();

			//ファウンドフッテージから出る時は解像度を1080に、入る時は720に変更する
			if (SingletonBehavior<GameManager>.Instance.isFoundFootage())
			{
				
				// Leaving found footage switches to 1080 only when the destination is not found
				// footage and the source is not FF050. Entering found footage switches to 720
				// unless the destination is FF050. FF050 therefore keeps whatever resolution was
				// active.
				if (SingletonBehavior<GameManager>.Instance.CurrentChapter != ChapterNo.FF050
					&& SingletonBehavior<GameManager>.Instance.ChapterData[this.OpenChapterNo].ChapterType != ChapterType.FoundFootage)
				{
					
					if (SingletonBehavior<CameraManager>.Instance != null)
					{
						SingletonBehavior<CameraManager>.Instance.requestChangeResolution(AdaptiveResolutionControl.ResolutionTypeEnum.FHD_1080);
					}
				}
			}
			else if (SingletonBehavior<GameManager>.Instance.ChapterData[this.OpenChapterNo].ChapterType == ChapterType.FoundFootage 
				&& this.OpenChapterNo != ChapterNo.FF050) {

				if (SingletonBehavior<CameraManager>.Instance != null) {
					SingletonBehavior<CameraManager>.Instance.requestChangeResolution(AdaptiveResolutionControl.ResolutionTypeEnum.HD_720);
				}
			}

			// The Title jump always fades and notifies the menu, whatever notDispLoadingGUI says.
			if (jumpname == "Title")
			{

				SingletonBehavior<MenuManager>.Instance.notifySceneChange(OpenChapterNo);

				//フェードアウトリクエスト
				if (SingletonBehavior<BlackOutManager>.Instance != null)
				{
					SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.SceneJump, BlackOutManager.FadeColorEnum.Black, false);
				}

				// System data is reloaded when going to the title from anywhere except FirstMenu.
				// OpenStart later waits for that load under the same EnableBehavior condition.
				if (AAASceneTransitionController.EnableBehavior && this.CurrentChapter != ChapterNo.FirstMenu)
				{
					SingletonBehavior<SaveDataManager>.Instance.loadFileSystemDataRequest();
				}

				//起動からのタイトルへの遷移時はブートロゴを非アクティベートする
				if (this.CurrentChapter == ChapterNo.BootLogo)
				{
					// When coming from the boot logo, its folder is queued for deactivation now;
					// CloseChapter is looked up again further down from the close name.
					CloseChapter = via.SceneManager.MainScene.findFolder(getFolderName(this.CurrentChapter));
					if (CloseChapter != null)
					{
						this.deactivateFolder(CloseChapter);
					}
				}

				//章スタンバイオブジェクトはこの段階で全開放しておく
				this.deActivateAllStandbyFolder();
			}
			else if (NotDispLoadingGUI == false)
			{

				SingletonBehavior<MenuManager>.Instance.notifySceneChange(OpenChapterNo);

				//フェードアウトリクエスト
				if (SingletonBehavior<BlackOutManager>.Instance != null)
				{
					SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.SceneJump, BlackOutManager.FadeColorEnum.Black, false);
				}

			}
			else
			{
				//無演出でポーズをかける
				requestPause(PauseRequestType.MenuPause);
			}

			// メッセージ画面消す
			SingletonBehavior<MessageSystem>.Instance.requestEndAllMessage();

			//章スタンバイオブジェクトは章が変更する時に開放する
			foreach (StandbyFolderNo standbyNo in Enum.GetValues(typeof(StandbyFolderNo)))
			{
				// Every standby folder except the one belonging to the destination loses its
				// Standby flag here.
				if (!isOpenChapterStandbyFolderCheck(this.OpenChapterNo, standbyNo))
				{
					this.setStandbyFolderStandby(standbyNo, false);
				}
			}

			//アクティベート、ディアクティベートフォルダの確定
			if (closename == "")
			{
				// Without an explicit close name, the current chapter's folder is closed. If that
				// path is not found, the enum's own name (for example Chapter3) is tried as a
				// folder name.
				closename = getFolderName(CurrentChapter);
			}
			//フォルダの取得
			CloseChapter = via.SceneManager.MainScene.findFolder(closename);
			if (CloseChapter == null)
			{
				CloseChapter = via.SceneManager.MainScene.findFolder(CurrentChapter.ToString());
			}
			// OpenChapter may be null when no folder exists. The jump still proceeds and treats
			// activation as complete.
			OpenChapter = via.SceneManager.MainScene.findFolder(getFolderName(this.OpenChapterNo));


			//ジャンプ
			if (SystemSceneActivater != null)
			{
				// For split-loading destinations the SceneActivater is switched off now and
				// initialised again in the Exit step.
				if (this.ChapterData[this.OpenChapterNo].IsSplitLoadScene == true)
				{
					SystemSceneActivater.Enabled = false;
				}
			}

			// Returning from found footage with a saved pose: a Chapter1 destination uses the jump
			// point's transform, and every other destination restores the pose saved on entry.
			// Both EnableBehavior branches give the same result.
			if (this.IsSaveReturnJumpPos && isFoundFootage())
			{
				if (AAASceneTransitionController.EnableBehavior) {
					if (this.OpenChapterNo == ChapterNo.Chapter1)
					{

						this.IsSaveReturnJumpPos = false;
						this.ChapterJumpPos = this.ChapterJumpDataDic[jumpname].GameObject.Transform.Position;
						this.ChapterJumpRot = this.ChapterJumpDataDic[jumpname].GameObject.Transform.Rotation;
					}
					else
					{
						//ファウンドフッテージに入った時の保存データを使う

						this.IsSaveReturnJumpPos = false;
						this.ChapterJumpPos = this.ReturnJumpPos;
						this.ChapterJumpRot = this.ReturnJumpRot;
					}
				}
				else {
					if (this.OpenChapterNo == ChapterNo.Chapter1)
					{

						this.IsSaveReturnJumpPos = false;
						this.ChapterJumpPos = this.ChapterJumpDataDic[jumpname].GameObject.Transform.Position;
						this.ChapterJumpRot = this.ChapterJumpDataDic[jumpname].GameObject.Transform.Rotation;
					}
					else
					{
						//ファウンドフッテージに入った時の保存データを使う

						this.IsSaveReturnJumpPos = false;
						this.ChapterJumpPos = this.ReturnJumpPos;
						this.ChapterJumpRot = this.ReturnJumpRot;
					}
				}
			}
			else
			{
				//もしファウンドフッテージに入るチャプター遷移ならば
				if (ChapterData[OpenChapterNo].ChapterType == ChapterType.FoundFootage)
				{
					//位置情報を保存する
					via.GameObject player = getPlayer();
					// Entering found footage saves the player's pose so the later jump back can
					// restore it. With no player, nothing is saved and the flag stays false.
					if (player != null)
					{
						this.IsSaveReturnJumpPos = true;
						this.ReturnJumpPos = player.Transform.Position;
						this.ReturnJumpRot = player.Transform.Rotation;
					}
				}

				// In this branch the spawn point is always the registered jump object's transform.
				this.ChapterJumpPos = this.ChapterJumpDataDic[jumpname].GameObject.Transform.Position;
				this.ChapterJumpRot = this.ChapterJumpDataDic[jumpname].GameObject.Transform.Rotation;
			}
			// From here chapterJumpUpdate, called by doUpdate, takes over, starting at CloseStart.
			this.RequestChapterJump = true;
			this.NowChapterJumpState = ChapterJumpState.CloseStart;

			//タイトル以外への遷移の場合は遷移情報をセーブする
			if (jumpname != "Title")
			{
				// Player state is saved on every non-title jump; enemy state is not saved when
				// leaving found footage.
				SingletonBehavior<SaveDataManager>.Instance.chapterJumpPlayerSave();
				//ファウンドフッテージからの遷移では敵のセーブをスキップする
				if (ChapterData[CurrentChapter].ChapterType != ChapterType.FoundFootage) {
					SingletonBehavior<SaveDataManager>.Instance.chapterJumpEnemySave();
				}
			}

			// カリング関連。ディアクティベート前にやっとかないと意味が無い。
			if( SingletonBehavior<EnvCullingController>.Instance != null ) {
				// Culling is turned off before the old folders are deactivated. Exit turns it back
				// on, except on the title.
				SingletonBehavior<EnvCullingController>.Instance.EnableEnvCulling = false;
			}
			if( SingletonBehavior<EnvActivateManager>.Instance != null ) {
				SingletonBehavior<EnvActivateManager>.Instance.NeglectCulling = true;
			}


			//シーンアクティベーター制御中なら破棄する
			if (SystemSceneActivater != null)
			{
				SystemSceneActivater.AsyncLoadControllerClear();
			}

			//シーン遷移中はメニューを開けないようにする
			if (SingletonBehavior<MenuManager>.Instance != null) {

				// Menus cannot be opened during the transition. The pause below holds the
				// ChapterJump bit until Exit releases it.
				SingletonBehavior<MenuManager>.Instance.requestFreezeMenuOpen_FromSceneTransition();
			}

			//シーン遷移中ポーズをかける
			requestPause(PauseRequestType.ChapterJump);

			// Fixed system sound triggers fired at the start of every jump; the Exit step and
			// sceneLoadAllEnd fire a different fixed pair at the end.
			systemWwiseTrigger(2875699980);
			systemWwiseTrigger(2255098653);
			
			// Results are sent only from playable chapters other than the standby stages
			// Chapter123 and Chapter324, and only if requestReNetSendResult's own enable and
			// platform checks pass.
			if (isGamePlayableScene() && 
				CurrentChapter != ChapterNo.Chapter123 && CurrentChapter != ChapterNo.Chapter324) {

				//結果データ送信
				requestReNetSendResult();
			}
			
		}


		//章遷移制御

		public void chapterJumpUpdate()
		{
			// Does nothing until chapterJumpRequest sets RequestChapterJump. Each case advances at
			// most one step per call, and a waiting step just breaks so it is checked again next
			// frame.
			if (this.RequestChapterJump)
			{
				switch (this.NowChapterJumpState)
				{
					case ChapterJumpState.CloseStart:
						{
							var scene = via.SceneManager.CurrentScene;
							// Savable sound events of the outgoing scene are ended before its
							// folder is queued; Exit starts them again for the current scene.
							SingletonBehavior<WwiseSavableEventManager>.Instance.endScene(scene);

							//ディアクティベートするオブジェクトを動的リストに登録する
							this.deactivateFolder(CloseChapter);
							if (CloseChapter != null)
							{
								via.debug.infoLine("ディアクティベートをリクエスト " + CloseChapter.Path);
							}
							else
							{
								via.debug.infoLine("ディアクティベートをリクエスト (CloseChapter無し)");
							}

							//リターンチャプターを決定
							if (ChapterData[OpenChapterNo].ChapterType == ChapterType.FoundFootage)
							{
								// ReturnChapter is where exitFoundFootage will send the player.
								// Entering found footage records the chapter being left; any other
								// jump sets it to the destination.
								this.ReturnChapter = CurrentChapter;
							}
							else
							{
								this.ReturnChapter = OpenChapterNo;
							}

							//オールドチャプターにジャンプ前の章を保存し、
							//ジャンプ先の章を今の章にする
							this.OldChapter = this.CurrentChapter;
							// After a debug restart, the recorded earlier chapter becomes
							// OldChapter instead of CurrentChapter, and also the return chapter
							// when the destination is found footage.
							if (DebugChapterJump)
							{
								DebugChapterJump = false;
								this.OldChapter = DebugOldChapter;
								if (ChapterData[OpenChapterNo].ChapterType == ChapterType.FoundFootage)
								{
									this.ReturnChapter = DebugOldChapter;
								}
							}
							// CurrentChapter switches to the destination here, before the new
							// folder is active, so every step from OpenStart on already sees the
							// new chapter.
							this.CurrentChapter = this.OpenChapterNo;
							SingletonBehavior<Richpresence>.Instance.setStatement(this.CurrentChapter);
							//シェルマネージャーをクリアする
							SingletonBehavior<ShellManager>.Instance.resetShell();
							//カリング情報クリア
							EnvCullingController.clearAllList();

							this.NowChapterJumpState = ChapterJumpState.OpenStart;
						}
						break;

					// Waits for the deactivation queued in CloseStart, which doUpdate performs on
					// its next run before it calls this method.
					case ChapterJumpState.OpenStart:
						{
							//終了待ち　アクティベート前にcloseが終わっているか確認
							var isClose = false;
							if (CloseChapter == null)
							{
								isClose = true;
							}
							else
							{
								if (CloseChapter.Active == false)
								{
									isClose = true;
								}
							}
							if (isClose == false)
							{
								break;
							}
							// With EnableBehavior on, a title destination also waits for the
							// system data load and the message font. Reaching Chapter3 calls
							// SaveService.removeSingle(0).
							if (AAASceneTransitionController.EnableBehavior)
							{
								//タイトルへの遷移中はシステムデータのロード完了を待つ
								if (CurrentChapter == ChapterNo.Title)
								{
									if (SingletonBehavior<SaveDataManager>.Instance.LoadRequest) { break; }
									if (!via.gui.GUISystem.isLoadedFont(via.gui.GUISystem.MessageLanguage)) { break; }
								}
								if (CurrentChapter == ChapterNo.Chapter3)
								{
									via.storage.saveService.SaveService.removeSingle(0);
								}
							}

							//ディアクティベートしたフォルダの確認
							if (CloseChapter != null)
							{
								via.debug.infoLine("ディアクティベートOK " + CloseChapter.Path);
							}
							else
							{
								via.debug.infoLine("ディアクティベートOK (CloseChapter無し)");
							}

							//ポストエフェクトをリセット
							postEffectReset();

							// The interaction pause, the inventory lock and the quick slot
							// variable are reset, so none of them carries over from the old
							// chapter.
							this.setInteractPauseFlag(false);
							this.setCantOpenInventoryFlag(false);
							setFsmGlobalBoolValue("EnableQuickSlot", true);

							// Pending folder load requests are dropped and a full collection is
							// forced before the new chapter starts loading.
							SingletonBehavior<SaveDataManager>.Instance.forceClearFolderLoadRequestDic();
							System.GC.Collect();


							//プレイヤーの位置を更新する
							var player = getPlayer();
							// The player is placed here, and placed again in DataSet after save
							// data has been loaded.
							if (player != null)
							{
								var playerOrder = Util.getCharacterOrder<IPlayerOrder>(player);
								if (playerOrder != null)
								{
									playerOrder.setPositionWithCamera(this.ChapterJumpPos);
									playerOrder.setRotationWithCamera(this.ChapterJumpRot);
								}

								var moveController = player.getComponent<MovementController>();
								if (moveController != null)
								{
									moveController.warp();
								}
							}

							//章ごとの追加処理----------------------------------------------------

							via.fsm.FsmManager.setPause(true);
							// FSMs were paused just above and stay paused until Exit or
							// sceneLoadAllEnd. Entering found footage fully heals the player and
							// resets that chapter's game flow; FF010 and FF020 hit the default
							// case and reset FF000_Main.
							if (ChapterData[CurrentChapter].ChapterType == ChapterType.FoundFootage)
							{
								//ファウンドフッテージに遷移するときに体力回復
								if (player != null)
								{
									var playerOrder = Util.getCharacterOrder<IPlayerOrder>(player);
									if (playerOrder != null)
									{
										playerOrder.recoveryHealthAll();
									}
								}


								GameFlowFsmManager.GameFlowKindEnum gameFlow = GameFlowFsmManager.GameFlowKindEnum.FF000_Main;
								switch(CurrentChapter) {
								case GameManager.ChapterNo.FF000:
									gameFlow = GameFlowFsmManager.GameFlowKindEnum.FF000_Main;
									break;
								case GameManager.ChapterNo.FF030:
									gameFlow = GameFlowFsmManager.GameFlowKindEnum.FF030_Main;
									break;
								case GameManager.ChapterNo.FF040:
									gameFlow = GameFlowFsmManager.GameFlowKindEnum.FF040_Main;
									break;
								case GameManager.ChapterNo.FF050:
									gameFlow = GameFlowFsmManager.GameFlowKindEnum.FF050_Main;
									break;
								default:
									break;
								}
								SingletonBehavior<GameFlowFsmManager>.Instance.resetFlowNo(gameFlow);
								SingletonBehavior<GameFlowFsmManager>.Instance.clearFlowFlag(gameFlow);

							}

							//章遷移に合わせてメインゲームフローを更新する
							if (OldChapter == ChapterNo.Chapter1 || OldChapter == ChapterNo.Chapter123)
							{
								// Moving from Chapter1 or Chapter123 to Chapter3 selects
								// C03_1_Main, and moving from Chapter3 or Chapter324 to Chapter4
								// selects C04_1_Main. Every other transition keeps the current
								// main flow.
								if (CurrentChapter == ChapterNo.Chapter3)
								{
									if (SingletonBehavior<GameFlowFsmManager>.Instance.CurrentMainGameFlow != GameFlowFsmManager.GameFlowKindEnum.C03_1_Main)
									{
										SingletonBehavior<GameFlowFsmManager>.Instance.CurrentMainGameFlow = GameFlowFsmManager.GameFlowKindEnum.C03_1_Main;
									}
								}
							}
							else if (OldChapter == ChapterNo.Chapter3 || OldChapter == ChapterNo.Chapter324)
							{
								if (CurrentChapter == ChapterNo.Chapter4)
								{
									if (SingletonBehavior<GameFlowFsmManager>.Instance.CurrentMainGameFlow != GameFlowFsmManager.GameFlowKindEnum.C04_1_Main)
									{
										SingletonBehavior<GameFlowFsmManager>.Instance.CurrentMainGameFlow = GameFlowFsmManager.GameFlowKindEnum.C04_1_Main;
									}
								}
							}

							//----------------------------------------------------------------------

							//アクティベートオブジェクトを動的リストに登録する
							this.activateFolder(OpenChapter);
							via.debug.infoLine("アクティベート開始 " + (OpenChapter != null ? OpenChapter.Path : ""));
							this.NowChapterJumpState = ChapterJumpState.OpenEnd;
						}
						break;
				case ChapterJumpState.OpenEnd:
					{
						// isChapterActivate returns true at once when OpenChapter is null.
						if (!isChapterActivate()) {
							break;
						}

						via.debug.infoLine("アクティベート終了 " + (OpenChapter != null ? OpenChapter.Path : ""));
						OpenPlayer = null;
						// Chapter4 has no player until one of its player folders loads. C04_1_Main
						// and BonusGame pick the Pl2000 folder with PlayerID.Pl1000; every other
						// flow picks Pl0000.
						if (CurrentChapter == ChapterNo.Chapter4 && getPlayer() == null)
						{
							PlayerChangeNewID = PlayerID.Pl1000;
							String ChapterPlayerFolderName = "Chapter4/Player_c04/Player_c04_Pl2000";
							if (SingletonBehavior<GameFlowFsmManager>.Instance.CurrentMainGameFlow != GameFlowFsmManager.GameFlowKindEnum.C04_1_Main
								&& SingletonBehavior<GameFlowFsmManager>.Instance.CurrentMainGameFlow != GameFlowFsmManager.GameFlowKindEnum.BonusGame) {
								PlayerChangeNewID = PlayerID.Pl0000;
								ChapterPlayerFolderName = "Chapter4/Player_c04/Player_c04_Pl0000";
							}

							if (IsMasterScene)
							{
								ChapterPlayerFolderName = "Chapter/" + ChapterPlayerFolderName;
							}

							OpenPlayer = via.SceneManager.MainScene.findFolder(ChapterPlayerFolderName);
						}
						// Without a player folder, PlayerLoad is skipped and DataSet runs on the
						// next call.
						if (OpenPlayer != null)
						{

							//プレイヤーのIDを更新してからロードする
							SingletonBehavior<GameManager>.Instance.ChapterData[SingletonBehavior<GameManager>.Instance.CurrentChapter].PlayerID = PlayerChangeNewID;
							this.activateFolder(OpenPlayer);
							this.NowChapterJumpState = ChapterJumpState.PlayerLoad;
						}
						else
						{
							this.NowChapterJumpState = ChapterJumpState.DataSet;
						}
					}
					break;

				// OpenPlayer is non-null here, because this step is only entered when the folder
				// was found.
				case ChapterJumpState.PlayerLoad:
					{
						//アクティベートしたフォルダの確認
						if (OpenPlayer.Active == false)
						{
							break;
						}
						via.debug.infoLine("プレイヤーのアクティベート終了 " + (OpenChapter != null ? OpenChapter.Path : ""));
						this.NowChapterJumpState = ChapterJumpState.DataSet;
					}
					break;

				case ChapterJumpState.DataSet:
					{
						via.debug.infoLine("保存データセット " + (OpenChapter != null ? OpenChapter.Path : ""));

						// The closed folder's saved state is cleared unless the destination is
						// found footage, so the chapter left behind keeps its state for the trip
						// back.
						if (this.isOldSceneSaveClear())
						{
							SingletonBehavior<SaveDataManager>.Instance.folderClear(this.CloseChapter);
						}

						// Player data saved at jump start is loaded back for normal destinations,
						// except for Chapter1 or Chapter123 to Chapter3. It is never loaded for
						// found-footage destinations.
						if (ChapterData[CurrentChapter].ChapterType != ChapterType.FoundFootage)
						{
							//チャプター遷移時にプレイヤーのセーブデータをロードする
							//章１から３への遷移では行わない
							if (OldChapter != ChapterNo.Chapter1 || CurrentChapter != ChapterNo.Chapter3)
							{
								if (OldChapter != ChapterNo.Chapter123 || CurrentChapter != ChapterNo.Chapter3)
								{
									SingletonBehavior<SaveDataManager>.Instance.chapterJumpPlayerLoad();
								}
							}
						}

						//プレイヤーの位置を更新する
						var player = getPlayer();
						// Placement repeats after the save load. Terrain movement and terrain
						// search are switched off here and switched back on only in
						// sceneLoadAllEnd.
						if (player != null)
						{
							var playerOrder = Util.getCharacterOrder<IPlayerOrder>(player);
							if (playerOrder != null)
							{
								playerOrder.setPositionWithCamera(this.ChapterJumpPos);
								playerOrder.setRotationWithCamera(this.ChapterJumpRot);
								playerOrder.setForbidTerrainMove(true);	// 地面が見つかるまで移動禁止
							}

							var moveController = player.getComponent<MovementController>();
							if (moveController != null)
							{
								moveController.warp();
								moveController.IsFindTerrain = false;	// 地面が見つかるまで地面探査停止
							}

							// The motion manager restarts and the collider poses are refreshed, so
							// physics matches the new position at once.
							var motionManager = player.getComponent<MotionManager>();
							if (motionManager != null)
							{
								motionManager.restart();
							}
							//プレイヤーのコリジョンの位置情報を更新する
							this.sceneLoadPlayerCollisionUpdate(player);
						}

						//章１から３への遷移時はハンドライトをクリアする
						if (this.OldChapter == ChapterNo.Chapter1 || this.OldChapter == ChapterNo.Chapter123)
						{
							if (this.CurrentChapter == ChapterNo.Chapter3)
							{
								if (player != null)
								{
									var playerOrder = Util.getCharacterOrder<IPlayerOrder>(player);
									if (playerOrder != null)
									{
										playerOrder.clearHandLightPower();
									}
								}
							}
						}

						// Arriving at the title opens the title screen, in boot mode when coming
						// from BootLogo or FirstMenu. Silent jumps request MenuPause again, which
						// changes nothing if the bit is still set.
						if (CurrentChapter == ChapterNo.Title)
						{
							var bootFlow = false;
							if (OldChapter == ChapterNo.BootLogo || OldChapter == ChapterNo.FirstMenu)
							{
								bootFlow = true;
							}

							TitleScreenHandle = SingletonBehavior<MenuManager>.Instance.openTitleScreen(bootFlow);
						}
						else if (NotDispLoadingGUI)
						{
							requestPause(PauseRequestType.MenuPause);
						}

						this.NowChapterJumpState = ChapterJumpState.Exit;
					}
					break;


				case ChapterJumpState.Exit:
					{
						// Split-loading chapters re-initialise the SceneActivater and leave the
						// sound triggers, FSM unpause, clock reset and IsSceneLoading reset to
						// sceneLoadAllEnd. Other chapters do those here; the boot logo also fades
						// in over 0.5 s and starts the logo display.
						if (this.ChapterData[this.OpenChapterNo].IsSplitLoadScene)
						{
							this.enableSystemSceneActivater(true);
							this.resisterLoadEndEvent(this.sceneLoadAllEnd);
						}
						else
						{
							if (CurrentChapter == ChapterNo.BootLogo) {

									SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(0.5f);
									SingletonBehavior<BlackOutManager>.Instance.requestFadeIn_forEvent();
									SingletonBehavior<MenuManager>.Instance.startDispBootLogo();

							}
							systemWwiseTrigger(3415457250);
							systemWwiseTrigger(1812873523);
							via.fsm.FsmManager.setPause(false);
							//チャプタープレイ時間のリスタート
							this.ChapterPlayTime = via.Application.UpTimeSecond;
							IsSceneLoading = false;
						}

						// The ChapterJump bit is released in both cases, so the jump's pause hold
						// ends here even while a split load is still finishing.
						requestReleasePause(PauseRequestType.ChapterJump);

						var scene = via.SceneManager.CurrentScene;
						SingletonBehavior<WwiseSavableEventManager>.Instance.startScene(scene);
						
						// In playable chapters the async load manager is asked to activate game
						// flow control.
						if (isGamePlayableScene() && SingletonBehavior<AsyncLoadManager>.Instance != null) {
							SingletonBehavior<AsyncLoadManager>.Instance.requestGameFlowCtrlActive();
						}
						
						if (this.CurrentChapter != ChapterNo.Title) {

							// カリング関連、タイトルでは有効にしない
							if( SingletonBehavior<EnvCullingController>.Instance != null ) {
								SingletonBehavior<EnvCullingController>.Instance.EnableEnvCulling = true;
							}
							if( SingletonBehavior<EnvActivateManager>.Instance != null ) {
								SingletonBehavior<EnvActivateManager>.Instance.NeglectCulling = false;
							}
						}

						// Clearing the request makes later calls do nothing until the next
						// chapterJumpRequest.
						RequestChapterJump = false;
					}
					break;
				default:
					return;
				}
			}
		}

		/// <summary>
		/// Pushes the current transform into the player's colliders and collider request, so
		/// collision follows a warp straight away.
		/// </summary>
		public void sceneLoadPlayerCollisionUpdate(via.GameObject player = null)
		{
			if (player == null)
			{
				player = getPlayer();
			}
			if (player != null)
			{
				var colliders = player.getComponent<via.physics.Colliders>();
				if (colliders != null)
				{
					colliders.updatePose();
					colliders.onDirty();
				}

				var reqSetCollider = player.getComponent<via.physics.RequestSetCollider>();
				if (reqSetCollider != null)
				{
					reqSetCollider.updatePose();
				}
			}
		}

		/// <summary>
		/// Registered as the SceneActivater's load-end event by the Exit step of split-load jumps.
		/// It unsubscribes itself first, so it runs once per jump.
		/// </summary>
		public void sceneLoadAllEnd()
		{
			removeLoadEndEvent(this.sceneLoadAllEnd);
			var player = getPlayer();
			if (player != null) {
				var playerOrder = Util.getCharacterOrder<IPlayerOrder>(player);
				if (playerOrder != null) {
					playerOrder.setForbidTerrainMove(false);
				}

				var moveController = player.getComponent<MovementController>();
				if (moveController != null) {
					moveController.IsFindTerrain = true;	// 地面探査再開
				}
			}

			systemWwiseTrigger(3415457250);
			systemWwiseTrigger(1812873523);

			// Only playable scenes start the game flow.
			if (isGamePlayableScene()) {
				SingletonBehavior<GameFlowFsmManager>.Instance.startGameFlow();
			}
			via.fsm.FsmManager.setPause(false);
			SingletonBehavior<VFXCullingZoneHelper>.Instance.gatherInitialEffects();

			//チャプタープレイ時間のリスタート
			this.ChapterPlayTime = via.Application.UpTimeSecond;
			IsSceneLoading = false;

			// フェードイン
			if (SingletonBehavior<BlackOutManager>.Instance != null)
			{
				// After found footage the event fade is also lifted, in addition to the SceneJump
				// fade that was requested at the start of the jump.
				if (ChapterData[OldChapter].ChapterType == ChapterType.FoundFootage)
				{
					SingletonBehavior<BlackOutManager>.Instance.requestFadeIn_forEvent();
				}
				SingletonBehavior<BlackOutManager>.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.SceneJump);
			}
		}

		/// <summary>
		/// True unless the destination chapter, already in CurrentChapter, is found footage.
		/// DataSet uses it to decide whether the closed folder's saved state is wiped.
		/// </summary>
		public bool isOldSceneSaveClear()
		{
			if (ChapterData[CurrentChapter].ChapterType != ChapterType.FoundFootage)
			{
				return true;
			}
			return false;
		}

		public bool isChapterActivate()
		{
			if (OpenChapter != null)
			{
				var ret = OpenChapter.Active;
				//タイトルのメニューのセットアップ完了を待つ
				if( CurrentChapter == ChapterNo.Title && !SingletonBehavior< MenuManager >.Instance.isAllMenuFinishedSetup() ) {
					// On the title, an active folder still counts as not ready until every menu
					// has finished setup.
					ret = false;
				}
				return ret;
			}
			return true;
		}

		//ポストエフェクトの掛け直し

		public void postEffectReset()
		{
			// Resets post-processing control on the main camera; does nothing when the camera or
			// its accessor is missing.
			var mainCamera = SingletonBehavior<CameraManager>.Instance.mainCamera;
			if (mainCamera != null &&
				mainCamera.GameObject != null)
			{
				var postaccesor = mainCamera.GameObject.getComponent<PostControllerAccessor>();
				if (postaccesor != null)
				{
					postaccesor.resetControl();
				}
			}
		}

		//プレイヤー変更系-----------------------------------------------------

		public void playerChangeRequest(PlayerChangeType changeType)
		{
			// Ignored while a change is already running. Only Chapter4 has player folders, so in
			// any other chapter both folders stay null and nothing starts.
			if (RequestPlayerChange) { return; }

			PlayerChangeRequestType = changeType;

			OpenPlayer = null;
			ClosePlayer = null;
			if (CurrentChapter == ChapterNo.Chapter4)
			{
				String firstSubFolderPath = "Chapter4/Player_c04/Player_c04_";
				String openFolderPath = "";
				String closeFolderPath = "";
				switch (PlayerChangeRequestType)
				{
					case GameManager.PlayerChangeType.Pl0000:
						PlayerChangeNewID = PlayerID.Pl0000;
						openFolderPath = firstSubFolderPath + "Pl0000";
						closeFolderPath = firstSubFolderPath + "Pl2000";
						break;
					case GameManager.PlayerChangeType.Pl2000:
						PlayerChangeNewID = PlayerID.Pl1000;
						openFolderPath = firstSubFolderPath + "Pl2000";
						closeFolderPath = firstSubFolderPath + "Pl0000";
						break;
					default:
						return;
				}

				if (IsMasterScene)
				{
					openFolderPath = "Chapter/" + openFolderPath;
					closeFolderPath = "Chapter/" + closeFolderPath;
				}

				OpenPlayer = via.SceneManager.MainScene.findFolder(openFolderPath);
				ClosePlayer = via.SceneManager.MainScene.findFolder(closeFolderPath);
			}
			// Both folders must exist and the target must be inactive, so asking for the player
			// that is already active does nothing.
			if (OpenPlayer != null && ClosePlayer != null)
			{
				if (OpenPlayer.Active == true) { return; }
				RequestPlayerChange = true;
				NowPlayerChangeState = PlayerChangeState.PlayerUnLoad;

				//プレイヤーの位置情報を保存する
				var player = getPlayer();
				if (player != null)
				{
					PlayerChangePos = player.Transform.Position;
				}
			}
		}

		public void playerChangeUpdate()
		{
			// Player changes wait while a chapter jump is in progress.
			if (RequestChapterJump) { return; }
			if (RequestPlayerChange)
			{
				switch (NowPlayerChangeState)
				{
					// Uses the same ChapterJump pause bit as chapter jumps and holds it until the
					// Exit step.
					case GameManager.PlayerChangeState.PlayerUnLoad:
						{
							//プレイヤー変更中コンポーネントの動作を止める
							requestPause(PauseRequestType.ChapterJump);
							//ディアクティベートするオブジェクトを動的リストに登録する
							this.deactivateFolder(ClosePlayer);

							NowPlayerChangeState = PlayerChangeState.PlayerLoad;
						}
						break;
					case GameManager.PlayerChangeState.PlayerLoad:
						{
							//アクティベート前にcloseが終わっているか確認
							if (ClosePlayer.Active == true) { break; }

							//プレイヤーのIDを読み込みリクエスト前に変更
							SingletonBehavior<GameManager>.Instance.ChapterData[SingletonBehavior<GameManager>.Instance.CurrentChapter].PlayerID = PlayerChangeNewID;

							//アクティベートオブジェクトを動的リストに登録する
							this.activateFolder(OpenPlayer);
							NowPlayerChangeState = PlayerChangeState.PlayerLoadEnd;
						}
						break;
					// Restores player data the same way chapter jumps do, then places the new
					// player at the old player's position.
					case GameManager.PlayerChangeState.PlayerLoadEnd:
						{
							//新しいプレイヤーが用意されているか
							if (OpenPlayer.Active == false) { break; }

							//保存データのセットを行う
							SingletonBehavior<SaveDataManager>.Instance.chapterJumpPlayerLoad();

							//プレイヤーの位置を更新する
							var player = getPlayer();
							if (player != null)
							{
								var playerOrder = Util.getCharacterOrder<IPlayerOrder>(player);
								if (playerOrder != null)
								{
									playerOrder.setPositionWithCamera(this.PlayerChangePos);
								}

								var moveController = player.getComponent<MovementController>();
								if (moveController != null)
								{
									moveController.warp();
								}
							}

							if (SingletonBehavior<AsyncLoadManager>.Instance != null && SingletonBehavior<AsyncLoadManager>.Instance.Primary != null) {

								// ロードの基準となるプレイヤーを再設定する
								SingletonBehavior<AsyncLoadManager>.Instance.Primary.ConstTarget = getPlayer();

							}

							NowPlayerChangeState = PlayerChangeState.Exit;
						}
						break;
					case GameManager.PlayerChangeState.Exit:
						{
							//ポーズを解除する
							requestReleasePause(PauseRequestType.ChapterJump);
							RequestPlayerChange = false;
						}
						break;
					default:
						return;
				}
			}
		}

		/// <summary>
		/// True when no change is pending, including when a request was refused.
		/// </summary>
		public bool isPlayerChangeFinish()
		{
			return !RequestPlayerChange;
		}

		//SceneActivaterの管理

		public void addSystemSceneActivater(SceneActivater sceneactivater)
		{
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(LockObj, ref gotLock);
				this.SystemSceneActivater = sceneactivater;
				// A newly registered SceneActivater starts disabled;
				// enableSystemSceneActivater(true) starts it for a split load.
				this.SystemSceneActivater.Enabled = false;
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(LockObj);
			}
		}

		/// <summary>
		/// Clears the slot whichever activater asks.
		/// </summary>
		public void removeSystemSceneActivater(SceneActivater sceneactivater)
		{
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(LockObj, ref gotLock);
				this.SystemSceneActivater = null;
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(LockObj);
			}
		}

		/// <summary>
		/// true asks the activater to initialise, false asks it to clear its list; with no
		/// activater nothing happens.
		/// </summary>
		public void enableSystemSceneActivater(bool flag)
		{
			if (SystemSceneActivater != null)
			{
				if (flag)
				{
					this.SystemSceneActivater.requestInit();
				}
				else
				{
					this.SystemSceneActivater.requestClearList();
				}
			}
		}

		// 非同期ロードのコントローラーをクリアする
		public void clearSystemSceneActivater() {
			if (SystemSceneActivater != null) {
				SystemSceneActivater.AsyncLoadControllerClear();
			}
		}

		/// <summary>
		/// With no SceneActivater the callback runs immediately, so sceneLoadAllEnd still runs
		/// inside the Exit step. Subscribing locks on the instance, as requestPause does, not on
		/// LockObj.
		/// </summary>
		public void resisterLoadEndEvent(System.Action func)
		{

			//SystemSceneActivaterがなければ、ロード終了関数をすぐに呼ぶ
			if (SystemSceneActivater == null)
			{
				func();
				return;
			}

			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(SingletonBehavior<GameManager>._Instance, ref gotLock);
				this.SystemSceneActivater.LoadEndEvent += func;
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(SingletonBehavior<GameManager>._Instance);
			}
		}

		/// <summary>
		/// Unsubscribes under the instance lock; with no activater there is nothing to remove.
		/// </summary>
		public void removeLoadEndEvent(System.Action func)
		{
			if (SystemSceneActivater == null)
			{
				return;
			}
			else
			{
				bool gotLock = false;
				try
				{
					System.Threading.Monitor.Enter(SingletonBehavior<GameManager>._Instance, ref gotLock);
					if (this.SystemSceneActivater.LoadEndEvent != null)
					{
						this.SystemSceneActivater.LoadEndEvent -= func;
					}
				}
				finally
				{
					if (gotLock) System.Threading.Monitor.Exit(SingletonBehavior<GameManager>._Instance);
				}

			}
		}

		public bool isGamePlayableScene()
		{
			return isGamePlayableScene(CurrentChapter);
		}

		/// <summary>
		/// Differs from isChapterScene: the opening movie and car are chapter scenes but not
		/// playable, birthday stages are playable but not chapter scenes, and BirthdayMain and
		/// BirthdayTitle are neither.
		/// </summary>
		public bool isGamePlayableScene(ChapterNo chapterNo)
		{
			switch (chapterNo)
			{
				case ChapterNo.BootLogo:
				case ChapterNo.FirstMenu:
				case ChapterNo.Title:
				case ChapterNo.OpeningMovie:
				case ChapterNo.OpeningCar:
				case ChapterNo.BirthdayMain:
				case ChapterNo.BirthdayTitle:
				case ChapterNo.EndCard:
					return false;
				default:
					return true;
			}
		}

		//章のシーンかどうか

		public bool isChapterScene(ChapterNo chapterNo)
		{
			switch (chapterNo)
			{
				case ChapterNo.BootLogo:
				case ChapterNo.FirstMenu:
				case ChapterNo.Title:
				case ChapterNo.BirthdayMain:
				case ChapterNo.BirthdayTitle:
				case ChapterNo.BirthdayStage1:
				case ChapterNo.BirthdayStage2:
				case ChapterNo.BirthdayStage3:
				case ChapterNo.BirthdayStage4:
				case ChapterNo.EndCard:
					return false;
				default:
					return true;
			}
		}

		//次の章へchapterjumpする

		public void nextChapterJumpRequest()
		{
			//起動からタイトルまでの制御
			switch (CurrentChapter)
			{
				// Advances the boot flow one chapter at a time; in any other chapter this method
				// does nothing.
				case ChapterNo.BootLogo:
					{
						//Logo表示が終了したら起動メニューを立ち上げる
						if (AAASceneTransitionController.EnableBehavior) {
							if (SingletonBehavior<SaveDataManager>.Instance.isUseSystemData()) {
								IsFirstBoot = false;
							}
							else {
								IsFirstBoot = true;
							}
						}
						// FirstMenu is entered by changing CurrentChapter directly, with no scene
						// jump; both chapters use the BootFlow folder.
						CurrentChapter = ChapterNo.FirstMenu;

						//PS4でVRモードならVR起動フローへ
						if (OptionManager.isPlatformPS4())
						{
							// On PS4 the first-boot menu opens, unless EnableBehavior is off and
							// VR mode is valid; in that case the VR manager's first-boot flow runs
							// instead.
							if (AAASceneTransitionController.EnableBehavior) {
								SingletonBehavior<MenuManager>.Instance.startFirstBootMenu();
							}
							else {
								if ((via.hid.hmd.Morpheus.getVrModeStatus() == via.hid.hmd.Morpheus.VrModeStatus.Valid))
								{
									//VR起動リクエスト
									SingletonBehavior<vr.VrManager>.Instance.requestFirstBootFlow();
								}
								else
								{
									SingletonBehavior<MenuManager>.Instance.startFirstBootMenu();
								}
							}
						}
						else
						{
							SingletonBehavior<MenuManager>.Instance.startFirstBootMenu();
						}
					}
					break;
				case ChapterNo.FirstMenu:
					{
						// Settings are saved only if an option changed. The MenuPause bit is
						// released after the jump has been requested.
						if (SingletonBehavior<OptionManager>.Instance.isChangeValue())
						{
							//コンフィグデータを上書き保存する
							SingletonBehavior<SaveDataManager>.Instance.saveFileSystemDataRequest();
						}
						SingletonBehavior<GameManager>.Instance.chapterJumpRequest("Chapter0_Start");
						requestReleasePause(PauseRequestType.MenuPause);
					}
					break;
				case ChapterNo.Chapter0:
					{
						//タイトル章に遷移する
						SingletonBehavior<GameManager>.Instance.chapterJumpRequest("Title");
					}
					break;
				// At the title this opens the sub menu instead of jumping.
				case ChapterNo.Title:
					{
						TitleScreenHandle = SingletonBehavior<MenuManager>.Instance.openTitleSubMenu();
					}
					break;
			}
		}


		/// <summary>
		/// Static, so any behavior can call it. It locks on the GameManager instance and flags a
		/// change only when the mask was empty, so adding a second reason while already paused
		/// leaves applyPause idle.
		/// </summary>
		public static void requestPause(PauseRequestType type)
		{
			if (SingletonBehavior<GameManager>._Instance == null)
			{
				return;
			}
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(SingletonBehavior<GameManager>._Instance, ref gotLock);
				if (SingletonBehavior<GameManager>._Instance.CurrentPause == (uint)PauseRequestType.None)
				{
					SingletonBehavior<GameManager>._Instance.IsRequestPauseChange = true;
				}
				SingletonBehavior<GameManager>._Instance.CurrentPause |= (uint)type;
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(SingletonBehavior<GameManager>._Instance);
			}
		}

		/// <summary>
		/// Clears the bit and flags a change whenever the mask ends up empty. Releasing while
		/// nothing is held therefore still flags a change, and applyPause sends the unpaused state
		/// again.
		/// </summary>
		public static void requestReleasePause(PauseRequestType type)
		{
			if (SingletonBehavior<GameManager>._Instance == null)
			{
				return;
			}
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(SingletonBehavior<GameManager>._Instance, ref gotLock);
				SingletonBehavior<GameManager>._Instance.CurrentPause &= ~(uint)type;
				if (SingletonBehavior<GameManager>._Instance.CurrentPause == (uint)PauseRequestType.None)
				{
					SingletonBehavior<GameManager>._Instance.IsRequestPauseChange = true;
				}
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(SingletonBehavior<GameManager>._Instance);
			}
		}


		//チャプタージャンプ情報にジャンプするパラメータを追加する

		public void addChapterJumpDataDic(ChapterJumpData JumpData)
		{
			// Locks on the dictionary itself. A repeated JumpPositionName removes the old entry
			// first, so the last registration wins.
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(ChapterJumpDataDic, ref gotLock);
				if (this.ChapterJumpDataDic.ContainsKey(JumpData.JumpPositionName))
				{
					this.ChapterJumpDataDic.Remove(JumpData.JumpPositionName);
				}
				this.ChapterJumpDataDic.Add(JumpData.JumpPositionName, JumpData);
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(ChapterJumpDataDic);
			}
		}

		/// <summary>
		/// Removes by name, so removing an older entry whose name was later registered again drops
		/// the newer one.
		/// </summary>
		public void removeChapterJumpDataDic(ChapterJumpData JumpData)
		{
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(ChapterJumpDataDic, ref gotLock);
				this.ChapterJumpDataDic.Remove(JumpData.JumpPositionName);
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(ChapterJumpDataDic);
			}
		}

		/// <summary>
		/// Item set lists keep their registration order, and getSetItemID searches them from first
		/// to last.
		/// </summary>
		public void addRandomItemSetListList(RandomItemSetList ItemSetData)
		{
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(ItemSetListList, ref gotLock);
				this.ItemSetListList.Add(ItemSetData);
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(ItemSetListList);
			}
		}
		public void removeRandomItemSetListList(RandomItemSetList ItemSetData)
		{
			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(ItemSetListList, ref gotLock);
				this.ItemSetListList.Remove(ItemSetData);

			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(ItemSetListList);
			}
		}
		/// <summary>
		/// DROP_TABLE_ALL is treated as DROP_TABLE_DEFAULT, and only DROP_TABLE_DEFAULT is resolved
		/// through the relief table; any other ID comes back unchanged. The drop-shell flag is
		/// raised on every call.
		/// </summary>
		public String coreGetSetItemID(String idName)
		{
			String succesItemId = idName;
			//抽選関数が叩かれた時に弾の本数を切り替え
			SingletonBehavior<GameManager>.Instance.IsChangeDropShellStack = true;

			if (succesItemId == "DROP_TABLE_ALL") {
				succesItemId = "DROP_TABLE_DEFAULT";
			}
			if (succesItemId == "DROP_TABLE_DEFAULT")
			{
				succesItemId = SingletonBehavior<GameManager>.Instance.getRandomItemName(succesItemId);
			}
			return succesItemId;
		}
		/// <summary>
		/// Without a relief container the ID is returned as given.
		/// </summary>
		public String getRandomItemName(String itemid)
		{
			if (ReliefItemSetContainer != null) return ReliefItemSetContainer.getItemId(itemid);
			
			return itemid;
		}
		/// <summary>
		/// Called once from doStart to initialise every random table.
		/// </summary>
		public void initRandomItemSetContainer()
		{
			if (this.RandomItemSetContainer != null &&
				this.RandomItemSetContainer.DataList != null &&
				this.RandomItemSetContainer.DataList.Count > 0)
			{
				foreach (RandomItemTable data in this.RandomItemSetContainer.DataList)
				{
					data.initData();
				}
			}
		}
		public void initReliefItemSetContainer()
		{
			if (ReliefItemSetContainer != null) ReliefItemSetContainer.initData();
		}
		/// <summary>
		/// Picks relief data by progress: chapter rows whose game flow is at or before the current
		/// main flow, then scenario entries at or below that flow's progress number. The last match
		/// in list order wins; entries 0, 5, 10 with progress 7 give entry 5. Returns null when
		/// nothing matches or the container or progress variable is missing.
		/// </summary>
		public List<ReliefItemTable.ReliefItemTableData> getReliefItemDataList()
		{
			List<ReliefItemTable.ReliefItemTableData> dataList = null;
			if(ReliefItemSetContainer != null)
			{
				GameFlowFsmManager.GameFlowKindEnum gameFlow = SingletonBehavior<GameFlowFsmManager>.Instance.CurrentMainGameFlow;
				// The progress variable is found by hashing the flow's name taken from
				// GameFlowName.
				UInt32 flowNameHash = via.str.makeHash(SingletonBehavior<GameFlowFsmManager>.Instance.GameFlowName[(int)gameFlow]);
				via.userdata.Variable scenarioNoVariable = SingletonBehavior<GameFlowFsmManager>.Instance.getProgressiveNo(flowNameHash);
				if(scenarioNoVariable != null &&
					ReliefItemSetContainer.ChapterDataList != null &&
					ReliefItemSetContainer.ChapterDataList.Count > 0)
				{
					foreach(ReliefItemTableChapter reliefItemTableChapter in ReliefItemSetContainer.ChapterDataList)
					{
						if(reliefItemTableChapter.ChapterData.GameFlow <= gameFlow)
						{
							foreach(ReliefItemTableChapter.ScenarioNoData scenarioNoData in reliefItemTableChapter.ChapterData.DataList)
							{
								if(scenarioNoData.ScenarioNo <= scenarioNoVariable.S32)
								{
									dataList = scenarioNoData.Data.DataList;
								}
							}
						}
					}
				}
			}

			return dataList;
		}
		//アイテムセットリストから検索してくる
		public string getSetItemID(via.GameObject propsObj)
		{
			// Returns the first non-empty ID that any list gives for the object, or an empty
			// string.
			String ItemID = "";
			foreach (RandomItemSetList itemsetList in ItemSetListList)
			{
				ItemID = itemsetList.getSetItemID(propsObj);
				if (ItemID != "")
				{
					break;
				}
			}
			return ItemID;
		}

		//ローディング画面を止める用
		public void loadingMovieEnd()
		{
			// Stops only when a movie is playing and a stop has been requested through
			// IsLoadingEndMovieEnd. It then hides the full-screen object and resets both fields.
			if (PlayingMovie != null && IsLoadingEndMovieEnd)
			{
				FullMovieScreen.DrawSelf = false;
				PlayingMovie.stop();
				PlayingMovie = null;
				IsLoadingEndMovieEnd = false;
			}
		}

		//起動時固定オブジェクト制御用
		private List<via.GameObject> _StartActiveOffList = new List<via.GameObject>();

		//GC制御用
		private static readonly Int64 DefaultExecuteGCSize = 230 * 1000 * 1000;
		/// <summary>
		/// The GC threshold starts at 230,000,000 bytes of Mono memory and grows by at least
		/// 5,000,000 after each forced collection in doUpdate.
		/// </summary>
		private static readonly Int64 MinAddExecuteGCSize = 5 * 1000 * 1000;

		private Int64 ExecuteGCSize = DefaultExecuteGCSize;

		public static bool IsUsePositionJump
		{
			get { return _IsUsePositionJump; }
			set { _IsUsePositionJump = value; }
		}
		public static int PositionNum
		{
			get { return _PositionNum; }
			set { _PositionNum = value; }
		}
		private static bool _IsUsePositionJump = false;
		private static int _PositionNum = 0;

		public static bool IsStopItemInit
		{
			get { return _IsStopItemInit; }
			set { _IsStopItemInit = value; }
		}
		private static bool _IsStopItemInit = false;

		//マグズルアイテム用Icon表示-----------------------------------------------------

		//マグズルアイコン表示状態かどうか
		[via.attribute.HideAttribute]
		public bool IsMegusuriOn = false;
		[via.attribute.HideAttribute]
		public bool IsMegusuriSkill = false;
		[via.attribute.HideAttribute]
		public float MegusuriTime = 0f;
		/// <summary>
		/// MegusuriMaxTime and MegusuriRangeSq are filled in doStart from SystemParameter. The
		/// range is stored squared so distances can be compared without a square root.
		/// </summary>
		private float MegusuriMaxTime;
		/// <summary>
		/// Set by megusuriEndRequest; megusuriUpdate ends the effect on its next call.
		/// </summary>
		private bool IsMegusuriEndReq;
		private float MegusuriRangeSq;

		/// <summary>
		/// Red marks weapons and key items, yellow everything else. A missing or invalid prefab
		/// means no icon of that colour is created.
		/// </summary>
		public via.Prefab MegusuriPrefabRed;
		public via.Prefab MegusuriPrefabBlue;
		public via.Prefab MegusuriPrefabYellow;

		//InteractPointGuideのIconPrefab情報
		public via.Prefab InteractPointGuide_FarIcon;
		public via.Prefab InteractPointGuide_FrameOut;

		// リスタート回数
		[via.attribute.HideAttribute]
		public int RestartCount = 0;

		//マグズル開始
		public void megusuriStart(bool skillOn = false, float time = 0f)
		{
			// Starts the effect with time as the elapsed seconds to begin from. In skill mode the
			// timer never advances and no usage achievement is counted.
			IsMegusuriOn = true;
			IsMegusuriSkill = skillOn;
			IsMegusuriEndReq = false;
			MegusuriTime = time;
			if (this.TimeLineContainer != null)
			{
				this.TimeLineContainer.requestKickByIndex(0);
			}
			if (!IsMegusuriSkill)
			{
				SingletonBehavior<Achievement>.Instance.addCount(Achievement.VariablesTagID.CountOfUsedEyeLotion);
			}
		}

		//マグズル終了リクエスト
		public void megusuriEndRequest()
		{
			if (IsMegusuriOn)
			{
				IsMegusuriEndReq = true;
			}
		}

		//マグズル終了　表示中のアイコンを全て削除する
		private void megusuriEnd()
		{
			// Destroys every icon and empties the map before clearing the flag, so no icon object
			// outlives the effect.
			if (IsMegusuriOn)
			{
				if (this.TimeLineContainer != null)
				{
					this.TimeLineContainer.requestKickByIndex(1);
				}
				foreach (KeyValuePair<via.GameObject, ItemHereIcon> pair in MegusuriIconDic)
				{
					via.GameObject.destroy(pair.Value.GameObject);
				}
				MegusuriIconDic.Clear();
				IsMegusuriOn = false;
			}
		}

		//カメラからの距離でアイテムのアイコン表示を更新する
		public void megusuriUpdate()
		{
			// End conditions are checked before the pause test, so a jump or a timeout ends the
			// effect even while paused.
			if (!IsMegusuriOn) return;

			if (RequestChapterJump)
			{
				megusuriEndRequest();
			}
			// Ends once elapsed time passes the maximum; with a 60 s limit that is at 60.02 s, not
			// at exactly 60.
			if (MegusuriMaxTime < MegusuriTime)
			{
				megusuriEndRequest();
			}
			if (IsMegusuriEndReq)
			{
				IsMegusuriEndReq = false;
				megusuriEnd();
				return;
			}
			if (IsPause) return;

			// Items and miscellaneous objects are gathered every frame, and megusuriItemDisp adds,
			// updates or removes an icon for each one.
			var targetList = new List<via.GameObject>();
			var itemList = SingletonBehavior<ObjectManager>.Instance.findObjectList(Group.Item, null);
			var etcList = SingletonBehavior<ObjectManager>.Instance.findObjectList(Group.Etc, null);
			targetList.AddRange(itemList);
			targetList.AddRange(etcList);

			via.vec3 cameraPos = SingletonBehavior<CameraManager>.Instance.mainCamera.GameObject.Transform.Position;

			//プレイヤーが操作不能な時は表示しない
			bool isNoneOperatable = false;
			var player = getPlayer();
			if (player != null)
			{
				var playerStatus = Util.getCharacterStatus<IPlayerStatus>(player);
				if (playerStatus.IsPlayerNoneOperatable)
				{
					isNoneOperatable = true;
				}
			}

			// During an interaction, or when the player can't be controlled, every icon is removed
			// and the timer does not advance.
			if (InteractManager.IsNowInteract || isNoneOperatable)
			{
				foreach (via.GameObject target in targetList)
				{
					if (target == null) continue;
					megusuriItemDisp(target, false, 0f);
				}
			}
			else
			{
				foreach (via.GameObject target in targetList)
				{
					if (target == null) continue;
					// Squared distance is compared with the squared range. With a range of 10
					// (100), an object 8 away (64) gets an icon and one 11 away (121) loses it.
					float lengthSq = via.vector.lengthSq(cameraPos - target.Transform.Position);
					if (lengthSq <= MegusuriRangeSq)
					{
						megusuriItemDisp(target, true, lengthSq);
					}
					else
					{
						megusuriItemDisp(target, false, 0f);
					}
				}
				// Time accumulates only on frames that evaluate icons, so interactions and pauses
				// do not use up the duration.
				if (!IsMegusuriSkill)
				{
					MegusuriTime += via.Application.ElapsedSecond;
				}
			}
		}

		//アイテムのアイコン表示・非表示
		public void megusuriItemDisp(via.GameObject item, bool dispOn, float lengthsq = 0f)
		{
			// Handles one object: an existing icon is refreshed or removed, a new one is created
			// according to the object's kind, and dispOn false only removes any icon.
			via.GameObject iconObj = null;
			ItemHereIcon icon = null;
			if (dispOn)
			{
				Item itemComp = item.getComponent<Item>();
				Item.ITEMSTATE itemState = Item.ITEMSTATE.LOST;
				InteractDrawer drawer = null;
				ItemDropDestruct dropDestruct = null;
				if (itemComp != null)
				{
					itemState = itemComp.getItemState();
				}
				else
				{
					drawer = item.getComponent<InteractDrawer>();
					if (drawer == null)
					{
						dropDestruct = item.getComponent<ItemDropDestruct>();
					}
				}

				//表示中のアイコン
				if (MegusuriIconDic.ContainsKey(item))
				{
					// An existing icon is removed once the item has left its placed or dropped
					// state, the drawer is no longer first or is open, or the breakable has
					// broken. Otherwise only its distance is updated.
					bool isRemove = false;
					if (itemComp != null && itemState != Item.ITEMSTATE.SCENE_SET && itemState != Item.ITEMSTATE.DROP_SET)
					{
						isRemove = true;
					}
					if (drawer != null)
					{
						if (!drawer.IsFirst || drawer.NowDrawerOpen)
						{
							isRemove = true;
						}
					}
					if (dropDestruct != null && dropDestruct.IsBreaked)
					{
						isRemove = true;
					}
					if (isRemove)
					{
						icon = MegusuriIconDic[item];
						MegusuriIconDic.Remove(item);
						via.GameObject.destroy(icon.GameObject);
						return;
					}
					icon = MegusuriIconDic[item];
					icon.setDist(lengthsq);
					return;
				}

				//置いてあるアイテム
				if (itemComp != null)
				{
					// Placed and dropped items get red for weapons and key items and yellow for
					// other categories. The method returns here even when no icon was made.
					if (itemState == Item.ITEMSTATE.SCENE_SET || itemState == Item.ITEMSTATE.DROP_SET)
					{
						switch (itemComp.ItemData.Category)
						{
							case Item.ItemCategoryType.Weapon:
							case Item.ItemCategoryType.KeyItem:
								if (MegusuriPrefabRed != null && MegusuriPrefabRed.Valid)
								{
									iconObj = MegusuriPrefabRed.instantiate(item.Transform.Position);
								}
								break;
							default:
								if (MegusuriPrefabYellow != null && MegusuriPrefabYellow.Valid)
								{
									iconObj = MegusuriPrefabYellow.instantiate(item.Transform.Position);
								}
								break;
						}
						if (iconObj != null)
						{
							icon = iconObj.getComponent<ItemHereIcon>();
							MegusuriIconDic.Add(item, icon);
						}
						return;
					}
				}

				//引き出しの中のアイテム
				if (drawer != null && drawer.IsFirst && !drawer.NowDrawerOpen)
				{
					// A drawer counts if it has an item ID or a direct object. A direct object
					// that is a weapon or key item makes the icon red; anything else falls back to
					// yellow.
					bool hasDirectObj = !drawer.DirectSetGameObject.IsEmpty && drawer.DirectSetGameObject.Target != null;
					if (drawer.SetItemID != "" || hasDirectObj)
					{
						if (hasDirectObj)
						{
							via.GameObject directObj = null;
							getGameObject(drawer.DirectSetGameObject, ref directObj);
							if (directObj != null)
							{
								itemComp = directObj.getComponent<Item>();
								if (itemComp != null && itemComp.ItemData != null)
								{
									Item.ItemCategoryType category = itemComp.ItemData.Category;
									if (category == Item.ItemCategoryType.Weapon || category == Item.ItemCategoryType.KeyItem)
									{
										if (MegusuriPrefabRed != null && MegusuriPrefabRed.Valid)
										{
											iconObj = MegusuriPrefabRed.instantiate(item.Transform.Position);
										}
									}
								}
							}
						}
						if (iconObj == null && MegusuriPrefabYellow != null && MegusuriPrefabYellow.Valid)
						{
							iconObj = MegusuriPrefabYellow.instantiate(item.Transform.Position);
						}
					}
				}

				//壊すと出てくるアイテム
				if (dropDestruct != null && !dropDestruct.IsBreaked && dropDestruct.SetItemID != "" &&
					iconObj == null && MegusuriPrefabYellow != null && MegusuriPrefabYellow.Valid)
				{
					iconObj = MegusuriPrefabYellow.instantiate(item.Transform.Position);
				}

				// Drawer and breakable icons are registered here. A breakable only gets an icon
				// when the drawer path produced none.
				if (iconObj != null)
				{
					icon = iconObj.getComponent<ItemHereIcon>();
					MegusuriIconDic.Add(item, icon);
				}
			}
			else if (MegusuriIconDic.ContainsKey(item))
			{
				//範囲外のものを戻す
				icon = MegusuriIconDic[item];
				MegusuriIconDic.Remove(item);
				via.GameObject.destroy(icon.GameObject);
			}
		}

		//MonochromeStart用イベントの登録
		public static void registerMonochromeStartEvent(System.Action action)
		{
			// Register and unregister do nothing while there is no instance, so a handler added
			// before the instance exists is not kept.
			if (SingletonBehavior<GameManager>.Instance == null) return;

			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(SingletonBehavior<GameManager>.Instance.MonochromeStartLockObject, ref gotLock);
				SingletonBehavior<GameManager>.Instance.MonochromeStartHandler += action;
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(SingletonBehavior<GameManager>.Instance.MonochromeStartLockObject);
			}
		}

		public static void unregisterMonochromeStartEvent(System.Action action)
		{
			if (SingletonBehavior<GameManager>.Instance == null) return;

			bool gotLock = false;
			try
			{
				System.Threading.Monitor.Enter(SingletonBehavior<GameManager>.Instance.MonochromeStartLockObject, ref gotLock);
				SingletonBehavior<GameManager>.Instance.MonochromeStartHandler -= action;
			}
			finally
			{
				if (gotLock) System.Threading.Monitor.Exit(SingletonBehavior<GameManager>.Instance.MonochromeStartLockObject);
			}
		}

		//ライフサイクル-----------------------------------------------------

		protected override void doAwake()
		{
			// Boot state: normal mode and the BootLogo chapter. doUpdate confirms the boot logo
			// once the BootFlow folder is active.
			NowGameMode = GameMode.NormalGame;
			CurrentChapter = ChapterNo.BootLogo;

			//章ごとのデータ
			ChapterData.Add(ChapterNo.BootLogo, new ChapterDataClass(PlayerID.Pl0000, ChapterType.BootLogo, "BootFlow", false));
			// BootLogo and FirstMenu share the BootFlow folder, which is why
			// nextChapterJumpRequest moves between them without a jump.
			ChapterData.Add(ChapterNo.FirstMenu, new ChapterDataClass(PlayerID.Pl0000, ChapterType.FirstMenu, "BootFlow", false));
			ChapterData.Add(ChapterNo.Chapter0, new ChapterDataClass(PlayerID.Pl2000, ChapterType.NormalStage, "Chapter0", true));
			ChapterData.Add(ChapterNo.OpeningCar, new ChapterDataClass(PlayerID.Pl1000, ChapterType.OpeningCar, "OpeningCar", true));
			ChapterData.Add(ChapterNo.OpeningMovie, new ChapterDataClass(PlayerID.Pl1000, ChapterType.OpeningMovie, "OpeningMovie", true));
			ChapterData.Add(ChapterNo.Title, new ChapterDataClass(PlayerID.Pl0000, ChapterType.Title, "MainMenu", false));
			ChapterData.Add(ChapterNo.Chapter1, new ChapterDataClass(PlayerID.Pl0000, ChapterType.NormalStage, "Chapter1", true));
			ChapterData.Add(ChapterNo.Chapter3, new ChapterDataClass(PlayerID.Pl0000, ChapterType.NormalStage, "Chapter3", true));
			ChapterData.Add(ChapterNo.Chapter4, new ChapterDataClass(PlayerID.Pl1000, ChapterType.NormalStage, "Chapter4", true));
			ChapterData.Add(ChapterNo.Chapter123, new ChapterDataClass(PlayerID.Pl1000, ChapterType.StandbyStage, "Chapter123", true));
			ChapterData.Add(ChapterNo.Chapter324, new ChapterDataClass(PlayerID.Pl1000, ChapterType.StandbyStage, "Chapter324", true));
			ChapterData.Add(ChapterNo.FF000, new ChapterDataClass(PlayerID.Pl3000, ChapterType.FoundFootage, "FF000", true));
			ChapterData.Add(ChapterNo.FF010, new ChapterDataClass(PlayerID.Pl3000, ChapterType.FoundFootage, "FF010", true));
			ChapterData.Add(ChapterNo.FF020, new ChapterDataClass(PlayerID.Pl3000, ChapterType.FoundFootage, "FF020", true));
			ChapterData.Add(ChapterNo.FF030, new ChapterDataClass(PlayerID.Pl3000, ChapterType.FoundFootage, "FF030", true));
			ChapterData.Add(ChapterNo.FF040, new ChapterDataClass(PlayerID.Pl4000, ChapterType.FoundFootage, "FF040", true));
			ChapterData.Add(ChapterNo.FF050, new ChapterDataClass(PlayerID.Pl5000, ChapterType.FoundFootage, "FF050", true));
			// NoChapter also has an entry, so lookups made with the tracking fields' starting
			// value find a row.
			ChapterData.Add(ChapterNo.NoChapter, new ChapterDataClass(PlayerID.Pl1000, ChapterType.NormalStage, "NoChapter", false));
			ChapterData.Add(ChapterNo.BirthdayMain, new ChapterDataClass(PlayerID.Pl1000, ChapterType.NormalStage, "BirthdayMaster", false));
			ChapterData.Add(ChapterNo.BirthdayTitle, new ChapterDataClass(PlayerID.Pl1000, ChapterType.NormalStage, "BirthdayMaster/StageSelect", false));
			ChapterData.Add(ChapterNo.BirthdayStage1, new ChapterDataClass(PlayerID.Pl1000, ChapterType.NormalStage, "BirthdayMaster/Stage/Stage1", true));
			ChapterData.Add(ChapterNo.BirthdayStage2, new ChapterDataClass(PlayerID.Pl1000, ChapterType.NormalStage, "BirthdayMaster/Stage/Stage2", true));
			ChapterData.Add(ChapterNo.BirthdayStage3, new ChapterDataClass(PlayerID.Pl1000, ChapterType.NormalStage, "BirthdayMaster/Stage/Stage3", true));
			ChapterData.Add(ChapterNo.BirthdayStage4, new ChapterDataClass(PlayerID.Pl1000, ChapterType.NormalStage, "BirthdayMaster/Stage/Stage4", true));

			//TimeLineコンテナを生成して子にする
			if (TimeLineContainerPrefab != null && TimeLineContainerPrefab.Valid)
			{
				// Both timeline containers are instantiated at this object's position and parented
				// to it.
				via.GameObject containerObj = TimeLineContainerPrefab.instantiate(this.GameObject.Transform.Position);
				if (containerObj != null)
				{
					Util.connectParent(this.GameObject, containerObj, false);
					this.TimeLineContainer = containerObj.getComponent<TimeLineContainer>();
				}
			}
			if (GameOverTimelineContainerPrefab != null && GameOverTimelineContainerPrefab.Valid)
			{
				via.GameObject containerObj = GameOverTimelineContainerPrefab.instantiate(this.GameObject.Transform.Position);
				if (containerObj != null)
				{
					Util.connectParent(this.GameObject, containerObj, false);
					GameOverTimelineContainer = containerObj.getComponent<TimeLineContainer>();
				}
			}
			this.PauseManager.init();
		}

		protected override void doStart()
		{
			// The system sound container is taken from the first object tagged snd_system. Without
			// one, systemWwiseTrigger does nothing.
			via.GameObject[] soundObjs = via.SceneManager.CurrentScene.findGameObjectsWithTag("snd_system");
			if (soundObjs.Length > 0 && soundObjs[0] != null)
			{
				SystemWwiseContainer = soundObjs[0].getComponent<WwiseContainerApp>();
			}
			systemWwiseTrigger(3415457250);

			// If BootFlow is not found here, doUpdate tries the lookup again while waiting to show
			// the boot logo.
			BootFlowFolder = via.SceneManager.CurrentScene.findFolder("BootFlow");
			initRandomItemSetContainer();
			initReliefItemSetContainer();

			// applyPause and the scheduling setter run every frame from the main scene's OnUpdate
			// rather than from doUpdate.
			via.SceneManager.MainScene.OnUpdate += applyPause;
			via.SceneManager.MainScene.OnUpdate += testDynamicScheduling;

			// SystemParameter must be set by this point.
			MegusuriMaxTime = SystemParameter.MegusuriParam.MegusuriMaxTime;
			MegusuriRangeSq = SystemParameter.MegusuriParam.MegusuriRange * SystemParameter.MegusuriParam.MegusuriRange;

			// On Xbox One the account picker opens at start, and a successful choice reboots
			// through OnAccountPickerResultEvent.
			if (OptionManager.isPlatformXBOXONE())
			{
				SingletonBehavior<UserServiceManager>.Instance.OnAccountPickerResultEvent += OnAccountPickerResultEvent;
				SingletonBehavior<UserServiceManager>.Instance.showAccountPicker();
			}
		}

		protected override void doUpdate()
		{
			//ポーズのトリガー判定
			IsPauseTriggerON = false;
			IsPauseTriggerOFF = false;
			// Edge detection: a change to zero sets OFF, a change from zero sets ON, and a change
			// between two non-zero masks (4 to 516, say) sets neither.
			if (OldCurrentPause != CurrentPause)
			{
				if (CurrentPause == (uint)PauseRequestType.None)
				{
					IsPauseTriggerOFF = true;
				}
				else if (OldCurrentPause == (uint)PauseRequestType.None)
				{
					IsPauseTriggerON = true;
				}
			}
			OldCurrentPause = CurrentPause;

			//PS4でバックグラウンドになったらポーズメニューを開く
			if (!IsPause && OptionManager.isPlatformPS4())
			{
				// On PS4 the pause menu opens on its own when the app runs in the background or a
				// system overlay covers it, as long as the menu manager allows it.
				if (via.SystemService.BackgroundExecution ||
					via.SystemService.SystemUiOverlaidStatus == via.SystemServiceNativeUiOverlaidStatus.Overlaid)
				{
					if (SingletonBehavior<MenuManager>.Instance.isCanOpenPauseMenu())
					{
						SingletonBehavior<MenuManager>.Instance.openPauseMenu(PauseMenu.ModeDef.Normal);
					}
				}
			}

			//遅延ディアクティベート
			if (DeactivateFolderList.Count > 0)
			{
				// Flushes every deactivation queued since the last run. During the OpenStart step
				// of a jump, Standby is also cleared on each folder before it is deactivated.
				bool isChapterClose = false;
				if (RequestChapterJump && NowChapterJumpState == ChapterJumpState.OpenStart && CloseChapter != null)
				{
					isChapterClose = true;
					via.debug.infoLine("ディアクティベート開始 " + CloseChapter.Path);
				}
				foreach (via.Folder folder in DeactivateFolderList)
				{
					if (folder == null) continue;
					if (isChapterClose)
					{
						folder.Standby = false;
					}
					folder.deactivate();
					SingletonBehavior<SaveDataManager>.Instance.folderUnLoadCheck(folder);
				}
				// Emptying the list also re-arms the one-save-per-batch rule in deactivateFolder.
				DeactivateFolderList.Clear();
				IsDeactivateFolderSaved = false;

				//メモリ使用量が閾値を超えたらGCを実行し、閾値を引き上げる
				Int64 usedSize = via.memory.getUsedSize(via.memory.AllocatorType.Mono);
				// Forces a collection when Mono usage reaches the threshold and no save is
				// running, then raises the threshold by half the gap to the total, at least
				// 5,000,000. Example: threshold 230,000,000 and total 400,000,000 add 85,000,000,
				// giving 315,000,000. With a total below the threshold, the minimum of 5,000,000
				// is added.
				if (usedSize >= ExecuteGCSize &&
					SingletonBehavior<SaveDataManager>.Instance != null &&
					!SingletonBehavior<SaveDataManager>.Instance.NowSaving)
				{
					System.GC.Collect();
					via.debug.infoLine("UsedSize >= Threshold( " + ExecuteGCSize + " )");
					via.debug.infoLine("Execute GC Default Size(Folder deActivate) = " + usedSize);
					Int64 totalSize = via.memory.getTotalSize(via.memory.AllocatorType.Mono);
					Int64 addSize = (totalSize - ExecuteGCSize) / 2;
					addSize = via.math.max(addSize, MinAddExecuteGCSize);
					ExecuteGCSize += addSize;
					via.debug.infoLine("Next Threshold = " + ExecuteGCSize);
				}
			}

			// Jump logic runs after the flush, so a folder queued by CloseStart this frame is
			// deactivated on the next frame, before OpenStart checks it.
			chapterJumpUpdate();
			playerChangeUpdate();
			megusuriUpdate();

			//起動時のロゴ・タイトル表示
			if (IsTitleDisp)
			{
				if (BootFlowFolder == null)
				{
					BootFlowFolder = via.SceneManager.CurrentScene.findFolder("BootFlow");
				}
				if (BootFlowFolder != null && BootFlowFolder.Active)
				{
					if (SingletonBehavior<MenuManager>.Instance.isAllMenuFinishedSetup())
					{
						// The first pass marks the master scene and shows the boot logo. With no
						// usable system data and EnableBehavior off, it also sets the first-start
						// music state. Later passes go straight to the title.
						if (IsBootLogoDisp)
						{
							IsMasterScene = true;
							IsBootLogoDisp = false;
							CurrentChapter = ChapterNo.BootLogo;
							SingletonBehavior<MenuManager>.Instance.startDispBootLogo();
							if (!SingletonBehavior<SaveDataManager>.Instance.isUseSystemData() && !AAASceneTransitionController.EnableBehavior)
							{
								SingletonBehavior<WwiseSavableEventManager>.Instance.triggerSystem("SND_DF_BGM_SET_STATE_START_GAME_FIRST");
							}
						}
						else
						{
							SingletonBehavior<GameManager>.Instance.chapterJumpRequest("Title");
						}
						IsTitleDisp = false;
					}
					else
					{
						IsTitleDispWait++;
					}
				}
			}

			updateGlobalSpeed();
			// begin here and end in doLateUpdate bracket each frame's updates for PauseManager.
			this.PauseManager.begin();
			// checkGameOver runs before gameOverUpdate, so the sequence starts in the same frame
			// the flag is noticed.
			checkGameOver();
			gameOverUpdate();
			gameClearUpdate();

			// A title return waits until no pause bit is held, then re-arms the boot check so the
			// next doUpdate jumps to the title.
			if (IsTitleReturn && !IsPause)
			{
				IsTitleReturn = false;
				IsTitleDisp = true;
			}

			networkUpdate();
			debugDisp();
		}

		/// <summary>
		/// Closes the PauseManager frame that doUpdate opened with begin.
		/// </summary>
		protected override void doLateUpdate()
		{
			this.PauseManager.end();
		}

		//ゲームオーバー-----------------------------------------------------

		protected bool checkGameOver()
		{
			// Only NormalGame can turn into Gameover. The flag is not cleared here, so loadInit
			// has to reset it before another game over can be detected.
			if (NowGameMode == GameMode.NormalGame && isGameOver())
			{
				NowGameMode = GameMode.Gameover;
				return true;
			}
			return false;
		}

		// ゲームオーバー演出はステートマシンで進める
		private void gameOverUpdate()
		{
			// Performs at most one step per frame, and a waiting step returns early. End and any
			// unknown state do nothing.
			if (NowGameMode != GameMode.Gameover) return;

			switch (CurrentGameOverMainRno)
			{
				case GameOverMainRno.MonochromeStart:
					{
						bool gotLock = false;
						try
						{
							System.Threading.Monitor.Enter(MonochromeStartLockObject, ref gotLock);
							// Invokes every registered monochrome handler once, under the same
							// lock used for registration.
							MonochromeStartHandler();
						}
						finally
						{
							if (gotLock) System.Threading.Monitor.Exit(MonochromeStartLockObject);
						}
						if (GameOverTimelineContainer != null)
						{
							GameOverTimelineContainer.requestBindAll(SingletonBehavior<CameraManager>.Instance.mainCamera.GameObject);
							GameOverTimelineContainer.requestKickByIndex(GameOverTimelineIndex.Monochrome);
						}
						CurrentGameOverMainRno = GameOverMainRno.DimAndGUIStart;
						SingletonBehavior<WwiseSavableEventManager>.Instance.triggerSystem("SND_DF_BGM_YOU_ARE_DEAD");
					}
					break;
				case GameOverMainRno.DimAndGUIStart:
					{
						if (GameOverTimelineContainer != null)
						{
							// Waits for the monochrome timeline to finish before dimming and
							// opening the game-over menu. Without a container, this happens on the
							// next frame.
							if (!GameOverTimelineContainer.checkEndByIndex(GameOverTimelineIndex.Monochrome)) return;
							GameOverTimelineContainer.requestKickByIndex(GameOverTimelineIndex.Dim);
						}
						gameOverBloodOff();
						GameOverMenu = SingletonBehavior<MenuManager>.Instance.openGameOverScreen();
						this.GameOverScreen = GameOverMenu != null ? GameOverMenu.getMenu<GameOverScreen>() : null;
						CurrentGameOverMainRno = GameOverMainRno.InputWait;
						CurrentGameOverPostRno = GameOverPostRno.Wait;
					}
					break;
				case GameOverMainRno.InputWait:
					{
						//選択結果の判定
						if (this.GameOverScreen != null)
						{
							var result = this.GameOverScreen.result;
							if (result != app.GameOverScreen.Result.Unknown)
							{
								// If the frame was already captured for the blink (post state
								// End), only the blink is stopped; otherwise the capture and the
								// GameOver pause start now. Either way, both choices leave the
								// screen captured and the pause bit set.
								if (CurrentGameOverPostRno == GameOverPostRno.End)
								{
									if (GameOverTimelineContainer != null)
									{
										GameOverTimelineContainer.requestStopByIndex(GameOverTimelineIndex.Blink);
									}
								}
								else
								{
									gameOverCaptureStart();
									requestPause(PauseRequestType.GameOver);
								}

								// Restart takes the restart path; any other known result takes the
								// quit path.
								if (result == app.GameOverScreen.Result.Restart)
								{
									if (GameOverTimelineContainer != null)
									{
										GameOverTimelineContainer.requestKickByIndex(GameOverTimelineIndex.Restart);
									}
									CurrentGameOverMainRno = GameOverMainRno.RestartFade;
									return;
								}
								if (GameOverTimelineContainer != null)
								{
									GameOverTimelineContainer.requestKickByIndex(GameOverTimelineIndex.Quit);
								}
								CurrentGameOverMainRno = GameOverMainRno.QuitFade;
								return;
							}
						}

						//入力待ちの間の演出
						switch (CurrentGameOverPostRno)
						{
							// Until a choice is made, this waits for the dim timeline, then for
							// IsGameOverPause, before capturing the frame and starting the blink.
							case GameOverPostRno.Wait:
								if (GameOverTimelineContainer != null && !GameOverTimelineContainer.checkEndByIndex(GameOverTimelineIndex.Dim)) return;
								CurrentGameOverPostRno = GameOverPostRno.BlinkStart;
								break;
							case GameOverPostRno.BlinkStart:
								if (!IsGameOverPause) return;
								gameOverCaptureStart();
								requestPause(PauseRequestType.GameOver);
								if (GameOverTimelineContainer != null)
								{
									GameOverTimelineContainer.requestKickByIndex(GameOverTimelineIndex.Blink);
								}
								CurrentGameOverPostRno = GameOverPostRno.End;
								break;
							default:
								break;
						}
					}
					break;
				case GameOverMainRno.RestartFade:
					{
						// After the restart timeline, the screen fades out over GameOverFadeSec
						// and the timer that gates the next step starts; the quit branch below
						// does the same.
						if (GameOverTimelineContainer != null && !GameOverTimelineContainer.checkEndByIndex(GameOverTimelineIndex.Restart)) return;
						SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(GameOverFadeSec);
						SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(this, false);
						GameOverFadeTimer.set(GameOverFadeSec, false, TinyTimer.Mode.Up);
						CurrentGameOverMainRno = GameOverMainRno.Restart;
					}
					break;
				case GameOverMainRno.Restart:
					{
						if (!GameOverFadeTimer.checkUpdate(false)) return;
						// Both exits reset the same sound state group to DEFAULT and release the
						// capture and the GameOver pause bit. They then hand off to the birthday
						// transition service or to the save manager.
						uint stateGroupId = via.wwise.WwiseDriver.getIdFromString("LD_CHAPTER_1");
						uint stateId = via.wwise.WwiseDriver.getIdFromString("DEFAULT");
						via.wwise.WwiseManager.setStateWithSave(stateGroupId, stateId);
						gameOverCaptureEnd();
						requestReleasePause(PauseRequestType.GameOver);
						if (BirthdayGameMaster.PlayBirthday)
						{
							if (BirthdayGameMaster.TransitionService != null)
							{
								BirthdayGameMaster.TransitionService.requestBirthdayRestart();
							}
						}
						else
						{
							// A retry in normal play costs PlRetry's -500 rank points before the
							// automatic save is loaded.
							SingletonBehavior<GameManager>.Instance.addRankPointOther(RankPointType.PlRetry);
							SingletonBehavior<SaveDataManager>.Instance.loadFileAutoRequest(-1, true);
						}
						CurrentGameOverMainRno = GameOverMainRno.End;
					}
					break;
				case GameOverMainRno.QuitFade:
					{
						if (GameOverTimelineContainer != null && !GameOverTimelineContainer.checkEndByIndex(GameOverTimelineIndex.Quit)) return;
						SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(GameOverFadeSec);
						SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(this, false);
						GameOverFadeTimer.set(GameOverFadeSec, false, TinyTimer.Mode.Up);
						CurrentGameOverMainRno = GameOverMainRno.Quit;
					}
					break;
				case GameOverMainRno.Quit:
					{
						if (!GameOverFadeTimer.checkUpdate(false)) return;
						uint stateGroupId = via.wwise.WwiseDriver.getIdFromString("LD_CHAPTER_1");
						uint stateId = via.wwise.WwiseDriver.getIdFromString("DEFAULT");
						via.wwise.WwiseManager.setStateWithSave(stateGroupId, stateId);
						gameOverCaptureEnd();
						requestReleasePause(PauseRequestType.GameOver);
						if (BirthdayGameMaster.PlayBirthday)
						{
							if (BirthdayGameMaster.TransitionService != null)
							{
								BirthdayGameMaster.TransitionService.requestBirthdayQuit();
							}
						}
						else
						{
							// Quitting normal play loads the title through the save manager.
							SingletonBehavior<SaveDataManager>.Instance.loadFileTitleRequest();
						}
						CurrentGameOverMainRno = GameOverMainRno.End;
					}
					break;
				default:
					break;
			}
		}

		//プレイヤーのダメージ表現を消す
		private void gameOverBloodOff()
		{
			// Disables the damage effect on the GameOver layer of the first cached player.
			if (getPlayer() != null)
			{
				IPlayerOrder playerOrder = Util.getCharacterOrder<IPlayerOrder>(_PlayerObj[0]);
				if (playerOrder != null)
				{
					playerOrder.disableDamageEffect(true, PlayerDefine.DamageEffectDisableLayer.GameOver);
				}
			}
		}

		//画面をキャプチャして静止させる
		private void gameOverCaptureStart()
		{
			// gameOverCaptureEnd undoes this by resetting and disabling the same capture plane.
			var capturePlane = SingletonBehavior<CameraManager>.Instance.mainCamera.GameObject.getComponent<via.render.CapturePlane>();
			if (capturePlane != null)
			{
				capturePlane.Enabled = true;
				capturePlane.capture();
			}
		}

		private void gameOverCaptureEnd()
		{
			var capturePlane = SingletonBehavior<CameraManager>.Instance.mainCamera.GameObject.getComponent<via.render.CapturePlane>();
			if (capturePlane != null)
			{
				capturePlane.reset();
				capturePlane.Enabled = false;
			}
		}

		protected void debugDisp()
		{
		}

		protected override void doOnDestroy()
		{
			// Releases the network context and clears every static cache, so a later instance
			// starts empty. Assigning null to OnUpdate removes all of its subscribers, not only
			// the two added in doStart.
			contextReleaseNode();
			_IsPause = false;
			_PlayerObj = null;
			_WwiseSystemMenuEventList = null;
			SystemWwiseContainer = null;
			_GameEventMan = null;
			via.userdata.GlobalUserData.VariablesHub.reset();
			via.SceneManager.MainScene.OnUpdate = null;
		}

		/// <summary>
		/// Runs from OnUpdate every frame and sets the flag each time.
		/// </summary>
		private void testDynamicScheduling()
		{
			via.BehaviorManager.DynamicScheduling = true;
		}

		private void updateGlobalSpeed()
		{
		}

		//DLCフラグの初期化
		public void dlcInitCheck()
		{
			setDlcFlag("Store_Z_Buy");
			setDlcFlag("SupplyBoxA_Got");
			setDlcFlag("SupplyBoxB_Got");
			setDlcFlag("SupplyBoxC_Got");
			setDlcFlag("SupplyBoxD_Got");
			setDlcFlag("SupplyBoxE_Got");
			setDlcFlag("GoodLuckCoinA_Got");
			setDlcFlag("GoodLuckCoinB_Got");
			setDlcFlag("GoodLuckCoinC_Got");
			setDlcFlag("GoodLuckCoinD_Got");
			setDlcFlag("GoodLuckCoinE_Got");
		}

		/// <summary>
		/// Every listed flag is written false. A name that does not exist as a global FSM variable
		/// is skipped.
		/// </summary>
		private void setDlcFlag(string dlcFlagName)
		{
			bool isOwned = false;
			setFsmGlobalBoolValue(dlcFlagName, isOwned);
		}

		//ゲームクリア後のリワード処理
		private void gameClearUpdate()
		{
			// Runs one step per frame once gameClearTitleReturn has set Init; from Reward1 on,
			// each step waits for the cut-in to close.
			switch (NowGameClearState)
			{
				// Telemetry counts one of two choices from the Choice_Mia global; a missing
				// variable reads as false.
				case GameClearState.Init:
					if (getFsmGlobalBoolValue("Choice_Mia"))
					{
						SingletonBehavior<Telemetry>.Instance.addCountOthers(Telemetry.OtherCountType.CountOfChooseMia);
					}
					else
					{
						SingletonBehavior<Telemetry>.Instance.addCountOthers(Telemetry.OtherCountType.CountOfChooseZoe);
					}
					NowGameClearState = GameClearState.Reward0;
					break;
				case GameClearState.Reward0:
					// Easy or Normal unlocks the casual reward here. The next steps add the
					// Normal-only and Hard-only rewards, so a Normal clear unlocks two.
					if (GameDifficulty == Difficulty.Easy || GameDifficulty == Difficulty.Normal)
					{
						SingletonBehavior<RewardManager>.Instance.unlockReward("ClearCasualOrNormal");
					}
					NowGameClearState = GameClearState.Reward1;
					break;
				case GameClearState.Reward1:
					if (!SingletonBehavior<MenuManager>.Instance.isClosedCutin(false)) break;
					if (GameDifficulty == Difficulty.Normal)
					{
						SingletonBehavior<RewardManager>.Instance.unlockReward("ClearNormal");
					}
					NowGameClearState = GameClearState.Reward2;
					break;
				case GameClearState.Reward2:
					if (!SingletonBehavior<MenuManager>.Instance.isClosedCutin(false)) break;
					if (GameDifficulty == Difficulty.Hard)
					{
						SingletonBehavior<RewardManager>.Instance.unlockReward("ClearHard");
					}
					NowGameClearState = GameClearState.Reward3;
					break;
				case GameClearState.Reward3:
					if (!SingletonBehavior<MenuManager>.Instance.isClosedCutin(false)) break;
					// Unlocks once the saved easter-egg count reaches the achievement's maximum.
					if (SingletonBehavior<SaveDataManager>.Instance.getEasterEgg() >= SingletonBehavior<Achievement>.Instance.maxEverywheres)
					{
						SingletonBehavior<RewardManager>.Instance.unlockReward("DestoryMrEveryWhere");
					}
					NowGameClearState = GameClearState.Reward4;
					break;
				case GameClearState.Reward4:
					if (!SingletonBehavior<MenuManager>.Instance.isClosedCutin(false)) break;
					//3時間以内のクリア
					if (SingletonBehavior<SaveDataManager>.Instance.getPlayTime() <= 10800)
					{
						SingletonBehavior<RewardManager>.Instance.unlockReward("ClearTimeAttack");
					}
					NowGameClearState = GameClearState.CloseReward;
					break;
				case GameClearState.CloseReward:
					if (!SingletonBehavior<MenuManager>.Instance.isClosedCutin(false)) break;
					NowGameClearState = GameClearState.SaveData;
					break;
				// System data is saved one frame before the title load is requested in Exit.
				case GameClearState.SaveData:
					SingletonBehavior<SaveDataManager>.Instance.saveFileSystemDataRequest();
					NowGameClearState = GameClearState.Exit;
					break;
				case GameClearState.Exit:
					NowGameClearState = GameClearState.None;
					SingletonBehavior<SaveDataManager>.Instance.loadFileTitleRequest();
					break;
				default:
					break;
			}
		}

		//ネットワーク要求モード-------------------------------------

		public enum NetworkMode
		{
			/// <summary>
			/// Which request the phase machine is serving; later phases branch on it.
			/// </summary>
			Wait = 0,
			StoreOpen,
			BrowserOpenReNet,
			ReNetSendResult,
		}

		/// <summary>
		/// Steps of networkUpdate. Setup is 0, so a new instance starts there, and the first
		/// networkUpdate registers the store and error callbacks before settling in Entry. Entry is
		/// the idle state that picks up PhaseRequest.
		/// </summary>
		public enum Phase
		{
			Setup = 0,
			Entry,
			stStoreActivateGameOverlayInit,
			stStoreActivateGameOverlay,
			xboMarketplaceShowInit,
			xboMarketplaceShow,
			xboMarketplaceShowDetailsInit,
			xboMarketplaceShowDetails,
			npCommerceDialogInit,
			npCommerceDialog,
			networkInit,
			httpClientInit,
			httpClientInitWait,
			npAuthCodeInit,
			npAuthCodeReq,
			npAuthCodeWait,
			xboTokenAndSignatureInit,
			xboTokenAndSignatureGet,
			xboTokenAndSignatureWait,
			stAuthSessionTicketInit,
			stAuthSessionTicketGet,
			stAuthSessionTicketWait,
			renetPost,
			BrowserSetupContext,
			BrowserSetup,
			BrowserOpen,
			BrowserOpenWait,
			BrowserFinalize,
			BrowserFinalizeContext,
			SetupStorage,
			StorageGetInfo,
			StorageGetInfoWait,
			StorageOpenWait,
			StorageOpen,
			StorageReadWait,
			FinalizeContext,
		}

		//リクエスト
		public Phase PhaseRequest = Phase.Entry;

		private string AuthCode = "";
		private string XboToken = "";
		private string XboSignature = "";

		/*REnet*/
		private string ReNet_urn = "";
		/// <summary>
		/// ReNet_urn, ReNet_path and ReNet_pass1 are filled from the storage file in
		/// OnNtcReadResult and used by renetPost and by the Blowfish calls.
		/// </summary>
		private string ReNet_path = "";
		private string ReNet_pass1 = "";
		//ステートフェイズ
		private GameManager.Phase _Phase;
		/// <summary>
		/// Network context shared by the auth and storage phases. networkInit sets it and its
		/// release callback clears it.
		/// </summary>
		private via.network.service.Context _Context;
		private Int32 _UserId;
		private via.network.utility.HttpClient _HttpClient;
		private Int32 AuthIssuer;
		private via.browser.service.Context _BrowserContext;
		private via.browser.service.Surface _BrowserSurface;
		private via.network.service.Storage _Storage;
		private via.network.service.Storage.StorageInfoTbl _StorageInfoTbl;
		private via.network.utility.StorageInfo _StorageInfo;
		//ポストデータ
		private byte[] postData = null;

		[via.attribute.HideAttribute]
		public NetworkMode NetMode = NetworkMode.Wait;
		//リクエスト要求開始時のタイミング
		private float NaetworkRequestStartSecond = 0f;
		//ストアZを開くか
		private bool IsStoreZ = false;

		/// <summary>
		/// Releases the network context if one exists; the release callback then nulls _Context and
		/// returns the phase to Entry.
		/// </summary>
		public void contextReleaseNode()
		{
			if (_Context != null)
			{
				_Context.releaseNode();
			}
		}

		/// <summary>
		/// ネットワークフェーズ
		/// </summary>
		/// <returns>ネットワークフェーズ</returns>
		public Phase getNetworkPhase(){
			return this._Phase;
		}

		/// <summary>
		/// ネットワークフェーズリクエスト
		/// </summary>
		/// <param name="phasereq">要求フェーズステート</param>
		public void requestNetworkPhase(Phase phasereq){
			// A request only takes effect when networkUpdate finds the machine in Entry. A request
			// made while busy waits, and a second request before then overwrites the first.
			PhaseRequest = phasereq;
		}
		//ネットワーク初期化リクエスト
		public void requestInit()
		{
			NaetworkRequestStartSecond = via.Application.UpTimeSecond;
		}

		//ストアを開く
		public void requestStoreOpen(bool isStoreZ = false)
		{
			// Picks the store phase for the current platform. On any other platform PhaseRequest
			// is left unchanged, but NetMode still becomes StoreOpen.
			IsStoreZ = isStoreZ;
			if (OptionManager.isPlatformPS4()) {
				PhaseRequest = Phase.npCommerceDialogInit;
			} else if (OptionManager.isPlatformXBOXONE()) {
				PhaseRequest = Phase.xboMarketplaceShowInit;
			} else if (OptionManager.isPlatformPC()) {
				PhaseRequest = Phase.stStoreActivateGameOverlayInit;
			}
			NetMode = NetworkMode.StoreOpen;
			this.requestInit();
		}

		//ReNetデータ送信

		public void requestReNetSendResult()
		{
			// Only queued when enabled and on PS4 or Xbox One. The sequence is httpClientInit,
			// networkInit, the PS4 auth code or straight to storage on Xbox, reading the config
			// file from storage, and finally the post in renetPost.
			if (IsEnableReNet == false) { return; }
			if (!OptionManager.isPlatformPS4() && !OptionManager.isPlatformXBOXONE())
			{
				return;
			}
			PhaseRequest = Phase.httpClientInit;
			StorageTarget = via.network.service.Storage.Target.System_Directory;
			StorageType = via.network.service.Storage.Type.Data;
			// The posted body is the fixed JSON built by getTestPostData.
			postData = getTestPostData();
			NetMode = NetworkMode.ReNetSendResult;

			this.requestInit();
		}

		//ReNet開く
		public void requestBrowserOpenReNet()
		{
			// Starts the browser chain: context, surface, open the page, then wait in
			// BrowserOpenWait until a callback returns to Entry.
			PhaseRequest = Phase.BrowserSetupContext;
			NetMode = NetworkMode.BrowserOpenReNet;

			this.requestInit();
		}

		//ネットワーク更新
		public void networkUpdate()
		{
			//待機中にリクエストがあればフェーズを切り替える
			if (this._Phase == Phase.Entry && PhaseRequest != Phase.Entry)
			{
				// Pending requests are only taken in Entry, so a running sequence is never cut off
				// by a new request.
				this._Phase = PhaseRequest;
				PhaseRequest = Phase.Entry;
			}

			// Each call performs at most one phase. Wait phases with no case here
			// (StorageGetInfoWait, StorageOpenWait, StorageReadWait, BrowserOpenWait) fall to
			// default and are left only when a storage or browser callback changes the phase.
			switch(_Phase)
			{
			//セットアップ

			case Phase.Setup:
				via.debug.infoLine("!!!! NetPhase Setup", new object[] { via.Color.Green });
				via.store.Native.OnNtcOpen += this.OnNtcOpen;
				via.network.Core.OnShowError += this.onShowErrorMessage;


				_Phase = Phase.Entry;
				break;

			//ストアオーバーレイ

			case Phase.stStoreActivateGameOverlayInit:
				// Each store path first checks that the platform store API is available, and goes
				// straight back to Entry if it is not.
				if (via.store.Native.stStore())
				{
					_Phase = Phase.stStoreActivateGameOverlay;
				}
				else
				{
					_Phase = Phase.Entry;
				}
				break;
			case Phase.stStoreActivateGameOverlay:
				via.debug.infoLine("steam game overlay to store open.");
				via.store.Native.stStoreActivateGameOverlay(258620, 1);

				_Phase = Phase.Entry;
				break;

			//xbone Marketplace

			case Phase.xboMarketplaceShowInit:
				if (via.store.Native.xboMarketplace())
				{
					_UserId = via.UserService.getNativeUserId(via.UserIndex.Index0);
					_Phase = Phase.xboMarketplaceShow;
				}
				else
				{
					_Phase = Phase.Entry;
				}
				break;
			case Phase.xboMarketplaceShow:
				via.debug.infoLine("UserId = " + _UserId);
				if (via.store.Native.xboMarketplaceShow(_UserId, 1, // USER_INTERFACE_MARKETPLACE_FILTERS_FEATURED
					"XBOX_STORE_PRODUCT_ID_PLACEHOLDER",
					13))
				{
					via.debug.infoLine("show Marketplace.");
				}

				_Phase = Phase.Entry;
				break;
			case Phase.xboMarketplaceShowDetailsInit:
				if (via.store.Native.xboMarketplace())
				{
					_UserId = via.UserService.getNativeUserId(via.UserIndex.Index0);
					_Phase = Phase.xboMarketplaceShowDetails;
				}
				else
				{
					_Phase = Phase.Entry;
				}
				break;
			case Phase.xboMarketplaceShowDetails:
				via.debug.infoLine("UserId = " + _UserId);
				string _storeId = "XBOX_STORE_PRODUCT_ID_PLACEHOLDER";
				if (IsStoreZ)
				{
					_storeId = "XBOX_STORE_Z_PRODUCT_ID_PLACEHOLDER";
				}

				if (via.store.Native.xboMarketplaceShowDetails(_UserId, _storeId))
				{
					via.debug.infoLine("show Marketplace Details.");
				}

				_Phase = Phase.Entry;
				break;

			//PlayStoreオーバーレイ

			case Phase.npCommerceDialogInit:
				if (via.store.Native.npCommerceDialog())
				{
					_UserId = via.UserService.getNativeUserId(via.UserIndex.Index0);
					_Phase = Phase.npCommerceDialog;
				}
				else
				{
					_Phase = Phase.Entry;
				}
				break;
			case Phase.npCommerceDialog:
				// Opens the commerce dialog for user index 0 with service label 0 and mode 0.
				var param = new via.store.Native.NpCommerceDialogParam();
				param.ServiceLabel = 0;
				param.Mode = 0; // store://browse
				via.store.Native.npCommerceDialogOpen(_UserId, param);
				via.debug.infoLine("npCommerceDialog open.");

				_Phase = Phase.Entry;
				break;

			//ネットワークプロセス

			case Phase.networkInit:

				via.debug.infoLine("!!!! NetPhase networkInit", new object[] { via.Color.Green });

				//コンテキストは作成済み
				if (_Context != null)
				{
					// An existing context is reused instead of creating a second one.
					via.debug.infoLine("Context is not null", new object[] { via.Color.Red });
				}
				else
				{
					// The context is created for user index 0 with the platform's service type.
					// reqStart is asynchronous, and later phases poll StartSucceed.
					via.network.User netUser = via.network.Core.getUser(via.UserService.getNativeUserId(via.UserIndex.Index0));
					if (OptionManager.isPlatformPS4())
					{
						_Context = via.network.Core.newContext(netUser, via.network.ServiceType.Ps4, 0);
					}
					else if (OptionManager.isPlatformPC())
					{
						_Context = via.network.Core.newContext(netUser, via.network.ServiceType.Pc, 0);
					}
					else if (OptionManager.isPlatformXBOXONE())
					{
						_Context = via.network.Core.newContext(netUser, via.network.ServiceType.Xbo, 0);
					}

					//開始完了のコールバックを指定する

					_Context.OnAnsContextStartSucceed += delegate (via.network.utility.Request req)
					{
						via.debug.infoLine("ContextStartSucceed", new object[] { via.Color.White });
					};

					//開始エラー時に通知を受け取るコールバックを指定する

					_Context.OnAnsContextStartFail += delegate (via.network.utility.Request req, via.network.Error error)
					{
						// A failed start releases the context, and the release callback then
						// clears _Context and returns to Entry.
						via.debug.warningLine("ContextStartFail Error.Level=" + error.Level.ToString(), new object[] { via.Color.White });
						_Context.releaseNode();
					};

					//フレンドリスト通知を受け取るコールバックを指定する

					_Context.OnNtcContextFriendListChange += delegate (via.network.utility.FriendList list)
					{
						via.debug.infoLine("FriendListChange", new object[] { via.Color.White });
					};

					//停止完了のコールバックを指定する

					_Context.OnNtcContextRelease += delegate (via.network.Error error)
					{
						via.debug.warningLine("ContextRelease Error.Level=" + error.Level.ToString(), new object[] { via.Color.White });
						_Context = null;
						_Phase = Phase.Entry;
					};

					//リクエスト開始(非同期リクエスト)

					_Context.reqStart();


				}

				// For a result upload, PS4 continues to the auth code and Xbox One to storage
				// setup; a store request stops here.
				switch (NetMode)
				{
					case NetworkMode.ReNetSendResult:
					if (OptionManager.isPlatformPS4())
					{
						_Phase = Phase.npAuthCodeInit;
					}
					else if (OptionManager.isPlatformXBOXONE())
					{
						_Phase = Phase.SetupStorage;
					}
					break;
				case NetworkMode.StoreOpen:
					_Phase = Phase.Entry;
					break;
				default:
					_Phase = Phase.Entry;
					break;
				}
				break;

			//http

			case Phase.httpClientInit:
				via.debug.infoLine("!!!! NetPhase httpClientInit", new object[] { via.Color.Green });

				// The HTTP client is created before the context. Its success and failure callbacks
				// return the machine to Entry after the request made in renetPost.
				_HttpClient = via.network.Core.newHttpClient();
				//ヘッダー受信通知のコールバックを指定する

				_HttpClient.OnNtcReceiveHeader += this.onNtcReceiveHeader;

				//データ受信通知のコールバックを指定する

				_HttpClient.OnNtcReceiveData += this.onNtcReceiveData;

				//通信成功通知

				_HttpClient.OnNtcSucceed += delegate ()
				{
					via.debug.infoLine("OnNtcSucceed");
					_Phase = Phase.Entry;
				};

				//エラー通知

				_HttpClient.OnNtcFail += delegate (Int32 error)
				{
					via.debug.warningLine("OnNtcFail error=" + error.ToString("X4"));
					_Phase = Phase.Entry;
				};

				//通信が完了した通知

				_HttpClient.OnNtcComplete += delegate ()
				{
					via.debug.infoLine("OnNtcComplete");
				};

				//リソース解放完了通知

				_HttpClient.OnNtcRelease += delegate ()
				{
					via.debug.infoLine("OnNtcRelease");
					_HttpClient = null;
				};

				//ネットワークを開始する
				_Phase = Phase.networkInit;
				break;

			//PS4専用アクセスコードの取得

			case Phase.npAuthCodeInit:
				// The auth, ticket and storage phases all need a started context: with no context
				// they give up to Entry, and with an unstarted one they wait.
				if (_Context == null)
				{
					via.debug.warningLine("need Context");
					_Phase = Phase.Entry;
					break;
				}
				else
				{
					if (_Context.StartSucceed == false)
					{
						break; //開始待ち
					}
				}

				// If the auth code API is unavailable, the phase stays here and checks again every
				// frame.
				if (via.network.Native.npAuthCode())
				{
					_UserId = via.UserService.getNativeUserId(via.UserIndex.Index0);
					_Phase = Phase.npAuthCodeReq;
				}
				break;
			case Phase.npAuthCodeReq:

				via.debug.infoLine("!!!! NetPhase npAuthCodeReq", new object[] { via.Color.Green });

				//要求を実行する
				Int32 reqResult = via.network.Native.npAuthCodeAsyncReq(_UserId);
				// A negative result gives up, a positive one moves on to waiting, and zero retries
				// the request next frame.
				if (reqResult < 0)
				{
					_Phase = Phase.Entry;
				}
				if (0 < reqResult)
				{
					_Phase = Phase.npAuthCodeWait;
				}
				break;
			case Phase.npAuthCodeWait:

				via.debug.infoLine("!!!! NetPhase npAuthCodeWait", new object[] { via.Color.Green });

				// Same convention while waiting: negative gives up, positive fetches the code and
				// issuer, and zero keeps waiting.
				Int32 waitresult = via.network.Native.npAuthCodeAsyncWait(_UserId);
				if (waitresult < 0)
				{
					via.debug.warningLine("AuthCode: Error " + waitresult.ToString());
					_Phase = Phase.Entry;
				}
				if (0 < waitresult)
				{
					//AuthCodeを取得する
					AuthCode = via.network.Native.npAuthCodeGet(_UserId);
					AuthIssuer = via.network.Native.npAuthIssuerGet(_UserId);
					via.debug.infoLine("AuthCode received");
					via.debug.infoLine("AuthIssuer:" + via.network.Native.npAuthIssuerGet(_UserId));

					switch (NetMode)
					{
						case NetworkMode.ReNetSendResult:
							_Phase = Phase.SetupStorage;
							break;
						case NetworkMode.StoreOpen:
							_Phase = Phase.Entry;
							break;
						default:
							_Phase = Phase.Entry;
							break;
					}
				}
				break;

			//xbox one token and signature

			case Phase.xboTokenAndSignatureInit:

				if (_Context == null)
				{
					via.debug.warningLine("need Context");
					_Phase = Phase.Entry;
					break;
				}
				else
				{
					if (_Context.StartSucceed == false)
					{
						break; //開始待ち
					}
				}

				if (via.network.Native.xboTokenAndSignature())
				{
					_Phase = Phase.xboTokenAndSignatureGet;
				}
				break;
			case Phase.xboTokenAndSignatureGet:
				via.debug.infoLine("!!!! NetPhase xboTokenAndSignatureGet", new object[] { via.Color.Green });

				//データ(ASCII限定)
				via.network.utility.BinaryInfo data = new via.network.utility.BinaryInfo();
				byte[] asciibytes = System.Text.Encoding.ASCII.GetBytes("key1=value1&key2=value2&key3=value3");
				foreach( byte b in asciibytes ) {
					data.Data.Add( b );
				}

				if (via.network.Native.xboTokenAndSignatureGet(via.UserService.getNativeUserId(via.UserIndex.Index0), "GET", "https://www.vendor.example", "", data))
				{
					via.debug.infoLine("get token and signature.");
					_Phase = Phase.xboTokenAndSignatureWait;
				}
				else
				{
					via.debug.infoLine("get token and signature faild.");
					_Phase = Phase.Entry;
				}

				break;
			case Phase.xboTokenAndSignatureWait:
				Int32 tsresult = via.network.Native.xboTokenAndSignatureWait(via.UserService.getNativeUserId(via.UserIndex.Index0));

				// 0 keeps waiting, 1 stores the token and signature, and any other value gives up.
				if (tsresult == 0)
				{
					//待つ
				}
				else if (tsresult == 1)
				{
					//トークンと署名を取得しました
					XboToken = via.network.Native.xboTokenGet(via.UserService.getNativeUserId(via.UserIndex.Index0));
					XboSignature = via.network.Native.xboSignatureGet(via.UserService.getNativeUserId(via.UserIndex.Index0));

					via.debug.infoLine("get token and signature succeed.");

					switch (NetMode)
					{
						case NetworkMode.ReNetSendResult:
							_Phase = Phase.SetupStorage;
							break;
						case NetworkMode.StoreOpen:
							_Phase = Phase.Entry;
							break;
						default:
							_Phase = Phase.Entry;
							break;
					}

				}
				else
				{
					via.debug.infoLine("get token and signature faild. code=" + tsresult);
					_Phase = Phase.Entry;
				}

				break;

			//STEAM専用アクセスコードの取得

			case Phase.stAuthSessionTicketInit:
				if (_Context == null)
				{
					via.debug.warningLine("need Context");
					_Phase = Phase.Entry;
					break;
				}
				else
				{
					if (_Context.StartSucceed == false)
					{
						break; //開始待ち
					}
				}

				// If the ticket API is unavailable, the phase stays here and checks again every
				// frame.
				if (via.network.Native.stAuthSessionTicket())
				{
					_Phase = Phase.stAuthSessionTicketGet;
				}
				break;
			case Phase.stAuthSessionTicketGet:
				via.debug.infoLine("stAuthSessionTicketGet: " + via.network.Native.stAuthSessionTicketGet(via.UserService.getNativeUserId(via.UserIndex.Index0)).Length);
				_Phase = Phase.stAuthSessionTicketWait;
				break;
			case Phase.stAuthSessionTicketWait:
				// This wait phase moves on immediately, choosing the next phase from NetMode.
				switch (NetMode)
				{
					case NetworkMode.ReNetSendResult:
						_Phase = Phase.SetupStorage;
						break;
					case NetworkMode.StoreOpen:
						_Phase = Phase.Entry;
						break;
					default:
						_Phase = Phase.Entry;
						break;
				}
				break;

			//ReNetアクセス部分　HttpRequest

			case Phase.renetPost:
				via.debug.infoLine("!!!! NetPhase renetPost", new object[] { via.Color.Green });

				//requestに設定する値を作る
				String reqHeader = "";
				// Only PS4 sends a header, made of the auth code and issuer joined by a comma;
				// other platforms send an empty header.
				if (OptionManager.isPlatformPS4()) {
					reqHeader = "x-np-authcode:" + AuthCode + "," + AuthIssuer;
				}

				via.network.utility.BinaryInfo bi = new via.network.utility.BinaryInfo();
				// Without post data nothing is sent. Either way the machine returns to Entry at
				// once, and HTTP callbacks arriving later also set Entry.
				if (postData != null)
				{
					byte[] covertData = covertPostData(postData);
					foreach( byte b in covertData ) {
						bi.Data.Add(b);
					}
					// Posted to the path read from storage with /death.json appended.
					_HttpClient.request(ReNet_urn, ReNet_path + "/death.json", via.os.http_client.Method.POST, reqHeader, bi);
				}
				_Phase = Phase.Entry;


				break;

			//Browser

			case Phase.BrowserSetupContext:
				// The browser context is created for user index 0; if creation fails, the machine
				// returns to Entry.
				via.browser.User user = via.browser.Core.getUser(via.UserService.getNativeUserId(via.UserIndex.Index0));
				_BrowserContext = via.browser.Core.newContext(user);
				if (_BrowserContext == null)
				{
					via.debug.infoLine("newContext faild");
					_Phase = Phase.Entry;
					break;
				}

				//停止完了のコールバックを指定する

				_BrowserContext.OnNtcContextRelease += delegate (via.browser.Error error)
				{
					via.debug.warningLine("ContextRelease Error.Level=" + error.Level.ToString());
					_BrowserContext = null;
					_Phase = Phase.Entry;
				};

				//ブラウザ開始へ
				_Phase = Phase.BrowserSetup;
				break;

			case Phase.BrowserSetup:
				// If the surface cannot be created, the context is released on the next call
				// through BrowserFinalizeContext.
				_BrowserSurface = via.browser.Core.newSurface(_BrowserContext);
				if (_BrowserSurface == null)
				{
					via.debug.infoLine("newBrowser faild", new object[] { via.Color.White });
					_Phase = Phase.BrowserFinalizeContext;
					break;
				}

				//解放完了
				_BrowserSurface.OnNtcSurfaceRelease += delegate (via.browser.Error err)
				{
					via.debug.infoLine("OnNtcRelease");
					_BrowserSurface = null;
					_Phase = Phase.Entry;
				};

				//CallBack
				_BrowserSurface.OnAnsSurfaceOpenSucceed += delegate (via.browser.utility.Request req)
				{
					via.debug.infoLine("OnAnsOpenSucceed");
					_Phase = Phase.Entry;
				};

				//CallBack
				_BrowserSurface.OnAnsSurfaceOpenFail += delegate (via.browser.utility.Request req, via.browser.Error error)
				{
					via.debug.warningLine("OnAnsOpenFail");
					_Phase = Phase.Entry;
				};

				//URLを開く
				_Phase = Phase.BrowserOpen;
				break;

			case Phase.BrowserOpen:
				// reqOpen is asynchronous. BrowserOpenWait has no case, so the machine waits there
				// until an open or release callback sets Entry.
				_BrowserSurface.reqOpen("https://www.portal.example/"); //URL開く

				_Phase = Phase.BrowserOpenWait;
				break;

			case Phase.BrowserFinalize:
				// The surface is released first, then the context.
				_BrowserSurface.releaseNode();
				_BrowserSurface = null;

				_Phase = Phase.BrowserFinalizeContext;
				break;

			case Phase.BrowserFinalizeContext:
				_BrowserContext.releaseNode();

				_Phase = Phase.Entry;
				break;

			//ストレージセットアップ

			case Phase.SetupStorage:
				// Storage setup needs the started context; StorageTarget and StorageType were set
				// by requestReNetSendResult.
				if (_Context == null)
				{
					via.debug.warningLine("need Context");
					_Phase = Phase.Entry;
					break;
				}
				else
				{
					if (_Context.StartSucceed == false)
					{
						break; //開始待ち
					}
				}

				via.debug.infoLine("!!!! NetPhase SetupStorage", new object[] { via.Color.Green });

				//Storage開始
				via.network.utility.UniqueId uniqueId = new via.network.utility.UniqueId();
				// The storage is created for the context's unique ID. If creation fails, the
				// context is released through FinalizeContext.
				_Context.getUniqueId(uniqueId);
				_Storage = via.network.Core.newStorage(_Context, StorageTarget, StorageType, uniqueId);
				if (_Storage == null)
				{
					via.debug.infoLine("newStorage failed target:" + StorageTarget, new object[] { via.Color.White });
					_Phase = Phase.FinalizeContext;
					break;
				}

				//解放完了のコールバックを指定する

				_Storage.OnNtcStorageRelease += delegate (via.network.Error err)
				{
					via.debug.infoLine("OnNtcRelease");
					_Storage = null;
				};

				//CallBack
				_Storage.OnAnsStorageGetInfoSucceed += OnAnsGetInfoSucceed;

				//CallBack
				_Storage.OnAnsStorageGetInfoFail += delegate (via.network.utility.Request req, via.network.Error error)
				{
					via.debug.warningLine("OnAnsGetInfoFail");
					_Phase = Phase.Entry;
				};

				//CallBack Openに成功
				_Storage.OnAnsStorageOpenSucceed += delegate (via.network.utility.Request req, via.network.utility.StorageInfo info)
				{
					via.debug.infoLine("OnAnsOpenSucceed");
					// A successful open moves to StorageOpen, which starts the read; the
					// read-success callback then moves on to renetPost.
					_Phase = Phase.StorageOpen;
				};

				//CallBack Openに失敗
				_Storage.OnAnsStorageOpenFail += delegate (via.network.utility.Request req, via.network.Error error)
				{
					via.debug.warningLine("OnAnsOpenFail");
					_Phase = Phase.Entry;
				};

				//CallBack Unlinkに成功
				_Storage.OnAnsStorageUnlinkSucceed += delegate (via.network.utility.Request req, via.network.utility.StorageInfo info)
				{
					via.debug.infoLine("OnAnsUnlinkSucceed");
					_Phase = Phase.Entry;
				};

				//CallBack Unlinkに失敗
				_Storage.OnAnsStorageUnlinkFail += delegate (via.network.utility.Request req, via.network.Error error)
				{
					via.debug.warningLine("OnAnsUnlinkFail");
					_Phase = Phase.Entry;
				};

				//CallBack ReadResult
				_Storage.OnNtcStorageReadResult += OnNtcReadResult;

				//CallBack Readに成功
				_Storage.OnAnsStorageReadSucceed += delegate (via.network.utility.Request req)
				{
					via.debug.infoLine("OnAnsReadSucceed");
					_Phase = Phase.renetPost;
				};

				//CallBack Readに失敗
				_Storage.OnAnsStorageReadFail += delegate (via.network.utility.Request req, via.network.Error error)
				{
					via.debug.warningLine("OnAnsReadFail");
					_Phase = Phase.Entry;
				};

				//CallBack Writeに成功
				_Storage.OnAnsStorageWriteSucceed += delegate (via.network.utility.Request req, ulong info)
				{
					via.debug.infoLine("OnAnsWriteSucceed");
					_Phase = Phase.Entry;

				};

				//CallBack Writeに失敗
				_Storage.OnAnsStorageWriteFail += delegate (via.network.utility.Request req, via.network.Error error)
				{
					via.debug.warningLine("OnAnsWriteFail");
					_Phase = Phase.Entry;

				};

				//情報取得を開始する。
				_Phase = Phase.StorageGetInfo;
				break;

			case Phase.StorageGetInfo:

				via.debug.infoLine("!!!! NetPhase StorageGetInfo", new object[] { via.Color.Green });

				//ストレージへ情報要求
				_Storage.reqGetInfo(20);

				// After reqGetInfo the machine waits until OnAnsGetInfoSucceed opens the first
				// file or the fail callback returns to Entry.
				_Phase = Phase.StorageGetInfoWait;
				break;

			case Phase.StorageOpen:

				via.debug.infoLine("!!!! NetPhase StorageOpen", new object[] { via.Color.Green });

				//読み込みを開始する。
				_Storage.reqRead();

				// Read data arrives through OnNtcReadResult, and the read-success callback moves
				// on to renetPost.
				_Phase = Phase.StorageReadWait;
				break;

			//終了

			case Phase.FinalizeContext:

				// Reached only when storage creation failed; releasing the context makes its
				// callback reset _Context.
				_Context.releaseNode();

				_Phase = Phase.Entry;
				break;

			//待つ

			default:
				break;
			}
		}

		/// <summary>
		/// Set by requestReNetSendResult and used when the storage is created in SetupStorage.
		/// </summary>
		public via.network.service.Storage.Target StorageTarget { get; set; }
		public via.network.service.Storage.Type StorageType { get; set; }

		//---store
		private void OnNtcOpen(bool succeed, Int32 eno)
		{
			// Only logs the result of the store open.
			if (succeed == true)
			{
				via.debug.infoLine("open succeed." + eno.ToString());
			}
			else
			{
				via.debug.errorLine("open faild Error=" + eno.ToString());
			}
		}

		//---http
		private void onNtcReceiveData(via.network.utility.BinaryInfo data)
		{
			// Decrypts the HTTP response with the pass1 value from the storage file, decodes it as
			// UTF-8 JSON and logs its code, message and renet_id fields. Nothing is stored.
			via.debug.infoLine("onNtcReceiveData data=" + data.Data.Count);
			byte[] binarydata = new byte[data.Data.Count]; //バイト配列の作成
			data.Data.CopyTo(binarydata, 0); //List(Byte)をバイト配列にコピー

			using (via.Blowfish bf = new via.Blowfish(System.Text.Encoding.ASCII.GetBytes(ReNet_pass1))) {
				// 暗号化されたデータを渡すと復号されたデータを返す
				byte[] decryptData = bf.Decrypt_ECB(binarydata, 0, binarydata.Length);

				via.debug.infoLine("bin=" + BitConverter.ToString(binarydata));
				via.debug.infoLine("decry=" + BitConverter.ToString(decryptData));

				String jsonString = System.Text.Encoding.UTF8.GetString(decryptData);
				via.debug.infoLine("utf8" + jsonString);


				// The parsed root is cast with as, so a JSON root that is not an object gives null
				// here.
				LibJson.Object dataJson = LibJson.JsonReader.parse(jsonString) as LibJson.Object;
				LibJson.Value dvcode = dataJson.findValue("code");
				if (dvcode != null)
				{
					via.debug.infoLine(dvcode.asString());
				}
				LibJson.Value dvmessageStr = dataJson.findValue("message");
				if (dvmessageStr != null)
				{
					via.debug.infoLine(dvmessageStr.asString());
				}
				LibJson.Value dvrenet_id = dataJson.findValue("renet_id");
				if (dvrenet_id != null)
				{
					via.debug.infoLine(dvrenet_id.asString());
				}


			}
		}

		private void onNtcReceiveHeader(via.network.utility.HttpClient.ResponseHeader header)
		{
			// Logs the response header fields only.
			via.debug.infoLine("onNtcReceiveHeader status:" + header.StatusCode + " length:" + header.ContentLength);
			via.debug.infoLine("  HeaderStr:" + header.HeaderStr);
			via.debug.infoLine("  LocationStr:" + header.LocationStr);
			via.debug.infoLine("");
		}

		//CallBack Get情報
		private void OnAnsGetInfoSucceed(via.network.utility.Request req, via.network.service.Storage.StorageInfoTbl tbl)
		{
			if (req.Fatal)
			{
				via.network.Error fatalError = new via.network.Error();
				req.getFatal(fatalError);
			}

			//ファイル情報を取得する
			_StorageInfoTbl = tbl;
			// Only the first file entry is opened; an empty table ends the sequence in Entry.
			via.network.utility.StorageInfo[] storageInfo = _StorageInfoTbl.ToArray();
			if (0 >= storageInfo.Length)
			{
				_Phase = Phase.Entry;
			}
			else
			{
				via.network.utility.StorageInfo info = storageInfo[0];
				_Storage.reqOpen(info);
				_StorageInfo = info;
				_Phase = Phase.StorageOpenWait;
			}
		}

		private void OnNtcReadResult(via.network.utility.BinaryInfo info, ulong offset)
		{
			// Decrypts the storage file with a fixed key, reads it as UTF-8 JSON and keeps its
			// urn, path and pass1 fields for renetPost and later decryption. A field that is
			// missing leaves its previous value in place.
			via.debug.infoLine("BinaryInfo Count:" + info.Data.Count, new object[] { via.Color.White });
			byte[] binarydata = new byte[info.Data.Count]; //バイト配列の作成
			info.Data.CopyTo(binarydata, 0); //List(Byte)をバイト配列にコピー
	
			String baseBase64String = System.Text.Encoding.ASCII.GetString(binarydata);
			via.debug.infoLine(baseBase64String);

			using (via.Blowfish bf = new via.Blowfish(System.Text.Encoding.ASCII.GetBytes("BLOWFISH_KEY_PLACEHOLDER"))) {
				// 暗号化されたデータを渡すと復号されたデータを返す
				byte[] decryptData = bf.Decrypt_ECB(binarydata, 0, binarydata.Length);

				via.debug.infoLine("bin=" + BitConverter.ToString(binarydata));

				String encryptMessage = System.Text.Encoding.UTF8.GetString(decryptData);

				// Right double quotation marks (U+201D) become plain ASCII quotes before the text
				// is parsed as JSON.
				encryptMessage = encryptMessage.Replace("\u201D", "\x22");

				LibJson.Object returnJson = LibJson.JsonReader.parse(encryptMessage) as LibJson.Object;
				LibJson.Value v_urn = returnJson.findValue("urn");
				if (v_urn != null)
				{
					ReNet_urn = v_urn.asString();
					via.debug.infoLine(ReNet_urn);

				}
				LibJson.Value v_path = returnJson.findValue("path");
				if (v_path != null)
				{
					ReNet_path = v_path.asString();
					via.debug.infoLine(ReNet_path);

				}
				LibJson.Value v_pass1 = returnJson.findValue("pass1");
				if (v_pass1 != null)
				{
					ReNet_pass1 = v_pass1.asString();

				}
			}
		}
		//--------------------------------
		//post連携関連

		private byte[] covertPostData(byte[] bytedata)
		{
			// Encodes the raw bytes as Base64, takes that text as UTF-8 bytes (plain ASCII for
			// Base64) and encrypts them with pass1; a null input returns null. Example: a 5-byte
			// body becomes 8 Base64 characters, so 8 bytes go into the encryption.
			byte[] encryptData = null;
			if (bytedata != null)
			{
				// Encrypt the raw data.
				byte[] base64str = System.Text.Encoding.UTF8.GetBytes(System.Convert.ToBase64String(bytedata));
				using (via.Blowfish bf = new via.Blowfish(System.Text.Encoding.ASCII.GetBytes(ReNet_pass1))) {
					encryptData = bf.Encrypt_ECB(base64str, 0, base64str.Length);
				}
			}
			return encryptData;
		}

		//仮データ
		private byte[] getTestPostData()
		{
			// Builds a fixed JSON object holding a bool, an int, a string and a three-element
			// array, and returns it as ASCII bytes.
			LibJson.JsonWriter writer = new LibJson.JsonWriter();
			LibJson.Object root = writer.RootValue as LibJson.Object;
			root.addValue("field1", false);
			root.addValue("field2", 0);
			root.addValue("field3", "文字列");
			LibJson.Array array = root.addArray("配列");
			array.addValue(1);
			array.addValue(2);
			array.addValue(3);

			var jsonstr = writer.flush();

			byte[] jsondata = System.Text.Encoding.ASCII.GetBytes(jsonstr);
			return jsondata;
		}

		//プラットフォーム用エラーメッセージの表示
		//エラー通知を受け取り、表示するメッセージを設定する

		private void onShowErrorMessage(via.network.Error err, via.network.Core.ShowErrorParam param)
		{
			// Registered in the Setup phase for network errors. It picks a message by service,
			// method, cause and level, falls back to a generic message by level, adds the raw
			// error numbers and a leading notice line, and passes the message and the OK button
			// text back through param.
			String messageStr = "";
			//service
			switch(err.Service)
			{
				// Service 1 (core), 3 (session) and 4 (score) have specific messages. Any other
				// service, or a combination with no matching case, leaves the string empty for the
				// fallback below.
				case 1: //core
					switch(err.Method)
					{
						case 0:
							switch(err.Cause)
							{
								case 130: // not signed in
									messageStr = string.Format( "PlayStation(TM)Networkからサインアウトされました。\nメインメニューに戻ります。");
									break;
								case 129: // ethernet cable is not connected
									messageStr = string.Format( "LANケーブルが接続されていません。\nメインメニューに戻ります。");
									break;
							}
							break;
						case 1:
							switch(err.Cause)
							{
								case 49:
									messageStr = string.Format( "ネットワークの開始がキャンセルされました。\nメインメニューに戻ります。");
									break;
								case 131:
									messageStr = string.Format( "サインインしなければネットワーク機能を利用できません。\nメインメニューに戻ります。");
									break;
								default:
									messageStr = string.Format( "ネットワークの開始に失敗しました。\nメインメニューに戻ります。");
									break;
							}
							break;
					}
					break;
				case 3:	// session
					switch(err.Method)
					{
						case 0:	//初期化
							switch(err.Level)
							{
								case 2: // network
									messageStr = string.Format( "セッションが利用できません。\nネットワークメニューに戻ります。" );
									break;
								case 3: // title
									messageStr = string.Format( "セッションが利用できません。\nメインメニューに戻ります。" );
									break;
							}
							break;
						case 1:	// 作成
							switch(err.Cause)
							{
								case 49:	// キャンセル
									switch(err.Level)
									{
										case 1:
											messageStr = string.Format( "セッションの作成がキャンセルされました。" );
											break;
										case 2:
											messageStr = string.Format( "セッションの作成がキャンセルされました。\nネットワークメニューに戻ります。" );
											break;
										case 3:
											messageStr = string.Format( "セッションの作成がキャンセルされました。\nメインメニューに戻ります。" );
											break;
										default:
											break;
									}
									break;

						
								default:
									switch(err.Level)
									{
										case 1:
											messageStr = string.Format( "セッションの作成に失敗しました。" );
											break;
										case 2:
											messageStr = string.Format( "セッションの作成に失敗しました。\nネットワークメニューに戻ります。" );
											break;
										case 3:
											messageStr = string.Format( "セッションの作成に失敗しました。\nメインメニューに戻ります。" );
											break;
									}
									break;
							}
							break;
						case 2:	// 検索
							switch(err.Cause)
							{
								case 49:	// キャンセル
									switch(err.Level)
									{
										case 1:
											messageStr = string.Format( "セッションの検索がキャンセルされました。" );
											break;
										case 2:
											messageStr = string.Format( "セッションの検索がキャンセルされました。\nネットワークメニューに戻ります。" );
											break;
										case 3:
											messageStr = string.Format( "セッションの検索がキャンセルされました。\nメインメニューに戻ります。" );
											break;
										default:
											break;
									}
									break;
								default:
									switch(err.Level)
									{
										case 1:
											messageStr = string.Format( "セッションの検索に失敗しました。" );
											break;
										case 2:
											messageStr = string.Format( "セッションの検索に失敗しました。\nネットワークメニューに戻ります。" );
											break;
										case 3:
											messageStr = string.Format( "セッションの検索に失敗しました。\nメインメニューに戻ります。" );
											break;
									}
									break;
							}
							break;
						case 3:	// 参加
							switch(err.Cause)
							{
								case 49:	// キャンセル
									switch(err.Level)
									{
										case 1:
											messageStr = string.Format( "セッションの参加がキャンセルされました。" );
											break;
										case 2:
											messageStr = string.Format( "セッションの参加がキャンセルされました。\nネットワークメニューに戻ります。" );
											break;
										case 3:
											messageStr = string.Format( "セッションの参加がキャンセルされました。\nメインメニューに戻ります。" );
											break;
									}
									break;
								case 144:	// 接続失敗
									switch(err.Level)
									{
										case 1:
											messageStr = string.Format( "セッションメンバーとの接続に失敗したため、\n参加に失敗しました。" );
											break;
										case 2:
											messageStr = string.Format( "セッションメンバーとの接続に失敗したため、\n参加に失敗しました。\nネットワークメニューに戻ります。" );
											break;
										case 3:
											messageStr = string.Format( "セッションメンバーとの接続に失敗したため、\n参加に失敗しました。\nメインメニューに戻ります。" );
											break;
									}
									break;
								case 146:	// 満員
									switch(err.Level)
									{
										case 1:
											messageStr = string.Format( "セッションが満員だったため、\n参加に失敗しました。" );
											break;
										case 2:
											messageStr = string.Format( "セッションが満員だったため、\n参加に失敗しました。\nネットワークメニューに戻ります。" );
											break;
										case 3:
											messageStr = string.Format( "セッションが満員だったため、\n参加に失敗しました。\nメインメニューに戻ります。" );
											break;
									}
									break;
								case 147:	// ロック
									switch(err.Level)
									{
										case 1:
											messageStr = string.Format( "セッションがロックされていたため、\n参加に失敗しました。" );
											break;
										case 2:
											messageStr = string.Format( "セッションがロックされていたため、\n参加に失敗しました。\nネットワークメニューに戻ります。" );
											break;
										case 3:
											messageStr = string.Format( "セッションがロックされていたため、\n参加に失敗しました。\nメインメニューに戻ります。" );
											break;
									}
									break;
								case 148:	// 消失
									switch(err.Level)
									{
										case 1:
											messageStr = string.Format( "セッションが消失したため、\n参加に失敗しました。" );
											break;
										case 2:
											messageStr = string.Format( "セッションが消失したため、\n参加に失敗しました。\nネットワークメニューに戻ります。" );
											break;
										case 3:
											messageStr = string.Format( "セッションが消失したため、\n参加に失敗しました。\nメインメニューに戻ります。" );
											break;
									}
									break;
								default:
									switch(err.Level)
									{
										case 1:
											messageStr = string.Format( "セッションへの参加に失敗しました。" );
											break;
										case 2:
											messageStr = string.Format( "セッションへの参加に失敗しました。\nネットワークメニューに戻ります。" );
											break;
										case 3:
											messageStr = string.Format( "セッションへの参加に失敗しました。\nメインメニューに戻ります。" );
											break;
									}
									break;
							}
							break;
						default:
							break;
					}
					break;
				case 4:	// score
					switch(err.Method)
					{
						case 1:	// start
							switch(err.Level)
							{
								case 2: // network
									messageStr = string.Format( "ランキングが利用できません。\nネットワークメニューに戻ります。" );
									break;
								case 3: // title
									messageStr = string.Format( "ランキングが利用できません。\nメインメニューに戻ります。" );
									break;
							}
							break;
						
						case 2:	// start_send
							switch(err.Cause)
							{
								case 49:	// キャンセル
									switch(err.Level)
									{
										case 1:
											messageStr = string.Format( "ランキングの登録がキャンセルされました。" );
											break;
										case 2:
											messageStr = string.Format( "ランキングの登録がキャンセルされました。\nネットワークメニューに戻ります。" );
											break;
										case 3:
											messageStr = string.Format( "ランキングの登録がキャンセルされました。\nメインメニューに戻ります。" );
											break;
										default:
											break;
									}
									break;

								default:
									switch(err.Level)
									{
										case 1:
											messageStr = string.Format( "ランキングの登録に失敗しました。" );
											break;
										case 2:
											messageStr = string.Format( "ランキングの登録に失敗しました。\nネットワークメニューに戻ります。" );
											break;
										case 3:
											messageStr = string.Format( "ランキングの登録に失敗しました。\nメインメニューに戻ります。" );
											break;
										default:
											break;
									}
									break;
							}
							break;
						case 3:	// start_recv
						case 4: // start_rank
						case 5: // start_near
							switch(err.Cause)
							{
								case 49:	// キャンセル
									switch(err.Level)
									{
										case 1:
											messageStr = string.Format( "ランキングの取得がキャンセルされました。" );
											break;
										case 2:
											messageStr = string.Format( "ランキングの取得がキャンセルされました。\nネットワークメニューに戻ります。" );
											break;
										case 3:
											messageStr = string.Format( "ランキングの取得がキャンセルされました。\nメインメニューに戻ります。" );
											break;
										default:
											break;
										}
									break;
								default:
									switch(err.Level)
									{
										case 1:
											messageStr = string.Format( "ランキングの取得に失敗しました。" );
											break;
										case 2:
											messageStr = string.Format( "ランキングの取得に失敗しました。\nネットワークメニューに戻ります。" );
											break;
										case 3:
											messageStr = string.Format( "ランキングの取得に失敗しました。\nメインメニューに戻ります。" );
											break;
										default:
											break;
										}
									break;
							}
							break;

						default:
							break;
					}
					break;
			}

			// Level 1 gives only the error text, level 2 adds a return to the network menu and
			// level 3 a return to the main menu. Any other level leaves the message empty apart
			// from the lines added below.
			if(messageStr == "")
			{
				switch(err.Level)
				{
					case 1:
						messageStr = string.Format( "通信エラーが発生しました。" );
						break;
					case 2:
						messageStr = string.Format( "通信エラーが発生しました。\nネットワークメニューに戻ります。" );
						break;
					case 3:
						messageStr = string.Format( "通信エラーが発生しました。\nメインメニューに戻ります。" );
						break;
				}
			}

			// デバッグ用
			messageStr += string.Format("\nデバッグ用：0x{0:x8} 0x{1:x8} 0x{2:x8}", err.No, err.Sub, err.Native);

			// The notice line is added at the front after the debug numbers were appended, so it
			// ends up first.
			messageStr = "（出す必要があるかわからないがとりあえず出している仮のエラーメッセージ表示）\n" + messageStr;

			// The result goes back through param's fields rather than a return value.
			param.MessageStr  = messageStr;
			param.ButtonStr = "OK";
		}
	}
}
