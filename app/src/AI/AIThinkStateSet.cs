/*
 * Holds the think state handed to an enemy: a common state plus, in the generic subclass, a
 * per-character enum value. Clone makes a shallow member-wise copy, so any reference fields are
 * shared with the original. Em0010 adds its own state enum and a Selector whose string field is
 * offered the enum's names as pulldown choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.attribute;
using app;
using app.AI;

//------------------------------------------------------------------------
//
//! @brief 思考状態セット
//
//------------------------------------------------------------------------
namespace app.AI
{
	public class AIThinkStateSet : ICloneable
	{
		//--- 共通思考状態
		[Description("共通の思考状態")]
		public CommonThinkState CommonState;

		public virtual AIThinkStateSet Clone()
		{
			return MemberwiseClone() as AIThinkStateSet;
		}

		object ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}

	public class AIThinkStateSet<EnumType> : AIThinkStateSet where EnumType : IComparable
	{
		[Description("各キャラ専用の思考状態")]
		public EnumType ThinkState = default(EnumType);
	}

}
namespace app.Em0010
{
	//------------------------------------------------------------------------
	//
	//! @brief 思考状態セット
	//
	//------------------------------------------------------------------------
	[DisplayName("Em0010ThinkStateSet")]
    public class ThinkStateSet : AIThinkStateSet<ThinkStateSet.Type>
	{
		//! @brief 状態タイプ
		public enum Type
		{
			None = 0,
			Default,
			Idle,
		}

		//--- ユーザーが鉛筆ボタンを押して選択する時用のセレクター
		[Serializable]
		public class Selector {
			//! @brief 選択肢用の識別文字列
			[BrowsableAttribute( false )]
			[IgnoreDataMemberAttribute]
			public static readonly string[] ArrayStrings;

			static Selector()
			{
				var list = new List<string>();
				// Names are gathered once, in the static constructor, in the order Enum.GetNames
				// returns them: None, Default, Idle.
				foreach (var name in Enum.GetNames(typeof(ThinkStateSet.Type))) {
					list.Add(name);
				}
				ArrayStrings = list.ToArray();
			}

			//! @brief EnumSelectorを使用して、ユーザーが鉛筆ボタンを押した時に、プルダウンメニューを候補として表示する
			[EnumSelectorAttribute("ArrayStrings")]
			public string Select;
		}

	}

}
