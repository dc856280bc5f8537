/*
 * Holds per-language UI settings as user data. setCurrentSetting picks the entry whose Language
 * string equals the enum name of GUISystem.MessageLanguage. tryGetLetterAlignment then remaps only
 * CenterTop to the alignment named by that entry. If no entry matches, both methods return false
 * and nothing is remapped.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.gui;
using debug = via.debug;

namespace app {
	public class UILanguageSettings : via.UserData
	{
		/// <summary>
		/// 言語別の設定リスト
		/// </summary>
		[DataMember, Description("言語別の設定リスト")]
		private List<SettingElement> SettingList = new List<SettingElement>();

		/// <summary>
		/// 現在の言語の設定
		/// </summary>
		private SettingElement CurrentSetting = null;

		/// <summary>
		/// 現在の設定を検索する
		/// </summary>
		/// <returns></returns>
		public bool setCurrentSetting()
		{
			// The language enum is compared by its name string. Find keeps the first matching
			// entry, so later entries for the same language are ignored.
			var lang = Enum.GetName(typeof(Language), GUISystem.MessageLanguage);

			// 設定を走査する
			CurrentSetting = SettingList.Find(elem => elem.Language == lang);
			debug.infoLine("UILanguageSettings 言語別の設定データがセットされた " + (CurrentSetting == null ? "null" : CurrentSetting.Language));

			// 設定を持っていた場合はtrue
			return CurrentSetting != null;
		}

		/// <summary>
		/// アライメントを取得する
		/// 
		/// 変更対象が字幕のみなので、字幕の引数を使用している。
		/// AlignmentCenterTop以外は変更しない
		/// </summary>
		/// <param name="alignment"></param>
		/// <returns></returns>
		public bool tryGetLetterAlignment(ref LetterAlignment alignment)
		{
			// 設定を持っていなかった場合
			if(CurrentSetting == null)
			{
				// Returning false leaves alignment as the caller passed it.
				return false;
			}

			// 字幕の表示位置が変更から変えられたものでなかった場合は変更を行わない
			if(alignment != LetterAlignment.CenterTop)
			{
				// Only CenterTop is remapped. Past this check, a parsable name overwrites
				// alignment and returns true; an unparsable one makes TryParse return false and
				// set alignment to the enum's default value.
				return false;
			}

			// アライメントを取得する
			return Enum.TryParse<LetterAlignment>(CurrentSetting.ChangeLetterAlignment_CenterTop, out alignment);
		}

		/// <summary>
		/// 設定
		/// </summary>
		[System.Serializable]
		[DynamicDisplayName("DisplayName")]
		private class SettingElement
		{
			/// <summary>
			/// 言語の名前
			/// </summary>
			[Description("設定する言語"), TextEnumSelector("LanguageNames")]
			public string Language = "";
			/// <summary>
			/// Referenced by name from the DynamicDisplayName attribute string, so the two must
			/// stay equal.
			/// </summary>
			[IgnoreDataMember, Browsable(false)]
			private string DisplayName { get { return Language; } }

			/// <summary>
			/// Referenced by name from the TextEnumSelector on Language, which offers the names of
			/// the Language enum.
			/// </summary>
			[IgnoreDataMember, Browsable(false)]
			private string[] LanguageNames { get { return Enum.GetNames(typeof(Language)); } }

			/// <summary>
			/// 字幕のアライメント設定
			/// </summary>
			[Description("字幕表示のアライメントCenterTopを変更する"), TextEnumSelector("LetterAlignmentNames")]
			public string ChangeLetterAlignment_CenterTop = "";

			/// <summary>
			/// Referenced by name from the TextEnumSelector on ChangeLetterAlignment_CenterTop, so
			/// the editor offers only LetterAlignment names.
			/// </summary>
			[IgnoreDataMember, Browsable(false)]
			private string[] LetterAlignmentNames { get { return Enum.GetNames(typeof(LetterAlignment)); } }
		}
	}
}
