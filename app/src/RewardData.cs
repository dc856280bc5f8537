/*
 * An editor-authored UserData holding a list of reward entries. Each Data entry has a RewardType
 * and one ID field per type. DynamicBrowsable predicates make the editor show only the field that
 * matches the type, though every field is still serialized. Display text joins two parts: a type
 * message from _TypeMsgID, used as a format string, and a content name resolved through
 * ItemManager or a fixed table. getRewardString fills in localized names for runtime, and
 * getRewardStringDevelop fills in raw values for the editor's entry label.
 */
using System;
using System.Collections.Generic;
using via;
using via.gui;
using via.attribute;
using via.userdata;

namespace app
{
	/// <summary>
	/// リワードの種類を定義したUserData
	/// </summary>
	[Serializable]
	public class RewardData : UserData
	{
		/// <summary>
		/// 個々のデータ
		/// </summary>
		[Serializable]
		[DynamicDisplayName("DisplayName")]
		public class Data
		{
			/// <summary>
			/// DynamicDisplayName on the class reads this property, so the editor labels each entry
			/// with its debug string; IgnoreDataMember keeps it out of saved data.
			/// </summary>
			[IgnoreDataMember]
			[Browsable(false)]
			public string DisplayName { get { return getRewardStringDevelop(); } }

			/// <summary>
			/// リワード種別
			/// </summary>
			[DataMember]
			RewardType _Type = RewardType.Item;

			#region 種別ごとのID群

			/// <summary>
			/// difficlty設定 (種別：_Type = RewardType.MainGameDifficulty)
			/// </summary>
			[DynamicBrowsable("IsSelectedMainGameDifficulty")]
			[DataMember]
			GameManager.Difficulty _Difficulty = GameManager.Difficulty.Hard;

			/// <summary>
			/// 有効なモード設定 (種別：_Type = RewardType.GameMode)
			/// </summary>
			[DynamicBrowsable("IsSelectedGameMode")]
			[DataMember]
			GameMode _GameMode = GameMode.BirthdayGame;

			/// <summary>
			/// WeaponID
			/// </summary>
			[DynamicBrowsable("IsSelectedWeapon")]
			[TextEnumSelector("ItemDataIDNames")]
			[DataMember]
			string _WeaponID = "";

			/// <summary>
			/// ItemID
			/// </summary>
			[TextEnumSelector("ItemDataIDNames")]
			[DynamicBrowsable("IsSelectedItem")]
			[DataMember]
			string _ItemID = "";

			/// <summary>
			/// SkillItemID
			/// </summary>
			[DynamicBrowsable("IsSelectedSkillItem")]
			[TextEnumSelector("ItemDataIDNames")]
			[DataMember]
			string _SkillItemID = "";

			/// <summary>
			/// BirthdayGame Stage
			/// </summary>
			[DynamicBrowsable("IsSelectedBirthdayGameStage")]
			[DataMember]
			BirthdayGameData.StageIDEnum _BirthdayGameStage;

			#endregion

			#region Setter & Getter

			[IgnoreDataMember]
			[Browsable(false)]
			public RewardType Type { get { return _Type; } }

			[Browsable(false)]
			[IgnoreDataMember]
			public GameManager.Difficulty Difficulty { get { return _Difficulty; } }

			[IgnoreDataMember]
			[Browsable(false)]
			public GameMode GameMode { get { return _GameMode; } }

			[Browsable(false)]
			[IgnoreDataMember]
			public string WeaponID { get { return _WeaponID; } }

			[Browsable(false)]
			[IgnoreDataMember]
			public string ItemID { get { return _ItemID; } }

			[Browsable(false)]
			[IgnoreDataMember]
			public string SkillItemID { get { return _SkillItemID; } }

			[IgnoreDataMember]
			[Browsable(false)]
			public BirthdayGameData.StageIDEnum BirthdayGameStage { get { return _BirthdayGameStage; } }

			#endregion

			#region For Dynamic Enum UniqueItemDataID

			/// <summary>
			/// This is the option source for the TextEnumSelector on the three item-ID fields,
			/// taken from ItemManager's shared list.
			/// </summary>
			[IgnoreDataMember]
			[Browsable(false)]
			public List<string> ItemDataIDNames { get { return ItemManager.ItemDataIDNames; } }

			#endregion
			#region For Dynamic Browsable option

			/// <summary>
			/// Each IsSelected property is named by a DynamicBrowsable attribute above; it is true
			/// only for one RewardType, so just the matching ID field is shown.
			/// </summary>
			[IgnoreDataMember]
			[Browsable(false)]
			public bool IsSelectedMainGameDifficulty
			{
				get
				{
					return (_Type == RewardType.MainGameDifficulty);
				}
			}

			[Browsable(false)]
			[IgnoreDataMember]
			public bool IsSelectedGameMode
			{
				get
				{
					return (_Type == RewardType.GameMode);
				}
			}

			[Browsable(false)]
			[IgnoreDataMember]
			public bool IsSelectedWeapon
			{
				get
				{
					return (_Type == RewardType.Weapon);
				}
			}

			[IgnoreDataMember]
			[Browsable(false)]
			public bool IsSelectedItem
			{
				get
				{
					return (_Type == RewardType.Item);
				}
			}

			[IgnoreDataMember]
			[Browsable(false)]
			public bool IsSelectedSkillItem
			{
				get
				{
					return (_Type == RewardType.SkillItem);
				}
			}

			[Browsable(false)]
			[IgnoreDataMember]
			public bool IsSelectedBirthdayGameStage
			{
				get
				{
					return (_Type == RewardType.BirthdayGameStage);
				}
			}

			#endregion

			/// <summary>
			/// ID取得
			/// </summary>
			public string getItemID()
			{
				// Only Weapon, Item and SkillItem yield an ID here; every other type returns
				// null, so callers looking up items get no match for them.
				switch (_Type)
				{
					case RewardType.Weapon:   return _WeaponID;
					case RewardType.Item:     return _ItemID;
					case RewardType.SkillItem: return _SkillItemID;
				}

				return null;
			}

			/// <summary>
			/// 報酬名称取得
			/// </summary>
			public string getRewardString()
			{
				// The type message decides whether any text exists at all; with no type message
				// the result is an empty string.
				Guid typeMsgID = getTypeMsgID();
				if (typeMsgID == Guid.Empty) { return ""; }

				Guid contentMsgID = getContentMsgID();
				// A content name that cannot be resolved, such as an unknown item ID or
				// GameMode.Main, shows the hyphen message instead of a blank.
				if (contentMsgID == Guid.Empty) { contentMsgID = MsgID.Com_Hyphen; }

				// The localized type message is the format string, and the content name goes into
				// its placeholder.
				return String.Format(via.gui.message.get(typeMsgID), via.gui.message.get(contentMsgID));
			}

			/// <summary>
			/// 表示名取得（DEBUG時）
			/// </summary>
			public string getRewardStringDevelop()
			{
				Guid typeMsgID = getTypeMsgID();
				if (typeMsgID == Guid.Empty) { return ""; }

				// This is the same format as getRewardString, but it inserts the raw field value,
				// so the editor label needs no item lookup.
				return String.Format(via.gui.message.get(typeMsgID), getContentValueString());
			}

			/// <summary>
			/// Type用名称取得
			/// </summary>
			public Guid getTypeMsgID()
			{
				// The table is indexed by the enum's numeric value, so _TypeMsgID must list one
				// entry per RewardType in declaration order; a new type without a new entry throws
				// here.
				return _TypeMsgID[(int)_Type];
			}

			/// <summary>
			/// Content用名称取得
			/// </summary>
			public Guid getContentMsgID()
			{
				switch (_Type)
				{
					case RewardType.MainGameDifficulty:   return getDifficultyMsgID();
					case RewardType.GameMode:             return getGameModeMsgID();
					case RewardType.Weapon:               return getWeaponMsgID();
					case RewardType.Item:                 return getItemMsgID();
					case RewardType.SkillItem:            return getSkillItemMsgID();
					case RewardType.BirthdayGameStage:    return getBirthdayGameStageMsgID();
				}
				return Guid.Empty;
			}

			/// <summary>
			/// Content用説明文取得(debug用)
			/// </summary>
			public string getContentValueString()
			{
				switch (_Type)
				{
					case RewardType.MainGameDifficulty:   return _Difficulty.ToString();
					case RewardType.GameMode:             return _GameMode.ToString();
					case RewardType.Weapon:               return _WeaponID;
					case RewardType.Item:                 return _ItemID;
					case RewardType.SkillItem:            return _SkillItemID;
					case RewardType.BirthdayGameStage:    return _BirthdayGameStage.ToString();
				}
				return "--empty--";
			}

			/// <summary>
			/// The six entries line up with RewardType's six members in order: MainGameDifficulty
			/// at 0 through BirthdayGameStage at 5.
			/// </summary>
			static readonly Guid[] _TypeMsgID = new Guid[]{
				MsgID.Cutin_Result_06, MsgID.Cutin_Result_07, MsgID.Cutin_Result_09,
				MsgID.Cutin_Result_08, MsgID.Cutin_Result_10, MsgID.Cutin_Result_11,
			};

			public Guid getDifficultyMsgID()
			{
				// There are three entries, taken in the Difficulty enum's numeric order; a
				// difficulty value of 3 or more would throw here.
				return _DifficultyMsgID[(int)_Difficulty];
			}
			static readonly Guid[] _DifficultyMsgID = new Guid[]{
				MsgID.Difficulty_Normal, MsgID.Difficulty_Hard, MsgID.Difficulty_Impossible,
			};

			public Guid getGameModeMsgID()
			{
				switch (_GameMode)
				{
					// Main has no content message, so getRewardString falls back to the hyphen for
					// it.
					case GameMode.Main:           return Guid.Empty;
					case GameMode.BirthdayGame:   return MsgID.Cutin_Result_15;
				}

				return Guid.Empty;
			}

			public Guid getWeaponMsgID()
			{
				return getItemMsgID(_WeaponID);
			}

			public Guid getItemMsgID()
			{
				return getItemMsgID(_ItemID);
			}

			public Guid getSkillItemMsgID()
			{
				return getItemMsgID(_SkillItemID);
			}

			public Guid getBirthdayGameStageMsgID()
			{
				// A stage value of 8 or more returns Guid.Empty instead of throwing, and the
				// caller then shows the hyphen.
				if ((int)_BirthdayGameStage >= _BirthdayGameStageMsgID.Length) { return Guid.Empty; }
				return _BirthdayGameStageMsgID[(int)_BirthdayGameStage];
			}

			/// <summary>
			/// There are eight entries, covering stage values 0 through 7.
			/// </summary>
			static readonly Guid[] _BirthdayGameStageMsgID = new Guid[] {
				MsgID.Stage_stage_000, MsgID.Stage_stage_001, MsgID.Stage_stage_002, MsgID.Stage_stage_003,
				MsgID.Stage_stage_004, MsgID.Stage_stage_005, MsgID.Stage_stage_006, MsgID.Stage_stage_007,
			};

			Guid getItemMsgID(string itemID)
			{
				// An empty or unknown ID finds no item data, and the result is Guid.Empty.
				var itemData = ItemManager.Instance.findItemData(itemID);
				if (itemData == null) { return Guid.Empty; }

				return itemData.NameMsg;
			}
		}
		/// <summary>
		/// モードの種類
		/// </summary>
		public enum GameMode
		{
			Main,					// 本編
			BirthdayGame,			// バレンタインゲーム
		}

		/// <summary>
		/// リワードの種類
		/// </summary>
		public enum RewardType
		{
			/// <summary>
			/// The declaration order is significant: each value indexes _TypeMsgID, so reordering
			/// these changes which message is shown.
			/// </summary>
			MainGameDifficulty,		//!< 本編の難易度: Difficulty
			GameMode,               //!< 解禁モード      : GameMode
			Weapon,					//!< 武器ID          : WeaponID
			Item,					//!< アイテムID      : ItemID
			SkillItem,				//!< アイテムID      : SkillItemID
			BirthdayGameStage,		//!< ステージID      : StageID
		}

		/// <summary>
		/// リワードデータ
		/// </summary>
		[IgnoreDataMember]
		[Browsable(false)]
		public List<Data> Datas { get { return _Datas; }}
		/// <summary>
		/// This is the serialized store; Datas returns this same list object.
		/// </summary>
		[DataMember]
		List<Data> _Datas = new List<Data>();
	}
}
