/*
 * Collects play statistics. Event counters live in two named user-variable sets found at start,
 * and death positions and extra-play records are kept in lists in memory. Callers report events
 * through the add methods: each maps an enum ID through a static table to a precomputed name hash,
 * and countUp finds that variable in countableVariables and raises its integer value by one.
 * doUpdate follows the player each frame and adds the distance moved since the previous frame to a
 * float variable. Nothing is counted before doStart assigns countableVariables, or when the set is
 * not found, because every lookup goes through null-conditional access.
 */
using via;
using via.attribute;
using via.userdata;
using via.network;
using via.network.utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace app
{
	/// <summary>
	/// Update order 120 sets where this behavior runs relative to others with different UpdateOrder
	/// values, such as the loaders at -90.
	/// </summary>
	[via.attribute.UpdateOrder(120)]
	[via.attribute.Description("Telemetry")]
	[via.attribute.MenuCategory("Behavior/System/")]
	public class Telemetry : SingletonBehavior<Telemetry>
	{
		/// <summary>カウント型のユーザー変数</summary>
		public UserVariables countableVariables { get; private set; }

		/// <summary>カウント型以外のユーザー変数</summary>
		public UserVariables collectableVariables { get; private set; }

		/// <summary>プレイヤー死亡位置配列</summary>
		private List<DeadPosition> deadPositionList = new List<DeadPosition>();

		/// <summary>エクストラ記録配列</summary>
		private List<ExtraRecord> extraRecordList = new List<ExtraRecord>();

		/// <summary>エクストラ期間中に使ったスキル</summary>
		private Dictionary<string, float> extraUsedSkillTimes = new Dictionary<string, float>();

		/// <summary>装備していたスキル</summary>
		private List<EquipSkill> EquipSkillList = new List<EquipSkill>();

		/// <summary>エクストラ期間中に死んだ敵</summary>
		private static readonly Dictionary<EnemyID, uint> DicDeadEnemy = new Dictionary<EnemyID, uint>()
		{
			{ EnemyID.Em2000, str.makeHash("Dead_Em2000") },
			{ EnemyID.Em3000, str.makeHash("Dead_Em3000") },
			{ EnemyID.Em3600, str.makeHash("Dead_Em3600") },
			{ EnemyID.Em4000, str.makeHash("Dead_Em4000") },
			{ EnemyID.Em4100, str.makeHash("Dead_Em4100") },
			{ EnemyID.Em4200, str.makeHash("Dead_Em4200") },
			{ EnemyID.Em8000, str.makeHash("Dead_Em8000") },
			{ EnemyID.Em8100, str.makeHash("Dead_Em8100") },
			{ EnemyID.Em8500, str.makeHash("Dead_Em8500") },
			{ EnemyID.Em5400, str.makeHash("Dead_Em5400") },
			{ EnemyID.Em5510, str.makeHash("Dead_Em5510") },
			{ EnemyID.Em5520, str.makeHash("Dead_Em5520") },
			{ EnemyID.Em5540, str.makeHash("Dead_Em5540") },
		};

		/// <summary>エクストラ期間中に使用した武器</summary>
		private static readonly Dictionary<WeaponID, uint> DicUsedWeapon = new Dictionary<WeaponID, uint>()
		{
			{ WeaponID.HandAxe, str.makeHash("Used_Wp0040") },
			{ WeaponID.CircularSaw, str.makeHash("Used_Wp0070") },
			{ WeaponID.Knife, str.makeHash("Used_Wp1190") },
			{ WeaponID.Bar, str.makeHash("Used_Wp1320") },
			{ WeaponID.Handgun_M19, str.makeHash("Used_Wp1010") },
			{ WeaponID.Handgun_G17, str.makeHash("Used_Wp1210") },
			{ WeaponID.Handgun_MPM, str.makeHash("Used_Wp1240") },
			{ WeaponID.Handgun_Albert, str.makeHash("Used_Wp1340") },
			{ WeaponID.Handgun_Albert_Reward, str.makeHash("Used_WpReward") },
			{ WeaponID.Shotgun_M37, str.makeHash("Used_Wp1230") },
			{ WeaponID.Shotgun_M37S, str.makeHash("Used_Wp1280") },
			{ WeaponID.Shotgun_DB, str.makeHash("Used_Wp1030") },
			{ WeaponID.MachineGun, str.makeHash("Used_Wp1160") },
			{ WeaponID.Magnum, str.makeHash("Used_Wp1140") },
			{ WeaponID.GrenadeLauncher, str.makeHash("Used_Wp1110") },
			{ WeaponID.Burner, str.makeHash("Used_Wp1000") },
			{ WeaponID.LiquidBomb, str.makeHash("Used_Wp1270") },
			{ WeaponID.MiaKnife, str.makeHash("Used_Wp1360") },
			{ WeaponID.GoldenBar, str.makeHash("Used_Wp1370") },
			{ WeaponID.HyperBlaster, str.makeHash("Used_Wp1380") },
		};

		/// <summary>エクストラ期間中に使用した弾</summary>
		private static readonly Dictionary<BulletID, uint> DicUsedBullet = new Dictionary<BulletID, uint>()
		{
			{ BulletID.Normal, str.makeHash("Used_Wp1011") },
			{ BulletID.Strong, str.makeHash("Used_Wp1013") },
			{ BulletID.Fire, str.makeHash("Used_Wp1111") },
			{ BulletID.Acid, str.makeHash("Used_Wp1112") },
		};

		/// <summary>エクストラ期間中に使用したアイテム</summary>
		private static readonly Dictionary<ItemID, uint> DicUsedItem = new Dictionary<ItemID, uint>()
		{
			{ ItemID.RemedyM, str.makeHash("Used_ItemRemedyM") },
			{ ItemID.RemedyL, str.makeHash("Used_ItemRemedyL") },
			{ ItemID.EyeDrops, str.makeHash("Used_ItemEyeDrops") },
			{ ItemID.Stimulant, str.makeHash("Used_ItemStimulant") },
			{ ItemID.Depressant, str.makeHash("Used_ItemDepressant") },
			{ ItemID.ChemicalM, str.makeHash("Used_ItemChemicalM") },
			{ ItemID.ChemicalL, str.makeHash("Used_ItemChemicalL") },
			{ ItemID.Gunpowder, str.makeHash("Used_ItemGunpowder") },
		};

		/// <summary>調合したアイテム</summary>
		private static readonly Dictionary<ItemID, uint> DicFormulatedItem = new Dictionary<ItemID, uint>()
		{
			{ ItemID.RemedyM, str.makeHash("Formulated_ItemRemedyM") },
			{ ItemID.RemedyL, str.makeHash("Formulated_ItemRemedyL") },
			{ ItemID.EyeDrops, str.makeHash("Formulated_ItemEyeDrops") },
			{ ItemID.FlameBulletS, str.makeHash("Formulated_ItemFlameBullet") },
			{ ItemID.AcidBulletS, str.makeHash("Formulated_ItemAcidBullet") },
			{ ItemID.BurnerBullet, str.makeHash("Formulated_ItemBurnerBullet") },
			{ ItemID.HandgunBullet, str.makeHash("Formulated_ItemHandgunBullet") },
			{ ItemID.HandgunBulletL, str.makeHash("Formulated_ItemHandgunBulletL") },
		};

		/// <summary>その他カウント</summary>
		private static readonly Dictionary<OtherCountType, uint> DicOtherCount = new Dictionary<OtherCountType, uint>()
		{
			{ OtherCountType.CountOfRepulsedInTheAir, str.makeHash("Others_CountOfRepulsedInTheAir") },
			{ OtherCountType.CountOfKilledByAttachBomb, str.makeHash("Others_CountOfKilledByAttachBomb") },
			{ OtherCountType.CountOfAvoidInTheSquat, str.makeHash("Others_CountOfAvoidInTheSquat") },
			{ OtherCountType.CountOfBrokenInsectDoors, str.makeHash("Others_CountOfBrokenInsectDoors") },
			{ OtherCountType.CountOfSucceededGuards, str.makeHash("Others_CountOfSucceededGuards") },
			{ OtherCountType.CountOfOpenItemBox, str.makeHash("Others_CountOfOpenItemBox") },
			{ OtherCountType.CountOfCutPlayerLegs, str.makeHash("Others_CountOfCutPlayerLegs") },
			{ OtherCountType.CountOfCutPlayerArms, str.makeHash("Others_CountOfCutPlayerArms") },
			{ OtherCountType.CountOfOpenDoors, str.makeHash("Others_CountOfOpenDoors") },
			{ OtherCountType.CountOfCloseDoors, str.makeHash("Others_CountOfCloseDoors") },
			{ OtherCountType.CountOfSetupShadowMatic, str.makeHash("Others_CountOfSetupShadowMatic") },
			{ OtherCountType.CountOfChooseMia, str.makeHash("Others_CountOfChooseMia") },
			{ OtherCountType.CountOfChooseZoe, str.makeHash("Others_CountOfChooseZoe") },
		};

		/// <summary>
		/// The hash is computed once at type initialization, like the dictionary keys above.
		/// </summary>
		private static uint PlayerDisplacementHash = str.makeHash("PlayerDisplacement");

		/// <summary>プレイヤー死亡位置</summary>
		public class DeadPosition
		{
			/// <summary>
			/// Position is the place passed by the caller, RoomNo is the room MapManager reports
			/// when addPlayerDead runs, and EnemyID is the enemy type passed by the caller.
			/// </summary>
			public vec3 Position;
			public uint RoomNo;
			public EnemyID EnemyID;

			/// <summary>
			/// Stores the three values as given. addPlayerDead builds one per call and appends it,
			/// so repeated deaths give one entry each.
			/// </summary>
			public DeadPosition(vec3 position, uint rno, EnemyID enemyID)
			{
				Position = position;
				RoomNo = rno;
				EnemyID = enemyID;
			}
		}

		/// <summary>エクストラ記録</summary>
		public class ExtraRecord
		{
			/// <summary>
			/// startExtraPlay sets this to true on the record it creates, and endExtraPlay sets it
			/// to false on every record in the list. Two starts without an end therefore leave two
			/// records marked as playing.
			/// </summary>
			public bool IsNowPlaying;
			/// <summary>
			/// startExtraPlay sets only IsNowPlaying, so a new record starts with zero times and an
			/// empty skill dictionary.
			/// </summary>
			public double TotalTime;
			public long BonusTime;
			public Dictionary<string, float> UsedSkillTimes = new Dictionary<string, float>();
		}

		/// <summary>装備スキル</summary>
		public class EquipSkill
		{
			public GameObject Owner;
			public Item Item;
		}

		/// <summary>送信タイミング</summary>
		public enum SendTimingType
		{
			/// <summary>
			/// These values are passed to requestSendToServer to say which moment triggered a send.
			/// </summary>
			ManualSaved,
			PlayerDead,
			GameCleared,
			Other,
		}

		/// <summary>送信クラス</summary>
		public enum PacketType
		{
			/// <summary>
			/// Store accumulates values, Dead is sent on player death, and Oneshot holds a one-time
			/// value.
			/// </summary>
			Store,  // 蓄積更新のみ
			Dead,   // プレイヤー死亡時
			Oneshot // 一回きりの値
		}

		/// <summary>その他送信タイプ</summary>
		public enum OtherCountType
		{
			/// <summary>
			/// Every value here has an entry in DicOtherCount, so addCountOthers raises a counter
			/// for any of them.
			/// </summary>
			CountOfRepulsedInTheAir,     // 弾き返しカウント
			CountOfKilledByAttachBomb,   // 起爆型プラスチック爆弾によるキルカウント
			CountOfAvoidInTheSquat,      // しゃがみ回避カウント
			CountOfBrokenInsectDoors,    // インセクトドア破壊カウント
			CountOfSucceededGuards,      // ガード成功カウント
			CountOfOpenItemBox,          // アイテムBOX開封カウント
			CountOfCutPlayerLegs,        // 斬り落とされた回数
			CountOfCutPlayerArms,        // 切断された回数
			CountOfOpenDoors,            // ドアを開けた回数
			CountOfCloseDoors,           // ドアを閉めた回数
			CountOfSetupShadowMatic,      // シャドウマグを起動した回数
			/// <summary>
			/// setFirstChoosePartner counts exactly one of these two per call: Mia when its flag is
			/// true, Zoe otherwise.
			/// </summary>
			CountOfChooseMia,            // ミアを選択
			CountOfChooseZoe,            // ゾーイを選択
		}

		/// <summary>加算する</summary>
		/// <param name="weaponID"></param>
		/// <param name="bulletID"></param>
		public void addCountUsedWeapon(WeaponID weaponID, BulletID bulletID = BulletID.None) { countUp(DicUsedWeapon, weaponID); countUp(DicUsedBullet, bulletID); }

		/// <summary>カウントアップ済の敵を加算する</summary>
		/// <param name="enemyID"></param>
		public void addCountDeadEnemy(EnemyID enemyID) { countUp(DicDeadEnemy, enemyID); }

		/// <summary>カウントアップ済みのアイテムを利用する</summary>
		/// <param name="itemname"></param>
		public void addCountUsedItem(string itemname) { if (Enum.TryParse(itemname, out ItemID id)) countUp(DicUsedItem, id); }

		/// <summary>カウントアップ済みのアイテムを調合をする</summary>
		/// <param name="itemname"></param>
		public void addCountFormulatedItem(string itemname) { if (Enum.TryParse(itemname, out ItemID id)) countUp(DicFormulatedItem, id); }

		/// <summary>移動した距離を加算する</summary>
		/// <param name="length"></param>
		public void addPlayerDisplacement(float length)
		{
			// The variable is found by the precomputed hash of its name. If the set or the
			// variable is missing, the length is dropped without error.
			Variable target = countableVariables?.findVariable(PlayerDisplacementHash);
			// Distance is added to the float view of the variable, while the event counters use
			// its integer view.
			if (target != null) target.F32 += length;
		}

		/// <summary>その他Count対象をカウントする</summary>
		/// <param name="otherCountType"></param>
		public void addCountOthers(OtherCountType otherCountType) { countUp(DicOtherCount, otherCountType); }

		/// <summary>プレイヤー死亡情報を上書き登録する</summary>
		/// <param name="position">プレイヤー位置</param>
		/// <param name="enemyID">敵種別</param>
		public void addPlayerDead(vec3 position, EnemyID enemyID) { deadPositionList.Add(new DeadPosition(position, SingletonBehavior<MapManager>.Instance.getRoomID(), enemyID)); }

		/// <summary>エクストラ開始記録</summary>
		public void startExtraPlay() { extraRecordList.Add(new ExtraRecord { IsNowPlaying = true }); }
		/// <summary>エクストラ終了記録</summary>
		public void endExtraPlay() { foreach (var record in extraRecordList) record.IsNowPlaying = false; }

		/// <summary>ゲーム起動時に使用した相棒情報を登録する</summary>
		/// <param name="isMia">ミアならtrue</param>
		public void setFirstChoosePartner(bool isMia) { addCountOthers(isMia ? OtherCountType.CountOfChooseMia : OtherCountType.CountOfChooseZoe); }

		/// <summary>サーバーへの送信をリクエストする</summary>
		/// <param name="sendTimingType"></param>
		public void requestSendToServer(SendTimingType sendTimingType) { }

		/// <summary>リフレッシュ</summary>
		public void reflesh() { }

		/// <summary>The count-type variable the table gives for key, up by one; a key the table lacks counts nothing.</summary>
		private void countUp<T>(Dictionary<T, uint> table, T key)
		{
			// A key the table lacks gives a null target. For example, addCountUsedWeapon with its
			// default BulletID.None raises only the weapon counter, because None has no entry in
			// DicUsedBullet. An item name that parses to an ItemID with no entry, such as
			// FlameBulletS in DicUsedItem, is likewise ignored.
			Variable target = table.TryGetValue(key, out uint hash) ? countableVariables?.findVariable(hash) : null;
			// Each call adds exactly one to the signed 32-bit value of the variable.
			if (target != null) target.S32++;
		}

		/// <summary>デバッグ出力</summary>
		private void outputDebugString(string message) { }

		/// <summary>サーバーの受信ヘッダを確認する</summary>
		private void onReceiveHeader(HttpClient.ResponseHeader header, BinaryInfo info)
		{
			// These handlers only write debug output and change no state.
			outputDebugString($"onReceiveHeader status:{header.StatusCode} length:{header.ContentLength}");
			// Data.Count is the number of bytes in the received block.
			outputDebugString("  info Size:" + info.Data.Count);
		}

		/// <summary>サーバーから受信したデータを確認する</summary>
		private void onReceiveData(BinaryInfo data, BinaryInfo next)
		{
			// Reports the sizes of the current block and the following block.
			outputDebugString($"onReceiveData data={data.Data.Count} next={next.Data.Count}");
		}

		//--------------------------------
		// Update
		protected override void doAwake()
		{
			// Awake only hands off to the base class; the variable sets are looked up later, in
			// doStart.
			base.doAwake();
		}

		protected override void doStart()
		{
			base.doStart();
			// Variables are looked up by name in doStart, so before start both properties are
			// null, and they stay null if the name is not found.
			countableVariables = GlobalUserData.VariablesHub.findUserVariables("TelemetryCountableStats");
			// The two sets are looked up independently, so one can be found while the other stays
			// null.
			collectableVariables = GlobalUserData.VariablesHub.findUserVariables("TelemetryCollectableStats");
		}

		protected override void doUpdate()
		{
			base.doUpdate();
			// Distance is added only when the same player object was seen on the previous frame.
			// The first frame after a player appears or is replaced adds nothing, so a jump
			// between two player objects is not counted as movement. For example, a move from
			// (0,0,0) to (3,4,0) between two frames adds 5.
			GameObject player = GameManager.getPlayer();
			if (player != null && player == movementPlayer) addPlayerDisplacement(vector.distance(lastPlayerPosition, player.Transform.Position));
			// The last player is stored even when it is null, so after a frame with no player the
			// next frame that has one adds no distance.
			movementPlayer = player;
			// The position is kept only while a player exists. The value stored on a frame becomes
			// the start point for the next frame's distance.
			if (player != null) lastPlayerPosition = player.Transform.Position;
		}

		protected override void doOnDestroy()
		{
			// Teardown only hands off to the base class. The lists and variable references are not
			// cleared here.
			base.doOnDestroy();
		}

		[DataMember]
		private bool IsDebugDrawEnemy = false;

		[DataMember]
		private bool IsDebugDrawWeapon = false;

		[DataMember]
		private bool IsDebugDrawBullet = false;

		[DataMember]
		private bool IsDebugDrawItem = false;

		[DataMember]
		private bool IsDebugDrawFormulate = false;

		[DataMember]
		private bool IsDebugDrawOther = false;

		/// <summary>
		/// These two values hold per-frame state and are written only by doUpdate. While
		/// movementPlayer is still null, the default zero position is never used to measure a
		/// distance.
		/// </summary>
		private GameObject movementPlayer { get; set; }
		private vec3 lastPlayerPosition { get; set; }
	}
}
