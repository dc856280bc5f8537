/*
 * Holds the appearance choice passed along with a think state. The abstract base lets callers read
 * the choice as a string without knowing the enum, the generic class stores the enum value, and
 * Em0010 supplies its own two-member enum.
 */
using via;
using via.attribute;
using app;
using app.AI;

//------------------------------------------------------------------------
//
//! @brief 思考登場セット
//
//------------------------------------------------------------------------
namespace app.AI
{
	public abstract class AIThinkAppearSet
	{
		public abstract string getAppearName();
	}

	public class AIThinkAppearSet<EnumType> : AIThinkAppearSet
	{
		/// <summary>
		/// Returns the enum member's name; with the field left at its default this is the zero
		/// member, for Em0010 "Default".
		/// </summary>
		public override string getAppearName() { return AppearType.ToString(); }
		[Description("各キャラ専用の登場タイプ")]
		public EnumType AppearType = default(EnumType);
	}
}

namespace app.Em0010
{
	//------------------------------------------------------------------------
	//
	//! @brief 思考登場セット
	//
	//------------------------------------------------------------------------
	[DisplayName("Em0010ThinkAppearSet")]
    public class ThinkAppearSet : AIThinkAppearSet<ThinkAppearSet.Type>
	{
		//! @brief 登場タイプ
		public enum Type
		{
			Default,
			Idle  ,
		}
	}
}
