/*
 * Decides what a relief drop becomes and holds several serialized parameter types for animation,
 * weapons and audio. ReliefItemTableContainer.getItemId scores healing supplies in the player's
 * inventory and lying in the level through getRecoveryPoint. It then rolls a difficulty-dependent
 * chance from the row that fits that score. If that fails, it runs a weighted ammunition roll
 * whose candidates are filtered by isDropOk and isOverBulletNum. Drop rates come from
 * GameManager's current difficulty at the moment of each call. SmoothAnimatorTransitionTable keys
 * settings by a previous/next motion pair whose equality and hashing must agree. WwiseOptionMenu
 * holds audio options and pushes them to the Wwise manager when they change.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DataMember = System.Runtime.Serialization.DataMemberAttribute;

using via;
using via.attribute;

namespace app
{
	/// <summary>
	/// Call initData before getItemId: getItemId iterates RecoveryPointTable without a null check,
	/// and foreach over a null list throws. The Herf and IsHave fields are scratch state shared
	/// between getItemId and getRecoveryPoint during one scan.
	/// </summary>
	[DataContract]
	[Description("回復アイテム・ドロップ確率一覧")]
	public class ReliefItemTableContainer : via.UserData
	{
		// コンテナ用データクラス
		[DataContract]
		protected class RecoveryPointTableClass
		{
			/// <summary>
			/// Score ceiling for this row. getItemId uses the first row whose value is at or above
			/// the player's healing score.
			/// </summary>
			public uint RecoveryItemPoint;				// 回復ポイント
			public uint EasyDropRate;					// ドロップ率（EASY用）
			public uint NormalDropRate;				// ドロップ率（NORMAL用）
			public uint HardDropRate;					// ドロップ率（HARD用）

			/// <summary>
			/// Reads the difficulty from GameManager on every call, so one row gives different
			/// rates after a difficulty change. A difficulty outside the three handled cases yields
			/// 0.
			/// </summary>
			public uint getDropRate()
			{
				switch( SingletonBehavior<GameManager>.Instance.gameDifficulty )
				{
					case GameManager.Difficulty.Easy:		return EasyDropRate;		// EASY
					case GameManager.Difficulty.Normal:		return NormalDropRate;		// NORMAL
					case GameManager.Difficulty.Hard:		return HardDropRate;		// HARD
				}

				return 0;
			}

			public RecoveryPointTableClass( uint recoveryitempoint, uint easyrate, uint normalrate, uint hardrate )
			{
				RecoveryItemPoint = recoveryitempoint;
				EasyDropRate = easyrate;
				NormalDropRate = normalrate;
				HardDropRate = hardrate;
			}
		}

		// コンテナ用データクラス
		[DataContract]
		protected class RandomItemTableData
		{
			/// <summary>
			/// The parameterless constructor leaves ItemID empty and every rate at 10.
			/// </summary>
			public string ItemID = "";					// アイテムID
			public uint EasyDropRate = 10;				// ドロップ率（EASY用）
			public uint NormalDropRate = 10;			// ドロップ率（NORMAL用）
			public uint HardDropRate = 10;				// ドロップ率（HARD用）

			public RandomItemTableData(){ }
			public RandomItemTableData(string itemid, uint easyrate, uint normalrate, uint hardrate)
			{
				ItemID = itemid;
				EasyDropRate = easyrate;
				NormalDropRate = normalrate;
				HardDropRate = hardrate;
			}

			/// <summary>
			/// Same difficulty lookup as RecoveryPointTableClass.getDropRate. getItemId adds these
			/// values as cumulative weights.
			/// </summary>
			public uint getDropRate()
			{
				switch( SingletonBehavior<GameManager>.Instance.gameDifficulty )
				{
					case GameManager.Difficulty.Easy:		return EasyDropRate;		// EASY
					case GameManager.Difficulty.Normal:		return NormalDropRate;		// NORMAL
					case GameManager.Difficulty.Hard:		return HardDropRate;		// HARD
				}

				return 0;
			}
		}

		/// <summary>
		/// Set before any table is built, so every later initData call returns at once, even if a
		/// table was cleared since.
		/// </summary>
		protected bool IsInitEnd = false;											// 初期化を行ったならTrue

		// ドロップテーブル一覧
		protected List<RecoveryPointTableClass> RecoveryPointTable = null;			// 回復ポイント用のテーブル
		/// <summary>
		/// Entries are walked in list order with their rates summed, so order decides which roll
		/// values map to which item.
		/// </summary>
		protected List<RandomItemTableData> RecoveryItemTable = null;				// ランダム回復アイテム用のテーブル

		public List<ReliefItemTableChapter> ChapterDataList = new List<ReliefItemTableChapter>();

		/// <summary>
		/// ChemicalS units scored at 0 and still waiting for a Herb. getItemId zeroes it before
		/// each scan, so calling getRecoveryPoint on its own carries counts over from the previous
		/// scan.
		/// </summary>
		protected int HerfChemical = 0;												// 勘定用の薬品数
		/// <summary>
		/// Herbs already scored at 1 and waiting for a ChemicalS. A later ChemicalS consumes one
		/// and adds the second point, so a herb/chemical pair scores 2 in either order.
		/// </summary>
		protected int HerfHerb = 0;													// 勘定用の薬草数
		/// <summary>
		/// Set by getRecoveryPoint for any Herb item, including dropped ones and stacks of 0.
		/// getItemId clears both flags before scoring.
		/// </summary>
		protected bool IsHaveHerb = false;											// 回復を行える薬草を持っているならTrue
		protected bool IsHaveChemical = false;										// 回復を行える薬品を持っているならTrue

		// 弾数回復の上限が設定されていないときに使用するテーブル
		protected List<ReliefItemTable.ReliefItemTableData> BulletItemTableDefault = null;		// デフォルト（何も弾が無ければ強制的にこのRatio取った奴が選ばれる）

		// 弾数回復上限テーブル
		protected List<ReliefItemTable.ReliefItemTableData> BulletItemTable = null;				// 弾数回復上限のテーブル

		//------------------------------------------------------
		// 初期化
		//------------------------------------------------------
		public void initData()
		{
			// Tables are only built when still null, so a table assigned before the first call is
			// kept as it is.
			if( IsInitEnd == false )
			{
				IsInitEnd = true;

				// ドロップテーブル
				if( RecoveryPointTable == null )
				{
					// Keep rows in ascending point order, because the first row at or above the
					// score wins. For example, a score of 2 on Normal skips rows 0 and 1 and uses
					// rate 25. A score above 10 matches no row, so no healing drop is rolled.
					RecoveryPointTable = new List<RecoveryPointTableClass>();

					RecoveryPointTable.Add( new RecoveryPointTableClass( 0, 80, 70, 60 ) );			// 80％	  80％  70％  60％
					RecoveryPointTable.Add( new RecoveryPointTableClass( 1, 70, 50, 30 ) );			// 70％ <=80％  50％ <=70％  30％	<=60％
					RecoveryPointTable.Add( new RecoveryPointTableClass( 2, 50, 25, 10 ) );			// 50％ <=70％  25％ <=50％  10％	<=30％
					RecoveryPointTable.Add( new RecoveryPointTableClass( 3, 20, 0, 0 ) );			// 20％ <=50％   0％ <=25％   0％	<=10％
					RecoveryPointTable.Add( new RecoveryPointTableClass( 6, 10, 0, 0 ) );			// 10％ <=20％   0％ <=0％    0％	<=0％
					RecoveryPointTable.Add( new RecoveryPointTableClass( 9, 0, 0, 0 ) );			//  0％ <=10％   0％ <=0％    0％	<=0％
					RecoveryPointTable.Add( new RecoveryPointTableClass( 10, 0, 0, 0 ) );			//  0％ <=0％    0％ <=0％    0％	<=0％
				}

				// 回復アイテム
				if( RecoveryItemTable == null )
				{
					// With weights 80 and 20, a roll of 0–80 picks RemedyM and 81–99 picks
					// RemedyL.
					RecoveryItemTable = new List<RandomItemTableData>();
					RecoveryItemTable.Add( new RandomItemTableData( "RemedyM", 80, 80, 80 ) );			// 80/(80+20)＝８割
					RecoveryItemTable.Add( new RandomItemTableData( "RemedyL", 20, 20, 20 ) );			// 20/(80+20)＝２割
				}

				// デフォルト銃弾設定
				if( BulletItemTableDefault == null )
				{
					// Used by getItemId only when GameManager.getReliefItemDataList returns null.
					BulletItemTableDefault = new List<ReliefItemTable.ReliefItemTableData>();
					BulletItemTableDefault.Add( new ReliefItemTable.ReliefItemTableData( "HandgunBullet", 50, 50, 50, 10 ) );			// 拳銃弾 Ratio:50	NormalStack:10
					BulletItemTableDefault.Add( new ReliefItemTable.ReliefItemTableData( "ShotgunBullet", 50, 50, 50, 7 ) );			// ショットガン弾 Ratio:50	NormalStack:7
					BulletItemTableDefault.Add( new ReliefItemTable.ReliefItemTableData( "BurnerBullet", 50, 50, 50, 100 ) );			// ※ベースジャーマンでヘタったので100
				}
			}
		}

		//------------------------------------------------------
		// 回復アイテムのポイントを加算する
		// 薬草薬品を５つずつ消費で回復１加算
		// 薬品が場に多く残っていたなら回復２加算
		//------------------------------------------------------
		public int getRecoveryPoint( Item itemComp )
		{
			// Adds 1, 2 or 3 points per stack unit for RemedyS, RemedyM and RemedyL; for example,
			// a RemedyM stack of 2 gives 4. Herb and ChemicalS are paired through HerfHerb and
			// HerfChemical, so the result depends on the items scored earlier in the same scan.
			int pointnum = 0;

			// 回復アイテム
			if( itemComp.ItemDataID == "RemedyS" ){ pointnum += itemComp.getStackNum(); }					// 回復薬（小）
			if( itemComp.ItemDataID == "RemedyM" ){ pointnum += ( 2 * itemComp.getStackNum() ); }				// 回復薬（中）
			if( itemComp.ItemDataID == "RemedyL" ){ pointnum += ( 3 * itemComp.getStackNum() ); }				// 回復薬（大）

			// 薬草
			if( itemComp.ItemDataID == "Herb" )
			{
				// 所持数に含まれたので含める
				for( int ii=0; ii < itemComp.getStackNum(); ii ++ )
				{
					// 調合を経由して回復薬とみなす
					if( HerfChemical > 0 ){ HerfChemical --; pointnum += 2; }
					else { HerfHerb ++; pointnum += 1; }
				}

				// Set even when the loop ran zero times.
				IsHaveHerb = true;					// 保存は行わない（影響を受けると人が死ぬ可能性があるため）
			}

			// 薬品
			if( itemComp.ItemDataID == "ChemicalS" )
			{
				// 所持数に含まれたので含める
				for( int ii=0; ii < itemComp.getStackNum(); ii ++ )
				{
					// 調合を経由して回復薬とみなす
					if( HerfHerb > 0 ){ HerfHerb --; pointnum += 1; }
					else { HerfChemical ++; }
				}

				IsHaveChemical = true;				// 保存は行わない（影響を受けると人が死ぬ可能性があるため）
			}

			// Example from zeroed counters: ChemicalS ×3 returns 0 and leaves HerfChemical at 3.
			// Herb ×2 then returns 4 and leaves HerfChemical at 1.
			return pointnum;
		}

		//------------------------------------------------------
		// 指定した所持弾で上限判定
		//------------------------------------------------------
		public bool isOverBulletNum( string bulletID, uint checknum, Inventory inventory, List<GameObject> allItemList )
		{
			// Returns true only when the player has a weapon for bulletID and the total reaches
			// checknum. Example: checknum 10, 8 held and 3 dropped gives 11, so true. With 12
			// held, the dropped scan is skipped and the result is already true.
			int totalbulletnum = 0;

			// 弾数確認
			if( inventory.isExistWeaponSpecifyBullet( bulletID, true ) )
			{
				// 所持銃器を含めて検索
				totalbulletnum += inventory.getTotalStackNumIncludeItemBox( bulletID, true );

				// 所持数以下
				if( totalbulletnum <= (int)checknum )
				{
					// その辺に落ちているアイテムも含める
					foreach( var itemGo in allItemList )
					{
						// 取得できない、配置されていない（ドロップ限定）、指定した弾以外はスルー
						Item checkItemComp = itemGo.getComponent<Item>();
						Item.ItemSaveData itemsave = null;
						if( checkItemComp != null ){ itemsave = checkItemComp.getItemSaveData(); }
						// itemsave is non-null only when checkItemComp was found, so the ID read
						// is guarded. Only DROP_SET items of the same ID are counted.
						if( itemsave != null && itemsave.State == Item.ITEMSTATE.DROP_SET && checkItemComp.ItemDataID == bulletID ){ totalbulletnum += checkItemComp.getStackNum(); }
					}
				}

				// 銃弾が上限に達していたならスルー
				if( (int)checknum <= totalbulletnum ){ return true; }
			}

			// Also returned whenever no weapon uses this ammo, whatever the count.
			return false;
		}

		//------------------------------------------------------
		// 回復アイテムのドロップを判定する
		//------------------------------------------------------
		public string getItemId( string itemid )
		{
			// Returned unchanged when there is no player, no Inventory component, or no roll picks
			// anything.
			string returnItemID = itemid;

			// とりあえず回復度チェック
			GameObject player = GameManager.getPlayer();
			if( player != null )
			{
				// 全アイテムリスト
				List<GameObject> allItemList = SingletonBehavior<ObjectManager>.Instance.findObjectList( Group.Item, null );

				// インベントリ
				Inventory inventory = player.getComponent<Inventory>();
				if( inventory != null )
				{
					// These are reset here because getRecoveryPoint only accumulates into them.
					// Pairing then carries across both the inventory loop and the dropped-item
					// loop below.
					IsHaveHerb = false;														// 回復を行える薬草を持っているならTrue
					IsHaveChemical = false;													// 回復を行える薬品を持っているならTrue
					HerfChemical = 0;														// 勘定用の薬品数
					HerfHerb = 0;															// 勘定用の薬草数

					// まずポイント算出
					int recoveryPoint = 0;
					// Each entry is scored through its own Item, or else the first Item among its
					// children. Entries with neither are skipped.
					foreach( var itemGo in inventory.InventryList )
					{
						// 人は含まないようにするため
						Item item = itemGo.getComponent<Item>();
						if( item == null )
						{
							List<Item> itemlist = new List<Item>();
							Util.getComponentsInChildren<Item>( itemGo, itemlist );

							if( itemlist.Count > 0 )
							{
								item = itemlist[ 0 ];
							}
						}

						// 人アイテムを含んでいた場合nullになる
						if( item != null )
						{
							recoveryPoint += getRecoveryPoint( item );
						}
					}

					// 置いてあるアイテムも含める
					foreach( var itemGo in allItemList )
					{
						// 取得できない、配置されていない（ドロップ限定）はスルー
						Item item = itemGo.getComponent<Item>();
						Item.ItemSaveData itemsave = null;
						if( item != null ){ itemsave = item.getItemSaveData(); }
						// Only DROP_SET items placed in the level are scored, so the score covers
						// held supplies plus these.
						if( itemsave != null && itemsave.State == Item.ITEMSTATE.DROP_SET )
						{
							recoveryPoint += getRecoveryPoint( item );
						}
					}
					
					// 上限を求めて当たればドロップ成功
					bool isRecoveryDropOk = false;
					bool isDropHerb = false;
					// Only the first row whose point value is at or above recoveryPoint is rolled.
					// If no row qualifies, isRecoveryDropOk stays false and the ammo path runs.
					foreach( var data in RecoveryPointTable )
					{
						// リストの条件を満たしていたなら
						if( (int)data.RecoveryItemPoint >= recoveryPoint )
						{
							// Roll in 0–99, compared against the row's rate for the current
							// difficulty.
							uint checknum = via.random.genU32() % 100;
							uint checkdroprate = data.getDropRate();
							if( isDropHerb == true && data.RecoveryItemPoint == 0 )
							{
								// 大量に薬草・薬品がある場合は大サイズの回復薬を出やすくする
								// ※乱数調整不要かもしれないので弄ってない
								checkdroprate += 20;
							}

							// Passes when the roll is at or below the rate; a rate of 50 passes on
							// rolls 0 through 50. Both outcomes break, so at most one row is ever
							// rolled.
							if( checkdroprate < checknum)break;

							isRecoveryDropOk = true;
							break;
						}
					}

					// 抽選に落ちていなかったなら処理終了
					if( isRecoveryDropOk == true )
					{
						// 回復するものがあるなら　回復が必要なら（薬品アイテムを返すと輪っか持ちの薬品より先に置きなおした薬草が使われる）
						if( IsHaveHerb == true && IsHaveChemical == true && HerfChemical > HerfHerb )
						{
							// Example: ChemicalS ×3 scanned before Herb ×1 leaves HerfChemical 2
							// and HerfHerb 0, so a Herb is returned.
							returnItemID = "Herb";
							return returnItemID;
						}

						// 回復するものがあるなら　回復が必要なら
						if( IsHaveHerb == true ){ returnItemID = "ChemicalS"; return returnItemID; }
						if( IsHaveChemical == true ){ returnItemID = "Herb"; return returnItemID; }

						// ドロップ率
						uint rndvalue = via.random.genU32() % 100;
						uint addratio = 0;

						// ランダムリストを回す
						foreach( var data in RecoveryItemTable )
						{
							if( data != null )
							{
								// 抽選確認
								addratio += data.getDropRate();
								if( addratio >= rndvalue )
								{
									returnItemID = data.ItemID;
									return returnItemID;
								}
							}
						}
					}

					// 弾数上限計算（弾数回復来るの最後にするの忘れていた…）
					SingletonBehavior<GameManager>.Instance.IsChangeDropShellStack = true;

					// 取得できなかったらデフォルトテーブル
					BulletItemTable = SingletonBehavior<GameManager>.Instance.getReliefItemDataList();
					// This uses the default list object itself rather than a copy, so the IsDropOK
					// flags written by isDropOk land on its entries.
					if( BulletItemTable == null ){ BulletItemTable = BulletItemTableDefault; }	// デフォルトテーブルをコピー
					// Stays true unless some entry's ammo is already at or above its ReliefNum
					// cap. It chooses ReliefDropNum or NormalDropNum below.
					bool isZeroBullet = true;													// 弾が０発ならTrue

					// Stops at the first capped ammo type, so later entries are not checked.
					foreach( var data in BulletItemTable )
					{
						// 弾ごとに上限で確認
						if( data != null && isOverBulletNum( data.ItemID, data.ReliefNum, inventory, allItemList ) == true )
						{
							isZeroBullet = false;				// 弾が１つでも所持していたならTrue
							break;
						}
					}

					// ドロップ可能な総数
					uint totalOkNum = 0;
					// isDropOk must run on every entry before the selection loop, because that
					// loop reads the IsDropOK flag set here.
					foreach( var data in BulletItemTable )
					{
						// ドロップ可能なものかチェック
						if( data != null && isDropOk( data, inventory ) == true )
						{
							totalOkNum += data.getDropRate();
						}
					}

					// 入手可能なアイテムが存在していたなら
					if( totalOkNum > 0 )
					{
						// 弾数上限を加味したドロップ率を加算
						uint rndvalue = ( via.random.genU32() % totalOkNum ) + 1;
						// rndvalue lies in 1..totalOkNum. With two eligible entries at 50 each,
						// rolls 1–50 pick the first and 51–100 pick the second.
						uint addratio = 0;

						// ランダムリストを回す
						foreach( var data in BulletItemTable )
						{
							// Ineligible entries add no weight, matching how totalOkNum was
							// summed.
							if( data != null && data.IsDropOK == true )
							{
								// 抽選確認
								addratio += data.getDropRate();
								if( addratio >= rndvalue )
								{
									// 値確定
									returnItemID = data.ItemID;

									// 現在の難易度に合わせてドロップ数変更
									if( isZeroBullet == true ){ SingletonBehavior<GameManager>.Instance.ReliefStackNum = data.ReliefDropNum; }
									else{ SingletonBehavior<GameManager>.Instance.ReliefStackNum = data.NormalDropNum; }

									// The first entry whose running sum reaches the roll wins.
									break;
								}
							}
						}
					}
					else
					{
						// 入手可能なアイテムなし
						if( returnItemID == "DROP_TABLE_DEFAULT" )
						{
							// 薬草に補正
							// ※NoArtifact中はアイテムの設置には干渉しないが、中身が決定されてしまうので、薬草に補正をかける
							returnItemID = "Herb";
						}
					}
				}
			}

			// Holds the ammo pick, the Herb substitute, or the passed ID.
			return returnItemID;
		}

		//------------------------------------------------------
		// ドロップ決定（True:可能　Flase:不可）
		//------------------------------------------------------
		private bool isDropOk( ReliefItemTable.ReliefItemTableData data, Inventory inventory )
		{
			// 抽選確率０％
			if( data.getDropRate() == 0 )
			{
				// Every path writes IsDropOK, so the flag always reflects the latest check for the
				// current difficulty.
				data.IsDropOK = false;
				return false;
			}

			// An ID with no ItemData is allowed whenever its rate is above 0.
			ItemData itemdata = SingletonBehavior<ItemManager>.Instance.findItemData( data.ItemID );
			if( itemdata != null )
			{
				// ショットガン弾弾
				Item.ItemCategoryType category = itemdata.Category;
				// Only Shell-category items also require a weapon that uses them; other categories
				// pass on rate alone.
				if( category == Item.ItemCategoryType.Shell )
				{
					// 弾薬の銃を持っていないならドロップ不可
					if( inventory.isExistWeaponSpecifyBullet( data.ItemID, true ) == false )
					{
						data.IsDropOK = false;
						return false;
					}
				}
			}

			data.IsDropOK = true;
			return true;
		}
	}

	/// <summary>
	/// Rows pair a previous/next motion key with interpolation settings. Any lookup by key relies
	/// on Item and SubItem equality and hashing, and enumeration yields Elements in list order.
	/// </summary>
	[DataContract]
	[DatabaseClass( "application/Scripts/Application/Base/FlowObject/App/Shared/Effect", "SmoothAnimatorTransitionTable.cs" )]
	public class SmoothAnimatorTransitionTable : UserData, IEnumerable< SmoothAnimatorTransitionTable.Element >
	{
		//-----------------------
		/// @brief 単一の逆引きキー
		//-----------------------
		[DataContract]
		public class SubItem
		{
			//-----------------------
			/// @brief 行の分類
			//-----------------------
			private enum Classification
			{
				/// <summary>
				/// Matches any other Everything key, whatever MotionGroupGuid holds.
				/// </summary>
				Everything,		//!< @brief モーションの種類を問わない（GUIDの有無を考慮しない）
				MotionGroup,	//!< @brief モーショングループ指定あり
			}

			[DataMember]
			[Description("前の項目の分類")]
			private Classification Class = Classification.Everything;

			/// <summary>
			/// Left unchanged by setEverything, but ignored by equality and hashing while Class is
			/// Everything.
			/// </summary>
			[DataMember]
			[Description("前のグループのGUID")]
			private Guid MotionGroupGuid = Guid.Empty;

			//-----------------------
			/// @brief 対象を次項目への逆引きで任意のモーションにする
			//-----------------------
			public void setEverything()
			{
				// Does not clear MotionGroupGuid; isSame and GetHashCode ignore it for this class.
				Class = Classification.Everything;
			}

			//-----------------------
			/// @brief 対象をモーショングループ指定に変更する
			//-----------------------
			public void setMotionGroup( Guid guid )
			{
				Class = Classification.MotionGroup;
				MotionGroupGuid = guid;
			}

			//-----------------------
			/// @brief 同じインスタンスか
			/// @param src 比較対象
			/// @return true:比較対象と等しい, false:比較対象と違う
			//-----------------------
			public bool Equals( SubItem src )
			{
				// The typed overload is chosen when the static type is SubItem, as in Item.isSame.
				if ( src == null )
				{
					return false;
				}

				return isSame( src );
			}

			/// <summary>
			/// Uses the same rule as the typed overload, so it agrees with GetHashCode in hashed
			/// collections.
			/// </summary>
			public override bool Equals( object obj )
			{
				if ( obj == null )
				{
					return false;
				}

				SubItem item = obj as SubItem;

				if ( item == null )
				{
					return false;
				}

				return isSame( item );
			}

			public override int GetHashCode()
			{
				// All Everything keys hash to 0 because their equality ignores the GUID.
				// MotionGroup keys mix Class, which is 1, with the GUID hash, so equal keys hash
				// equally.
				switch ( Class )
				{
				case Classification.Everything:		return 0;		// Element1個に対して複数のSubItemが存在し得るのでGUIDで一意になるように
				case Classification.MotionGroup:	return ( (int)Class ^ MotionGroupGuid.GetHashCode() );
				}

				return 0;
			}

			private bool isSame( SubItem src )
			{
				// Keys of different classes never match, even if their GUIDs are equal.
				if ( Class != src.Class )
				{
					return false;
				}

				switch ( Class )
				{
				case Classification.Everything:		return true;
				case Classification.MotionGroup:	return ( MotionGroupGuid == src.MotionGroupGuid );
				}

				// Only reached for a Class value outside the two named members.
				return false;
			}
		}

		//-----------------------
		/// @brief 単一の逆引きキー（前・次）
		//-----------------------
		[DataContract]
		public class Item
		{
			/// <summary>
			/// PrevItem and NextItem must be non-null on this side, because GetHashCode and isSame
			/// call methods on them.
			/// </summary>
			[DataMember]
			[Description("前のモーションの項目")]
			protected SubItem PrevItem;

			[DataMember]
			[Description("次のモーションの項目")]
			protected SubItem NextItem;

			//-----------------------
			/// @brief 同じインスタンスか
			/// @param src 比較対象
			/// @return true:比較対象と等しい, false:比較対象と違う
			//-----------------------
			public bool Equals( Item src )
			{
				if ( src == null )
				{
					return false;
				}

				return isSame( src );
			}

			public override bool Equals( object obj )
			{
				if ( obj == null )
				{
					return false;
				}

				Item item = obj as Item;

				if ( item == null )
				{
					return false;
				}

				return isSame( item );
			}

			public override int GetHashCode()
			{
				// XOR gives a key and its prev/next swap the same hash, while Equals still tells
				// them apart. Everything/Everything hashes to 0.
				return ( PrevItem.GetHashCode() ^ NextItem.GetHashCode() );
			}

			private bool isSame( Item src )
			{
				// A null PrevItem or NextItem on src gives false.
				return ( PrevItem.Equals( src.PrevItem ) && NextItem.Equals( src.NextItem ) );
			}
		}

		//-----------------------
		/// @brief 逆引き探索キー
		//-----------------------
		public class SearchKey : Item
		{
			//-----------------------
			/// @brief コンストラクタ
			//-----------------------
			public SearchKey()
			{
				// Both sides start as Everything, the SubItem default, so a fresh key matches
				// Everything-to-Everything rows until changed.
				PrevItem = new SubItem();
				NextItem = new SubItem();
			}

			//-----------------------
			/// @brief 対象を次項目への逆引きで任意のモーションにする
			/// @param isNext 更新対象が次項目か
			//-----------------------
			public void setEveryThing( bool isNext )
			{
				SubItem item = getItem( isNext );
				item.setEverything();
			}

			//-----------------------
			/// @brief 対象をモーショングループ指定に変更する
			/// @param isNext         変更対象が次項目か
			/// @param motionGroupGuid モーショングループのGUID
			//-----------------------
			public void setMotionGroup( bool isNext, Guid motionGroupGuid )
			{
				SubItem item = getItem( isNext );
				item.setMotionGroup( motionGroupGuid );
			}

			/// <summary>
			/// Returns the stored SubItem itself, so the setters above change this key in place.
			/// </summary>
			private SubItem getItem( bool isNext )
			{
				if ( isNext )
				{
					return NextItem;
				}
				else
				{
					return PrevItem;
				}
			}
		}

		//-----------------------
		/// @brief 単一の設定
		//-----------------------
		[DataContract]
		public class Setting
		{
			//-----------------------
			/// @brief 補間モード
			//-----------------------
			public via.motion.InterpolationMode interpolationMode{ get{ return InterpolationMode; } }
			/// <summary>
			/// Exposed read-only; the value comes from serialized data and defaults to EaseInOut.
			/// </summary>
			[DataMember]
			[Description("補間モード")]
			private via.motion.InterpolationMode InterpolationMode = via.motion.InterpolationMode.EaseInOut;

			//-----------------------
			/// @brief 補間フレーム数
			//-----------------------
			public float interpolationFrame{ get{ return InterpolationFrame; } }
			/// <summary>
			/// Defaults to 20 frames.
			/// </summary>
			[DataMember]
			[Description("補間フレーム")]
			private float InterpolationFrame = 20.0f;
		}

		//-----------------------
		/// @brief 単一行の要素
		//-----------------------
		[DataContract]
		public class Element
		{
			/// 無効状態フラグ
			public bool isInvalid{ get{ return IsInvalid; } }
			/// <summary>
			/// Element fields are only readable through properties, so rows change only through
			/// serialized data.
			/// </summary>
			[DataMember]
			[Description("無効か")]
			private bool IsInvalid = false;

			/// キー
			public Item item{ get{ return _Item; } }
			[DataMember]
			[Description("項目")]
			private Item _Item;

			/// 設定
			public Setting setting{ get{ return _Setting; } }
			[DataMember]
			[Description("設定")]
			private Setting _Setting;
		}

		/// 参照先プレハブのパス
		[DataMember]
		[Description("IDが含まれるプレハブのパス")]
		private string ReferencePrefab;

		/// 設定リスト
		[DataMember]
		[Description("設定リスト")]
		private List< Element > Elements;

		/// <summary>
		/// Elements must be non-null, since it is enumerated directly.
		/// </summary>
		public IEnumerator< Element > GetEnumerator()
		{
			return Elements.GetEnumerator();
		}

		/// <summary>
		/// The non-generic form forwards to the typed enumerator, so both walk the same list.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// Serialized parameter holder; MegusuriParam starts as a new instance with the defaults below.
	/// </summary>
	[DataContract]
	public class SystemParameterData : UserData
	{
		// ------------------------------
		/// @brief 目薬に関するパラメーター
		// ------------------------------
		[DataContract]
		public class MegusuriParamClass
		{
			/// <summary>
			/// Seconds and metres, per their descriptions.
			/// </summary>
			[Description( "目薬の効果時間（秒単位）" )] public float MegusuriMaxTime = 300.0f;
			[Description( "目薬の効果半径（メートル単位）" )] public float MegusuriRange = 15.0f;
		}

		[Description( "目薬関連のパラメーター" )]
		public MegusuriParamClass MegusuriParam = new MegusuriParamClass();
	}

	/// <summary>
	/// Computes where a spent cartridge spawns and how it moves, from a joint on the given
	/// transform plus serialized offsets.
	/// </summary>
	[DataContract]
	[Description( "薬きょうの初速をアタッチ" )]
	public class CartridgeData : UserData
	{
		//----------------------------------------------------------------------------------------------
		/// 
		/// パラメータを算出
		/// 
		//----------------------------------------------------------------------------------------------
		public void getParameter( Transform transform, out vec3 position, out Quaternion rotation, out vec3 linear, out vec3 angular )
		{
			// Transformない場合
			if( transform == null )
			{
				// With no transform, a neutral result is returned: origin, no rotation, unit Z
				// motion, no spin.
				position = vec3.Zero;
				rotation = Quaternion.Identity;
				linear = vec3.AxisZ;
				angular = vec3.Zero;
				return;
			}

			// 単位系変換と乱数を加味した方向
			var dir = MathEx.deg2rad( Direction );
			var rnd = MathEx.deg2rad( DirectionRandom );
			// (genF32() − 0.5) × 2 maps a value in 0..1 to −1..1. A DirectionRandom.x of 10°
			// therefore jitters x within ±10°.
			rnd.x *= ( via.random.genF32() - 0.5f ) * 2.0f;
			rnd.y *= ( via.random.genF32() - 0.5f ) * 2.0f;
			rnd.z *= ( via.random.genF32() - 0.5f ) * 2.0f;

			// ジョイント検索
			var bone = transform.getJointByName( JointName );
			// The base is the JointName joint when found, otherwise the transform itself. Both
			// branches apply the same formulas. Position is offset through the base world matrix.
			// Linear velocity is Z rotated by direction plus jitter, then by the base, times
			// Speed. Angular velocity is the ZXY Euler angles of jitter plus base, times Speed ×
			// 100.
			if( bone == null )
			{
				// ボーンを見つけられなかった場合は手から出す

				// 位置
				position = MathEx.multiply( transform.WorldMatrix, Position );

				// 回転
				rotation = Rotation * transform.Rotation;

				// 方向
				linear = MathEx.multiplyNormal( quaternion.makeRotationRollPitchYaw( dir + rnd ) * transform.Rotation, vec3.AxisZ ) * Speed;

				// 回転方向
				angular = quaternion.eulerAngle( quaternion.makeRotationRollPitchYaw( rnd ) * transform.Rotation, via.math.RotationOrder.ZXY ) * Speed * 100;
			}
			else
			{
				// ボーンが見つかった場合

				// 位置
				position = MathEx.multiply( bone.WorldMatrix, Position );

				// 回転
				rotation = Rotation * bone.Rotation;

				// 方向
				linear = MathEx.multiplyNormal( quaternion.makeRotationRollPitchYaw( dir + rnd ) * bone.Rotation, vec3.AxisZ ) * Speed;

				// 回転方向
				angular = quaternion.eulerAngle( quaternion.makeRotationRollPitchYaw( rnd ) * bone.Rotation, via.math.RotationOrder.ZXY ) * Speed * 100;
			}
		}

		//----------------------------------------------------------------------------------------------
		/// 基準関節名
		//----------------------------------------------------------------------------------------------
		[DataMember][Description( "基準関節名" )]
		private String JointName = String.Empty;

		//----------------------------------------------------------------------------------------------
		/// 位置
		//----------------------------------------------------------------------------------------------
		[DataMember][Description( "位置" )]
		private vec3 Position = vec3.Zero;

		//----------------------------------------------------------------------------------------------
		/// 回転
		//----------------------------------------------------------------------------------------------
		[DataMember][Description( "回転" )]
		private Quaternion Rotation = Quaternion.Identity;

		//----------------------------------------------------------------------------------------------
		/// 方向
		//----------------------------------------------------------------------------------------------
		[DataMember][Description( "方向" )]
		private vec3 Direction = vec3.Zero;

		//----------------------------------------------------------------------------------------------
		/// 方向のランダム成分
		//----------------------------------------------------------------------------------------------
		[DataMember][Description( "方向のランダム成分" )]
		private vec3 DirectionRandom = vec3.Zero;

		//----------------------------------------------------------------------------------------------
		/// 速さ
		//----------------------------------------------------------------------------------------------
		[DataMember][Description( "速さ（メートル/秒）" )]
		private float Speed = 1.0f;
	}

	/// <summary>
	/// Only holds a shared EffectID.
	/// </summary>
	public class ChainSawDefine
	{
		public class Effect
		{
			/// <summary>
			/// Static readonly, so the field is fixed after type initialization.
			/// </summary>
			public static readonly EffectID Idling = new EffectID( 0, 0 ); // アイドリングエフェクト
		}
	}

	/// <summary>
	/// EquipDatas starts empty. Each EquipData starts with its own new ObjectID and AttachParam
	/// instances.
	/// </summary>
	[DataContract]
	[Description("武器用のデータ")]
	public class WeaponData : via.UserData
	{
		// -----------------------------------------------
		// 装備データ
		// -----------------------------------------------
		public class EquipData
		{
			// 装備主
			[Description( "装備対象者" )]
			public ObjectID OwnerID = new ObjectID();

			// 武器用固定パラメータ
			[Description( "武器のアタッチ指定" )]
			public Weapon.AttachParam AttachParam = new Weapon.AttachParam();
		}

		// 武器の配置データ
		public List< EquipData > EquipDatas = new List< EquipData >();
	}

	public class WeaponDefine
	{
	}

	/// <summary>
	/// Serialized gun tuning. Only getAttenuationDamageRate computes anything; the other members
	/// are plain reads.
	/// </summary>
	[DataContract]
	[DatabaseClass( "application/Scripts/Application/Base/FlowObject/App/Shared/Character/Parameter", "WeaponGunParameter.cs" )]
	public class WeaponGunParameter : via.UserData
	{
		/// 最大装弾数
		public int maxLoadNum{ get{ return MaxLoadNum; } }
		/// <summary>
		/// Defaults to 0 until set in data.
		/// </summary>
		[DataMember]
		[Description( "最大装弾数" )]
		private int MaxLoadNum = 0;

		/// 射程距離
		public float range{ get{ return Range; } }
		[DataMember]
		[Description( "射程距離" )]
		private float Range = 100.0f;

		/// 射撃半径
		public float radius{ get{ return Radius; } }
		[DataMember]
		[Description( "射撃半径" )]
		private float Radius = 0.0f;

		/// 拡散数
		public int diffusionNum{ get{ return DiffusionNum; } }
		[DataMember]
		[Description( "拡散数" )]
		private int DiffusionNum = 0;

		/// 拡散半径
		public float diffusionRadius{ get{ return DiffusionRadius; } }
		[DataMember]
		[Description( "拡散半径" )]
		private float DiffusionRadius = 0.0f;

		/// 減衰開始距離
		[DataMember]
		[Description( "減衰開始距離" )]
		private float AttenuationStart = 30.0f;

		/// 減衰終了距離
		[DataMember]
		[Description( "減衰終了距離" )]
		private float AttenuationEnd = 50.0f;

		/// 距離減衰の下限
		[DataMember]
		[Description( "距離減衰による最小ダメージ比率" )]
		[Slider( 0.0f, 1.0f )]
		private float MinAttenuationDamageRate = 0.5f;

		/// リコイルカウント時間
		public float recoilBurstInterval{ get{ return RecoilBurstInterval; } }
		[DataMember]
		[Description( "連射と判定する時間（秒）" )]
		private float RecoilBurstInterval = 0.1f;

		/// リコイルを開始する連射回数
		public int recoilBurstCount{ get{ return RecoilBurstCount; } }
		[DataMember]
		[Description( "リコイルを開始する連射回数" )]
		private int RecoilBurstCount = 3;

		/// リコイル角度（度）
		public float recoilAngle{ get{ return RecoilAngle; } }
		[DataMember]
		[Description( "リコイル角度（度）" )]
		private float RecoilAngle = 0.0f;

		/// 距離減衰のダメージ倍率を返す
		public float getAttenuationDamageRate( float distance )
		{
			// Full damage below AttenuationStart and the minimum rate from AttenuationEnd on.
			// Example with 30, 50 and 0.5: a distance of 40 gives 1 − 0.5 × 10 / 20 = 0.75.
			if( distance < AttenuationStart )
			{
				return 1.0f;
			}
			else if( AttenuationEnd <= distance )
			{
				return MinAttenuationDamageRate;
			}
			else
			{
				// Reached only when Start ≤ distance < End, so End is above Start here and the
				// divisor is positive, even if End ≤ Start is authored.
				return 1.0f - ( 1.0f - MinAttenuationDamageRate ) * ( distance - AttenuationStart ) / ( AttenuationEnd - AttenuationStart );
			}
		}
	}
}
namespace app.wwise
{
	/// <summary>
	/// Holds audio options and pushes each one to Wwise when it changes. reset() forces the next
	/// assignment of every option to push again even if the value is the same.
	/// </summary>
	public class WwiseOptionMenu
	{
		//------------------
		/// @brief ダイナミックレンジ制御
		//------------------
		public enum DynamicRangeControl
		{
			Small, //!< 小さく処理
			Large, //!< 大きいく処理
		}

		//------------------
		/// @brief スピーカー
		//------------------
		public enum Speaker
		{
			TV,        //!< テレビ
			Headphone, //!< ヘッドホン（電源投入時の初期値）
			Surround,  //!< サラウンド
		}

		//------------------
		/// @brief 仮想サラウンド
		//------------------
		public enum VirtualSurround
		{
			NoUse, //!< しない
			Use,   //!< する（電源投入時の初期値）
		}

		public uint VolumeDialogValue
		{
			get{ return CurrentVolumeDialog; }
			set
			{
				// Pushes only on a changed value or a pending reset flag, then clears the flag.
				// Values are not range-checked.
				if ( CurrentVolumeDialog != value || ResetVoluemeDialog )
				{
					CurrentVolumeDialog = value;
					updateVolume();

					if ( ResetVoluemeDialog )
					{
						ResetVoluemeDialog = false;
					}
				}
			}
		}
		/// <summary>
		/// Volumes start at 10.
		/// </summary>
		private uint CurrentVolumeDialog = 10;

		public uint VolumeMusicValue
		{
			get{ return CurrentVolumeMusic; }
			set
			{
				if ( CurrentVolumeMusic != value || ResetVoluemeMusic )
				{
					CurrentVolumeMusic = value;
					updateVolume();

					if ( ResetVoluemeMusic )
					{
						ResetVoluemeMusic = false;
					}
				}
			}
		}

		private uint CurrentVolumeMusic = 10;

		public uint VolumeSoundEffectValue
		{
			get{ return CurrentVolumeSoundEffect; }
			set
			{
				if ( CurrentVolumeSoundEffect != value || ResetVoluemeSoundEffect )
				{
					CurrentVolumeSoundEffect = value;
					updateVolume();

					if ( ResetVoluemeSoundEffect )
					{
						ResetVoluemeSoundEffect = false;
					}
				}
			}
		}

		private uint CurrentVolumeSoundEffect = 10;

		public uint VolumeSystemValue
		{
			get{ return CurrentVolumeSystem; }
			set
			{
				if ( CurrentVolumeSystem != value || ResetVoluemeSystem )
				{
					CurrentVolumeSystem = value;
					updateVolume();

					if ( ResetVoluemeSystem )
					{
						ResetVoluemeSystem = false;
					}
				}
			}
		}

		private uint CurrentVolumeSystem = 10;

		public DynamicRangeControl DynamicRangeControlValue
		{
			get{ return CurrentDynamicRangeControl; }
			set
			{
				if ( CurrentDynamicRangeControl != value || ResetDynamicRangeControl )
				{
					CurrentDynamicRangeControl = value;
					updateDynamicRangeControl();

					if ( ResetDynamicRangeControl )
					{
						ResetDynamicRangeControl = false;
					}
				}
			}
		}

		/// <summary>
		/// Starts at Small, the enum's zero value.
		/// </summary>
		private DynamicRangeControl CurrentDynamicRangeControl;

		public Speaker SpeakerValue
		{
			get{ return CurrentSpeaker; }
			set
			{
				if ( CurrentSpeaker != value || ResetSpeaker )
				{
					CurrentSpeaker = value;
					updateSpeaker();

					if ( ResetSpeaker )
					{
						ResetSpeaker = false;
					}
				}
			}
		}

		/// <summary>
		/// Starts at TV, the enum's zero value, until assigned.
		/// </summary>
		private Speaker CurrentSpeaker;

		private WwiseFrontSpeakerAngle SpeakerAngle;

		public VirtualSurround VirtualSurroundValue
		{
			get{ return CurrentVirtualSurround; }
			set
			{
				if ( CurrentVirtualSurround != value || ResetVirtualSurround )
				{
					CurrentVirtualSurround = value;
					updateVirtualSurround();

					if ( ResetVirtualSurround )
					{
						ResetVirtualSurround = false;
					}
				}
			}
		}

		/// <summary>
		/// Starts at NoUse, the enum's zero value.
		/// </summary>
		private VirtualSurround CurrentVirtualSurround;

		/// <summary>
		/// Pushes every setting regardless of the reset flags and leaves them set.
		/// </summary>
		public void updateAllSettings()
		{
			updateVolume();
			updateDynamicRangeControl();
			updateSpeaker();
			updateVirtualSurround();
		}

		/// <summary>
		/// Any single volume change re-sends all four volumes.
		/// </summary>
		public void updateVolume()
		{
			via.wwise.WwiseManager.VolumeDialog      = CurrentVolumeDialog;
			via.wwise.WwiseManager.VolumeMusic       = CurrentVolumeMusic;
			via.wwise.WwiseManager.VolumeSE          = CurrentVolumeSoundEffect;
			via.wwise.WwiseManager.VolumeSystem      = CurrentVolumeSystem;
		}

		public void updateDynamicRangeControl()
		{
			switch ( CurrentDynamicRangeControl )
			{
			// Small maps to DynamicRangeMode true and Large to false.
			case DynamicRangeControl.Small: via.wwise.WwiseManager.DynamicRangeMode = true;  break;
			case DynamicRangeControl.Large: via.wwise.WwiseManager.DynamicRangeMode = false; break;
			}
		}

		public void updateSpeaker()
		{
			var sounds = SingletonBehavior<WwiseSavableEventManager>.Instance;
			// Without the event manager, nothing is changed, including the cached SpeakerAngle.
			if ( sounds == false )
			{
				return;
			}

			// Only Headphone selects HeadphoneOn; TV and Surround both select HeadphoneOff.
			if ( CurrentSpeaker == Speaker.Headphone )
			{
				var soundState = sounds.HeadphoneOn;
				via.wwise.WwiseManager.setStateWithSave( soundState.StateGroupId, soundState.StateId );
			}
			else
			{
				var soundState = sounds.HeadphoneOff;
				via.wwise.WwiseManager.setStateWithSave( soundState.StateGroupId, soundState.StateId );
			}

			// Looked up once from the event manager's GameObject and reused on later calls.
			if ( !SpeakerAngle )
			{
				SpeakerAngle = sounds.GameObject.getComponent< WwiseFrontSpeakerAngle >();
			}
			if ( SpeakerAngle )
			{
				switch ( CurrentSpeaker )
				{
				// StereoHeadphone is assigned before changed() in each case.
				case Speaker.TV:        { SpeakerAngle.StereoHeadphone = false; SpeakerAngle.changed( 2u );  } break;
				case Speaker.Headphone: { SpeakerAngle.StereoHeadphone = true;  SpeakerAngle.changed( 2u );  } break;
				case Speaker.Surround:  { SpeakerAngle.StereoHeadphone = false; SpeakerAngle.changed( 8u ); } break;
				}
			}
		}

		public void updateVirtualSurround()
		{
			switch ( CurrentVirtualSurround )
			{
			// NoUse disables headphone surround and Use enables it.
			case VirtualSurround.NoUse: via.wwise.WwiseDriver.disableHeadphoneSurround(); break;
			case VirtualSurround.Use:   via.wwise.WwiseDriver.enableHeadphoneSurround();  break;
			}
		}

		/// <summary>
		/// Changes nothing in Wwise by itself; it only arms the flags checked by the setters.
		/// </summary>
		public void reset()
		{
			ResetVoluemeDialog       = true;
			ResetVoluemeMusic        = true;
			ResetVoluemeSoundEffect  = true;
			ResetVoluemeSystem       = true;
			ResetDynamicRangeControl = true;
			ResetSpeaker             = true;
			ResetVirtualSurround     = true;
		}

		/// <summary>
		/// Each flag is consumed by its own setter, so options are re-sent independently.
		/// </summary>
		private bool ResetVoluemeDialog;
		private bool ResetVoluemeMusic;
		private bool ResetVoluemeSoundEffect;
		private bool ResetVoluemeSystem;
		private bool ResetDynamicRangeControl;
		private bool ResetSpeaker;
		private bool ResetVirtualSurround;
	}
}
