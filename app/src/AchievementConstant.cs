/*
 * Holds the numbers that achievement logic reads: per-trophy thresholds, one distance and three
 * collection totals. Each value is a private [DataMember] field with a default initializer,
 * exposed only through a get-only property, so other code can read it but not assign it.
 */
using via;
using via.attribute;

namespace app
{
	/// <summary>
	/// Thresholds loaded from user data; the field initializers are only defaults.
	/// </summary>
	public class AchievementConstant : UserData
{
		/// <summary>
		/// Time and score thresholds are floats, while occurrence thresholds are ints.
		/// </summary>
		[DataMember]
		[Description("Gold-[一刻も早く帰りたい]に必要な時間")]
		private float NeedTotalTime = 18000.0f;					//18000秒、5時間
		public float needTotalTime{ get { return NeedTotalTime; }}

		[DataMember]
		[Description("Gold-[あんな箱信用出来ない]に必要な回数")]
		private int NeedCountOfOpenItemBox = 3;
		public int needCountOfOpenItemBox{ get { return NeedCountOfOpenItemBox; }}

		[DataMember]
		[Description("Gold-[こんな薬信用出来ない]に必要な回数")]
		private int NeedCountOfUsedCure = 3;
		public int needCountOfUsedCure{ get { return NeedCountOfUsedCure; }}

		/// <summary>
		/// Most thresholds default to 1, meaning a single occurrence, unless the loaded data
		/// overrides the value.
		/// </summary>
		[DataMember]
		[Description("Silver-[シュートダウン]に必要な回数")]
		private int NeedCountOfRepulsedInTheAir = 1;
		public int needCountOfRepulsedInTheAir{ get { return NeedCountOfRepulsedInTheAir; }}

		[DataMember]
		[Description("Silver-[反抗期]に必要な回数")]
		private int NeedCountOfRepulsedMother = 1;
		public int needCountOfRepulsedMother{ get { return NeedCountOfRepulsedMother; }}

		[DataMember]
		[Description("Silver-[一石二鳥]に必要な回数")]
		private int NeedCountOfTwoKilledAtOneShot = 1;
		public int needCountOfTwoKilledAtOneShot{ get { return NeedCountOfTwoKilledAtOneShot; }}

		[DataMember]
		[Description("Silver-[シンディ]に必要な回数")]
		private int NeedCountOfAvoidBySquat = 1;
		public int needCountOfAvoidBySquat{ get { return NeedCountOfAvoidBySquat; }}

		[DataMember]
		[Description("Silver-[まちぼうけ]に必要なボーナススコア")]
		private float NeedScoreOfBonus = 6000.0f;
		public float needScoreOfBonus{ get { return NeedScoreOfBonus; }}

		/// <summary>
		/// The integer literal 18000 converts implicitly to float, giving the same 18000-second
		/// default as NeedTotalTime.
		/// </summary>
		[DataMember]
		[Description("Silver-[脱出の達人]に必要なクリア時間")]
		private float NeedClearTimeInPuzzle = 18000;					//18000秒、5時間
		public float needClearTimeInPuzzle{ get { return NeedClearTimeInPuzzle; }}

		[DataMember]
		[Description("Bronze-[ないよりはマシ]に必要な回数")]
		private int NeedCountOfKilledByKnife = 1;
		public int needCountOfKilledByKnife{ get { return NeedCountOfKilledByKnife; }}

		[DataMember]
		[Description("Bronze-[防御は基本]に必要な回数")]
		private int NeedCountOfSucceededGuards = 1;
		public int needCountOfSucceededGuards{ get { return NeedCountOfSucceededGuards; }}

		[DataMember]
		[Description("Bronze-[シャットアウト]に必要な回数")]
		private int NeedCountOfCloseDoors = 1;
		public int needCountOfCloseDoors{ get { return NeedCountOfCloseDoors; }}

		[DataMember]
		[Description("Bronze-[粘着質]に必要な回数")]
		private int NeedCountOfKilledByAttachBomb = 1;
		public int needCountOfKilledByAttachBomb{ get { return NeedCountOfKilledByAttachBomb; }}

		[DataMember]
		[Description("Bronze-[燃料がもったいない]に必要な回数")]
		private int NeedCountOfBrokenInsectDoorsByKnife = 1;
		public int needCountOfBrokenInsectDoorsByKnife{ get { return NeedCountOfBrokenInsectDoorsByKnife; }}

		[DataMember]
		[Description("Bronze-[サディスト]に必要な回数")]
		private int NeedCountOfBrokenAllMoldedParts = 1;
		public int needCountOfBrokenAllMoldedParts{ get { return NeedCountOfBrokenAllMoldedParts; }}

		[DataMember]
		[Description("Bronze-[調査開始]に必要な回数")]
		private int NeedCountOfGetItemByDetailSearch = 1;
		public int needCountOfGetItemByDetailSearch{ get { return NeedCountOfGetItemByDetailSearch; }}

		[DataMember]
		[Description("Bronze-[ジェネシス]に必要な回数")]
		private int NeedCountOfUsedEyeLotion = 1;
		public int needCountOfUsedEyeLotion{ get { return NeedCountOfUsedEyeLotion; }}

		[DataMember]
		[Description("Bronze-[これじゃない]に必要な回数")]
		private int NeedCountOfSetupMissShadowMatic = 1;
		public int needCountOfSetupMissShadowMatic{ get { return NeedCountOfSetupMissShadowMatic; }}

		[DataMember]
		[Description("Bronze-[錠前破り]に必要な回数")]
		private int NeedCountOfUnlockKey = 1;
		public int needCountOfUnlockKey{ get { return NeedCountOfUnlockKey; }}

		/// <summary>
		/// Unlike the neighbouring fields, this is a distance rather than a count or a time.
		/// </summary>
		[DataMember]
		[Description("しゃがんで避けたことにする距離")]
		private float AvoidInTheSquatDistance = 4.0f;
		public float avoidInTheSquatDistance{ get { return AvoidInTheSquatDistance; }}

		/// <summary>
		/// The last three fields are collection totals rather than achievement thresholds. Their
		/// defaults are 30 files, 12 coins and 30 Everywheres.
		/// </summary>
		[DataMember]
		[Description("ファイルの総数")]
		private int MaxFiles = 30;
		public int maxFiles{ get { return MaxFiles; }}

		[DataMember]
		[Description("コインの総数")]
		private int MaxCoins = 12;
		public int maxCoins{ get { return MaxCoins; }}

		[DataMember]
		[Description("Everywhereの総数")]
		private int MaxEverywheres = 30;
		/// <summary>
		/// Like every property here, it returns the stored field directly with no clamping, so a
		/// zero or negative value from the data passes through unchanged.
		/// </summary>
		public int maxEverywheres{ get { return MaxEverywheres; }}
	}
}
