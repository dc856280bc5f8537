/*
 * Rewrites GUI icon tags when they are displayed, so the icons can follow the player's button and
 * stick switching options. start installs IconTagEvent on the GUI system. IconTagEvent looks the
 * incoming tag up in IconTagConvertTable and runs the lambda stored there, so each result reflects
 * the options at the moment of the call. Trigger and stick-push tags ask OptionManager which
 * button is switched into that slot and turn it back into a tag through Button2IconTagTable. Stick
 * tags go through getSwitchLRStickIconTag, "_FIX" tags drop the suffix without any remapping, and
 * unknown tags come back unchanged.
 */
using via.hid;
using via.gui;
using app.vr;
using System;
using System.Collections.Generic;

namespace app
{
	public class IconTagConverter : via.Behavior
	{
		/// <summary>
		/// Maps a requested tag to a function that produces the tag to show. The lambdas read
		/// Button2IconTagTable, and INTERACT reads this table, only when they are invoked, which is
		/// after both static initializers have run.
		/// </summary>
		static readonly Dictionary<string, Func<string>> IconTagConvertTable = new Dictionary<string, Func<string>>
		{
			{ "R_D"			, () => { return "R_D"; } },
			{ "R_R"			, () => { return "R_R"; } },
			{ "R_L"			, () => { return "R_L"; } },
			{ "R_U"			, () => { return "R_U"; } },

			{ "LT_T"		, () =>
			{
				// With no OptionManager instance, no switching can be read, so the tag is returned
				// as requested.
				if (null != OptionManager.Instance)
				{
					string result = "";
					// Asks which button the switch option puts in the LeftTriggerTop slot and
					// shows that button's tag. For example, if that slot holds RightTriggerTop,
					// the result is "RT_T". A button missing from Button2IconTagTable falls
					// through to "LT_T".
					var switchType = OptionManager.Instance.getSwitchButton(Pad.Button.LeftTriggerTop);
					if (true == Button2IconTagTable.TryGetValue(switchType, out result))
					{
						return result;
					}
				}
				return "LT_T";
			} },
			{ "LT_B"		, () =>
			{
				if (null != OptionManager.Instance)
				{
					string result = "";
					var switchType = OptionManager.Instance.getSwitchButton(Pad.Button.LeftTriggerBottom);
					if (true == Button2IconTagTable.TryGetValue(switchType, out result))
					{
						return result;
					}
				}
				return "LT_B";
			} },
			{ "RT_T"		, () =>
			{
				if (null != OptionManager.Instance)
				{
					string result = "";
					var switchType = OptionManager.Instance.getSwitchButton(Pad.Button.RightTriggerTop);
					if (true == Button2IconTagTable.TryGetValue(switchType, out result))
					{
						return result;
					}
				}
				return "RT_T";
			} },
			{ "RT_B"		, () =>
			{
				if (null != OptionManager.Instance)
				{
					string result = "";
					var switchType = OptionManager.Instance.getSwitchButton(Pad.Button.RightTriggerBottom);
					if (true == Button2IconTagTable.TryGetValue(switchType, out result))
					{
						return result;
					}
				}
				return "RT_B";
			} },
			{ "LS_P"    , () =>
			{
				if (null != OptionManager.Instance)
				{
					string result = "";
					var switchType = OptionManager.Instance.getSwitchButton(Pad.Button.LeftStickPush);
					if (true == Button2IconTagTable.TryGetValue(switchType, out result))
					{
						return result;
					}
				}
				return "LS_P";
			} },
			{ "RS_P"    , () =>
			{
				if (null != OptionManager.Instance)
				{
					string result = "";
					var switchType = OptionManager.Instance.getSwitchButton(Pad.Button.RightStickPush);
					if (true == Button2IconTagTable.TryGetValue(switchType, out result))
					{
						return result;
					}
				}
				return "RS_P";
			} },

			{ "C_L"			, () => { return "C_L"; } },
			{ "C_R"			, () => { return "C_R"; } },
			{ "C_C"			, () => { return "C_C"; } },

			{ "LS"			, () =>	{ return getSwitchLRStickIconTag("LS"); } },
			{ "LS_U"		, () => { return getSwitchLRStickIconTag("LS_U"); } },
			{ "LS_D"		, () => { return getSwitchLRStickIconTag("LS_D"); } },
			{ "LS_L"		, () => { return getSwitchLRStickIconTag("LS_L"); } },
			{ "LS_R"		, () => { return getSwitchLRStickIconTag("LS_R"); } },
			{ "RS"			, () => { return getSwitchLRStickIconTag("RS"); } },
			{ "RS_U"		, () => { return getSwitchLRStickIconTag("RS_U"); } },
			{ "RS_D"		, () => { return getSwitchLRStickIconTag("RS_D"); } },
			{ "RS_L"		, () => { return getSwitchLRStickIconTag("RS_L"); } },
			{ "RS_R"		, () => { return getSwitchLRStickIconTag("RS_R"); } },

			{ "POV"			, () => { return "POV"; } },
			{ "POV_U"		, () => { return "POV_U"; } },
			{ "POV_D"		, () => { return "POV_D"; } },
			{ "POV_L"		, () => { return "POV_L"; } },
			{ "POV_R"		, () => { return "POV_R"; } },

			// 方向入力固定UIのIcon
			{ "LT_T_FIX"	, () => { return "LT_T"; } },
			{ "RT_T_FIX"	, () => { return "RT_T"; } },
			{ "LT_B_FIX"	, () => { return "LT_B"; } },
			{ "RT_B_FIX"	, () => { return "RT_B"; } },
			{ "LS_P_FIX"	, () => { return "LS_P"; } },
			{ "RS_P_FIX"	, () => { return "RS_P"; } },
			{ "LS_FIX"		, () => { return "LS"; } },
			{ "RS_FIX"		, () => { return "RS"; } },
			{ "LS_L_FIX"	, () => { return "LS_L"; } },
			{ "LS_R_FIX"	, () => { return "LS_R"; } },
			{ "LS_U_FIX"	, () => { return "LS_U"; } },
			{ "LS_D_FIX"	, () => { return "LS_D"; } },
			{ "RS_L_FIX"	, () => { return "RS_L"; } },
			{ "RS_R_FIX"	, () => { return "RS_R"; } },
			{ "RS_U_FIX"	, () => { return "RS_U"; } },
			{ "RS_D_FIX"	, () => { return "RS_D"; } },

			// 決定
			{ "DECIDE"		, () =>
			{
				string result = "";
				// Converts the GamePad enter button into a Pad.Button and shows its tag. If that
				// button has no tag, RightRight's entry "R_R" is used, which the table does
				// contain.
				if (Button2IconTagTable.TryGetValue(Pad.convPadButton(GamePad.EnterButton), out result))
				{
					return result;
				}
				else
				{
					// 決め打ちなので確実にあるはず		
					return Button2IconTagTable[Pad.Button.RightRight];
				}
			} },

			// キャンセル
			{ "CANCEL"		, () =>
			{
				string result = "";
				// Works the same way as DECIDE, but uses the cancel button and falls back to
				// RightDown's "R_D".
				if (Button2IconTagTable.TryGetValue(Pad.convPadButton(GamePad.CancelButton), out result))
				{
					return result;
				}
				else
				{
					// 決め打ちなので確実にあるはず
					return Button2IconTagTable[Pad.Button.RightDown];
				}
			} },

			// インタラクト
			{ "INTERACT"	, () =>
			{
				// 丸でアイコンを囲む
				string result = IconTagConvertTable["DECIDE"]();
				// Takes DECIDE's result and adds a suffix, so "R_R" becomes "R_R_W".
				result += "_W";
				return result;
			} },

			// タッチパッドクリック：PS4以外かVRでは「C_L」、それ以外は「TP_CLICK」に変換
			{ "TOUCHPAD_CLICK"	, () =>
			{
				// Yields "C_L" whenever the platform is not PS4 or stereo VR mode is active. Only
				// on PS4 outside VR does it yield "TP_CLICK".
				return	((false == OptionManager.isPlatformPS4()) || (true == VrManager.IsStereoModeWithInstanceCheck))?
							"C_L" :
							"TP_CLICK";
			} },

		};

		/// <summary>
		/// Reverse lookup from a physical button to its icon tag, used by the switched trigger,
		/// stick-push, DECIDE and CANCEL entries. Stick-direction tags are not listed here because
		/// they are remapped by prefix instead.
		/// </summary>
		static readonly Dictionary<Pad.Button, string> Button2IconTagTable = new Dictionary<Pad.Button, string>
		{
			{ Pad.Button.RightDown		, "R_D" },
			{ Pad.Button.RightRight		, "R_R" },
			{ Pad.Button.RightLeft		, "R_L" },
			{ Pad.Button.RightUp		, "R_U" },

			{ Pad.Button.LeftTriggerTop		, "LT_T" },
			{ Pad.Button.LeftTriggerBottom	, "LT_B" },
			{ Pad.Button.RightTriggerTop	, "RT_T" },
			{ Pad.Button.RightTriggerBottom	, "RT_B" },
			{ Pad.Button.LeftStickPush		, "LS_P" },
			{ Pad.Button.RightStickPush		, "RS_P" },

			{ Pad.Button.CenterLeft		, "C_L" },
			{ Pad.Button.CenterRight	, "C_R" },
			{ Pad.Button.CenterCenter	, "C_C" },

			{ Pad.Button.LeftUp			, "POV_U" },
			{ Pad.Button.LeftDown		, "POV_D" },
			{ Pad.Button.LeftLeft		, "POV_L" },
			{ Pad.Button.LeftRight		, "POV_R" }
		};

		/// <summary>
		/// Swaps a stick tag's "LS"/"RS" prefix when the switch option has placed the other stick
		/// in that tag's slot. The tag is returned unchanged when OptionManager is absent or the
		/// slot keeps its own stick.
		/// </summary>
		static private string getSwitchLRStickIconTag(string iconTag)
		{
			if (null != OptionManager.Instance)
			{
				// スイッチングを反映する

				// R**から始まっていたらスイッチ優先はright、それ以外ならleft
				Command.StickType MyStickType = Command.StickType.Left;
				// The first character decides the slot, so the tag must not be empty. Every caller
				// in the table passes a non-empty literal.
				if (iconTag[0] == 'R')
				{
					MyStickType = Command.StickType.Right;
				}

				// スイッチングの結果、MyStickTypeが示すスロットに入ったスティックの種類
				//		Left	:スイッチしていない or スイッチメニューでleftがleftの方へ着いた
				//		Right	:スイッチメニューでrightがrightの方へ着いた
				//		None	:なしのスロットに着いた				【保留；必ずどちらかが着く設計】
				Command.StickType switchStickType = OptionManager.Instance.getSwitchStick(MyStickType);

				// MyStickTypeが示すスロットにどちらのスティックが着いているか
				if (MyStickType != switchStickType)
				{
					// 異なったときはスティックを変換
					if (MyStickType == Command.StickType.Left)
					{
						// For example, "LS_U" whose left slot holds the right stick becomes
						// "RS_U". Each tag contains the prefix once, so only the prefix changes.
						iconTag = iconTag.Replace("LS", "RS");
					}
					else
					{
						iconTag = iconTag.Replace("RS", "LS");
					}
				}
			}
			return iconTag;
		}

		public override void start()
		{
			// Assignment replaces any handler already on GUISystem.IconTagEvent, rather than
			// adding this one beside it.
			via.gui.GUISystem.IconTagEvent = IconTagEvent;
        }

        public override void onDestroy()
		{
			if (null != via.gui.GUISystem.IconTagEvent)
			{
				// Detaches this instance's handler when the behavior is destroyed.
				via.gui.GUISystem.IconTagEvent -= IconTagEvent;
			}
		}

		private string IconTagEvent(string iconTag)
		{
			Func<string> FuncToGetIconTag;
			// Tags with no table entry pass through unchanged, so this handler can be applied to
			// every icon tag.
			if (true == IconTagConvertTable.TryGetValue(iconTag, out FuncToGetIconTag))
			{
				// テーブルから対応するFuncを取得してその戻り値を返す
				return FuncToGetIconTag();
			}
			else
			{
				// テーブルに存在しない場合は、変換しない
				return iconTag;
			}
		}
	}
}
