using System;
using via;
using System.Runtime.CompilerServices;
using via.attribute;

namespace app
{
	/// <summary>
	/// UIチュートリアル設定クラス
	/// </summary>
	public class UITutorialSettings : UserData
	{
		/// <summary>
		/// チュートリアルパラメータクラス
		/// </summary>
		[Serializable]
		public class TutorialParam
		{
			/// <summary>
			/// Editor-only note for the entry; no code in these files reads it.
			/// </summary>
			[DataMember]
			private string _Comment = "";

			/// <summary>
			/// 表示するメッセージID
			/// </summary>
			[MessageId]
			[DescriptionAttribute("表示するメッセージID")]
			public Guid MessageId = Guid.Empty;
	
			/// <summary>
			/// 表示時間
			/// </summary>
			[DescriptionAttribute("表示時間")]
			public float DispTime = 5;
		}

		/// <summary>
		/// チュートリアルパラメータ(グローバルバリアブル版)クラス
		/// </summary>
		[Serializable]
		public class TutorialParam_GV
		{
			/// <summary>
			/// Same note field as TutorialParam; the counter below is what sets this variant apart.
			/// </summary>
			[DataMember]
			private string _Comment = "";

			/// <summary>
			/// 表示するメッセージID
			/// </summary>
			[MessageId]
			[DescriptionAttribute("表示するメッセージID")]
			public Guid MessageId = Guid.Empty;

			/// <summary>
			/// 表示時間
			/// </summary>
			[DescriptionAttribute("表示時間")]
			public float DispTime = 5;

			/// <summary>
			/// 表示回数をカウントするグローバルバリアブル
			/// </summary>
			[GlobalUserDataId]
			[DescriptionAttribute("表示回数をカウントするグローバルバリアブル")]
			public Guid CounterGlobalVar = Guid.Empty;
		}


		/// <summary>
		/// 合成レシピ入手2回目
		/// </summary>
		[DescriptionAttribute("合成レシピ入手2回目のチュートリアル設定")]
		public TutorialParam GetFirstMap = new TutorialParam();

		/// <summary>
		/// 特定条件でショートカット（R2＋L2）が表示された時
		/// </summary>
		[DescriptionAttribute("特定条件でのショートカット表示時のチュートリアル設定")]
		public TutorialParam ShortcutDisp = new TutorialParam();

		/// <summary>
		/// 合成レシピ入手してる　＆＆　素材アイテムを持っている
		/// </summary>
		[DescriptionAttribute("合成レシピ入手してる かつ 素材アイテムを持っているのチュートリアル設定")]
		public TutorialParam CombineItem = new TutorialParam();

		/// <summary>
		/// 合成レシピ入手2回目
		/// </summary>
		[DescriptionAttribute("合成レシピ入手2回目のチュートリアル設定")]
		public TutorialParam_GV GetRecipeCount = new TutorialParam_GV();

		/// <summary>
		/// アイテムボックスの説明
		/// </summary>
		[DescriptionAttribute("アイテムボックスのチュートリアル設定")]
		public TutorialParam ItemBox = new TutorialParam();

		/// <summary>
		/// アイテムがいっぱいで拾えない時
		/// </summary>
		[DescriptionAttribute("アイテムがいっぱいで拾えない時のチュートリアル設定")]
		public TutorialParam ItemFull = new TutorialParam();

		/// <summary>
		/// 武器を所持しているが、クイックスロットに入っていない
		/// </summary>
		[DescriptionAttribute("武器を所持しているが、クイックスロットに入っていない時のチュートリアル設定")]
		public TutorialParam QuickSlot = new TutorialParam();

	}
}
