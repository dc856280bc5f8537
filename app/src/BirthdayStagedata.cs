/*
 * Stores one stage's settings for the birthday minigame as editable user data: the stage ID, a
 * time limit in minutes, a target satiety level and a rank point, plus one RankDataClass for each
 * rank from S to D. Each rank pairs a minute-and-second condition with the stage, weapons and
 * skills it unlocks.
 */
using System.Collections.Generic;

using app;
using via;
using via.attribute;

namespace app
{

	/// <summary>
	/// バースデイミニゲーム　ステージデータ
	/// </summary>
	public class BirthdayStagedata : UserData
	{
		[Description("設定対象となるステージID")]
		public BirthdayGameData.StageIDEnum StageID;

		[Description("制限時間（分）")]
		public int LimitMin;

		[Description("目標満足度")]
		public float TargetSatietyLevel;

		[Description("設定ランクポイント(0～9999)")]
		public int RankPoint = 5000;

		[Description("ランクS用データ")]
		public RankDataClass Rank_S;

		[Description("ランクA用データ")]
		public RankDataClass Rank_A;

		[Description("ランクB用データ")]
		public RankDataClass Rank_B;

		[Description("ランクC用データ")]
		public RankDataClass Rank_C;

		[Description("ランクD用データ")]
		public RankDataClass Rank_D;

		public class RankDataClass
		{
			[Description("ランク取得条件（分）")]
			public int TargetMin;
			[Description("ランク取得条件（秒）")]
			public int TargetSec;

			[Description("ステージを解放するか")]
			public bool OpenStage;

			/// <summary>
			/// DynamicBrowsable shows this field in the editor only while OpenStage is true.
			/// </summary>
			[DynamicBrowsable("OpenStage", true)]
			public BirthdayGameData.StageIDEnum StageID;

			/// <summary>
			/// Both unlock lists start empty rather than null, so a rank that unlocks nothing can
			/// still be iterated.
			/// </summary>
			[Description("解放される武器")]
			public List<string> OpenWepID = new List<string>();
			[Description("解放されるスキル")]
			public List<string> OpenSkillID = new List<string>();
		}
	}
}
