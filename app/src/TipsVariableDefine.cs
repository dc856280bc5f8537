/*
 * Maps each tip tag to the name of an FSM global bool. TipsManager sets one of these to true
 * through setGlobalVariable and clears all of them when the tips close.
 */
using System.Collections.Generic;
using via.attribute;
using via.fsm;

namespace app
{
	 // 情報の区別用キー
	public class TipsVariableDefine
	{
		// 使用キー
		public static readonly Dictionary<Tag, string> Dic = new Dictionary<Tag, string>()
		{
			{ Tag.Tips_LegCutDeadJapan,   "Tips_LegCutDeadJapan" },
			{ Tag.Tips_LegCutDeadForeign,   "Tips_LegCutDeadForeign" },
		};

		// 使用タグ
		public enum Tag
		{
			Tips_LegCutDeadJapan,
			Tips_LegCutDeadForeign,
		};

		// 文字列取得
		public static string getString(Tag tag)
		{
			// A tag missing from Dic does not throw; an empty string is returned instead.
			if(Dic.ContainsKey(tag))
			{
				return Dic[tag];
			}
			return "";
		}
	};
}
