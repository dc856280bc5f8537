/*
 * Replaces tag strings in messages with other game messages, configured as a serialized list of
 * tag and message-ID pairs. setup must run first: it validates each pair, and the whole object
 * counts as valid if any pair is; before that, processReplace reports false. processReplace then
 * swaps each tag it finds for the text that the pair's message ID resolves to. The nested settings
 * class also supplies the editor's tag choices and display names from the two static arrays.
 */
using System;
using System.Collections.Generic;
using via.attribute;

namespace app
{
    /// <summary>
    /// メッセージ表示時の文字列置き換えを行うデータ
    /// </summary>
    public class MessageTagReplaceData : via.UserData
    {
        /// <summary>
        /// Parallel to AllTagComments: the comment for a tag sits at the same index.
        /// </summary>
        public static readonly string[] AllTagNames = new string[] {
			"<TUTR hard>",      // 本体
			"<TUTR demo>",      // 配信中の体験版
			"<TUTR ranking>",   // ランキングで配信中の体験版 @Dante2000 では未使用
		};

        public static readonly string[] AllTagComments = new string[] {
			"本体",
			"体験版",
			"ランキング",
		};

        /// <summary>
        /// 有効動作のときにtrue
        /// </summary>
        public bool isValid { get; private set; }

        [DataMember, Description("タグ置換メッセージ")]
        private List<SettingElement> _Message = new List<SettingElement>();

        /// <summary>
        /// 情報をセットアップする
        /// </summary>
        public void setup()
        {
            isValid = false;
            _Message.ForEach((data) => { data.setup(); });

            // 一つでもvalidであれば有効とする
            if (_Message.Find((data) => { return data.isValid; }) != null) {
                isValid = true;
            }
        }

        /// <summary>
        /// メッセージ文字列の置換を行う
        /// GUIPaneの書き換えで配滋する文字列を指定するが、独自動作させる可能性もあるので置換後の文字列を返す方式とする
        /// </summary>
        public bool processReplace(string srcMessage, out string replacedMessage)
        {
            // A false result always comes with a null output.
            if (!isValid)
            {
                replacedMessage = null;
                return false;
            }

            // どれかのタグが含まれているものが一つあったら歯抜け可能で置換用に確保する
            List<SettingElement> replaces = null;
            foreach (var data in _Message)
            {
                if (!data.isValid)
                {
                    continue;
                }

                // String.Contains is an ordinal substring test, so the tag must appear exactly as
                // written, for example "<TUTR demo>".
                if (srcMessage.Contains(data.Tag))
                {
                    if (replaces == null)
                    {
                        replaces = new List<SettingElement>();
                    }
                    replaces.Add(data);
                }
            }

            // 一つも置換しなかったら黙って false を返す
            if (replaces == null)
            {
                replacedMessage = null;
                return false;
            }

            // 置換処理
            replacedMessage = srcMessage;
            // Replacements run in _Message order on the running result, so a second entry with the
            // same tag finds nothing left to replace. A failed message lookup leaves its tag in
            // place, and the method still returns true in that case.
            foreach (var replace in replaces)
            {
                var dest = via.gui.message.get(replace.MessageID); // GUI/ゲーム用メッセージ取得

                // 置き換え先が取れなかったら黙って置き換えないことでフェールセーフとする
                if (!string.IsNullOrEmpty(dest))
                {
                    replacedMessage = replacedMessage.Replace(replace.Tag, dest);
                }
            }

            return true;
        }

        // 単一設定要素
        [Serializable]
        [DynamicDisplayNameAttribute("DisplayName")]
        class SettingElement
        {
            [Description("置換するタグ"), TextEnumSelector("TagNames")]
            public string Tag = "";

            [Description("置換先のメッセージ"), MessageId]
            public Guid MessageID = Guid.Empty;

            [BrowsableAttribute(false), IgnoreDataMember]
            private string DisplayName
            {
                // The display-name attribute on the class names this property, giving editor rows
                // such as "<TUTR demo> (体験版)".
                get { return Tag + " (" + Comment + ")"; }
            }

            [BrowsableAttribute(false), IgnoreDataMember]
            private string Comment
            {
                get
                {
                    int index = findTagIndex(Tag);
                    if (index >= 0 && index < AllTagComments.Length)
                    {
                        return AllTagComments[index];
                    }

                    // Tags missing from AllTagNames, or without a comment at their index, show
                    // this fallback.
                    return "未定義のタグ";
                }
            }

            [BrowsableAttribute(false), IgnoreDataMember]
            private string[] TagNames
            {
                // Named by the TextEnumSelector on Tag, so the editor offers exactly the
                // AllTagNames entries.
                get { return AllTagNames; }
            }

            private int findTagIndex(string tag)
            {
                for (int i = 0; i < AllTagNames.Length; i++)
                {
                    if (String.Equals(AllTagNames[i], tag))
                    {
                        return i;
                    }
                }

                return -1;
            }

            /// <summary>
            /// 有効動作のときにtrue
            /// </summary>
            public bool isValid { get; private set; }

            /// <summary>
            /// セットアップを行う
            /// </summary>
            public void setup()
            {
                isValid = false;

                // タグと置換先が空文字をセーフとする
                if (!String.IsNullOrEmpty(Tag) && MessageID != Guid.Empty)
                {
                    isValid = true;
                }
            }
        }
    }
}
