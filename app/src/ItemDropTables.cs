using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using via;
using via.attribute;

namespace app
{
	/// <summary>
	/// 救済アイテム（弾薬）のドロップテーブル
	/// One table of ammunition entries that ReliefItemTableContainer draws from.
	/// </summary>
	[DataContract]
	[Description("救済アイテム・ドロップテーブル")]
	public class ReliefItemTable : via.UserData
	{
		// テーブル用データクラス
		[DataContract]
		[Serializable]
		public class ReliefItemTableData
		{
			public string ItemID = "";					// アイテムID
			public uint EasyDropRate = 10;				// ドロップ率（EASY用）
			public uint NormalDropRate = 10;			// ドロップ率（NORMAL用）
			public uint HardDropRate = 10;				// ドロップ率（HARD用）
			public uint ReliefNum = 0;					// 弾数回復上限（この数以上持っていたら救済しない）
			public uint ReliefDropNum = 10;				// 弾が無いときのドロップ数
			public uint NormalDropNum = 10;				// 通常のドロップ数

			public bool IsDropOK = false;				// 抽選対象ならTrue（抽選ごとに更新）

			public ReliefItemTableData(){ }
			public ReliefItemTableData( string itemid, uint easyrate, uint normalrate, uint hardrate, uint normalstack )
			{
				ItemID = itemid;
				EasyDropRate = easyrate;
				NormalDropRate = normalrate;
				HardDropRate = hardrate;
				ReliefDropNum = normalstack;
				NormalDropNum = normalstack;
			}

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

		public List<ReliefItemTableData> DataList = new List<ReliefItemTableData>();
	}

	/// <summary>
	/// 章ごとの救済アイテムテーブル
	/// From this game flow on, each entry's table applies once the flow's scenario number has
	/// reached the entry's ScenarioNo.
	/// </summary>
	[DataContract]
	[Serializable]
	public class ReliefItemTableChapter
	{
		[DataContract]
		[Serializable]
		public class ScenarioNoData
		{
			public int ScenarioNo = 0;					// この進行番号以降で使う
			public ReliefItemTable Data = null;			// 使用するテーブル
		}

		[DataContract]
		[Serializable]
		public class Chapter
		{
			public GameFlowFsmManager.GameFlowKindEnum GameFlow = GameFlowFsmManager.GameFlowKindEnum.C00_Main;
			public List<ScenarioNoData> DataList = new List<ScenarioNoData>();
		}

		public Chapter ChapterData = new Chapter();
	}

	/// <summary>
	/// ランダムアイテムテーブル一覧
	/// GameManager initialises every table of its container when the game flow starts.
	/// </summary>
	[DataContract]
	[Description("ランダムアイテム・テーブル一覧")]
	public class RandomItemTableContainer : via.UserData
	{
		public List<RandomItemTable> DataList = new List<RandomItemTable>();
	}

	/// <summary>
	/// ランダムアイテムテーブル
	/// </summary>
	[DataContract]
	[Serializable]
	public class RandomItemTable
	{
		[DataContract]
		[Serializable]
		public class Data
		{
			public string ItemID = "";					// アイテムID
			public uint DropRate = 10;					// ドロップ率
		}

		public List<Data> DataList = new List<Data>();

		//------------------------------------------------------
		// 初期化：抽選に使えない行（ID無し・確率０）を外す
		//------------------------------------------------------
		public void initData()
		{
			if( DataList == null ){ DataList = new List<Data>(); }
			DataList.RemoveAll( data => data == null || string.IsNullOrEmpty( data.ItemID ) || data.DropRate == 0 );
		}
	}
}
