/*
 * Serialized table that maps guide IDs to lists of message GUIDs, with lookups that turn an ID
 * into display text. findMessageIDs returns the first entry whose GuideID matches. getGuideString
 * and getGuideStringVertical join the resolved messages of that entry with three spaces or with a
 * newline, and createIDs lists every configured ID.
 */
using System;
using System.Collections.Generic;
using via;
using via.gui;
using via.attribute;

namespace app
{
    /// <summary>
    /// 操作ガイドの設定群
    /// </summary>
    public class GuideIconSettings : UserData
    {
        /// <summary>
        /// 操作ガイドのメッセージ設定
        /// </summary>
        [DescriptionAttribute("操作ガイドのメッセージ設定")]
        [DataMember]
        private List<SettingElement> _Message = new List<SettingElement>();

        /// <summary>
        /// Entry edited in the data; DisplayName combines the ID and the comment for
        /// DynamicDisplayNameAttribute.
        /// </summary>
        [DynamicDisplayNameAttribute("DisplayName")]
        [Serializable]
        private class SettingElement
        {
            [BrowsableAttribute(false)]
            [IgnoreDataMember]
            private string DisplayName { get { return GuideID + " (" + Comment + ")"; } }

            [DescriptionAttribute("コメント")]
            public string Comment = "";

            [DescriptionAttribute("ガイドのID。この設定の文字列を表示したい場合は、このIDを各所で設定してもらう。")]
            public string GuideID = "";

            /// <summary>
            /// ガイドのメッセージID。左から[0],[1]とガイドに表示される。
            /// </summary>
            [MessageIdAttribute]
            [DescriptionAttribute("ガイドの文字列設定。左から[0],[1]...と表示される。")]
            public List<Guid> MessageIDs = new List<Guid>();
        }


        /// <summary>
        /// IDの列挙
        /// </summary>
        public string[] createIDs()
        {
            // An empty table yields a one-element array holding an empty string rather than an
            // empty array.
            if(_Message.Count == 0)
            {
                return new string[] { "" };
            }

            string[] result = new string[_Message.Count];
            for (int i = 0; i < _Message.Count; i++)
            {
                result[i] = _Message[i].GuideID;
            }

            return result;
        }

        /// <summary>
        /// GuideIDに対するMessageIDを取得
        /// </summary>
        /// <param name="guideID"></param>
        /// <returns>MessageIDのリスト。見つからなかった場合はnull</returns>
        public List<Guid> findMessageIDs(string guideID)
        {
            // Returns the stored list itself, and with duplicate IDs only the first entry can ever
            // be found.
            foreach (SettingElement e in _Message)
            {
                if (guideID == e.GuideID)
                {
                    return e.MessageIDs;
                }
            }
            return null;
        }

        /// <summary>
        /// GuideIDから、ガイド文字列設定を取得する。
        /// </summary>
        /// <param name="guideID"></param>
        /// <returns>空白区切り文字列の取得結果。見つからなかった場合はnull</returns>
        public string getGuideString(string guideID)
        {
            var ids = findMessageIDs(guideID);
            if (ids == null)
            {
                return null;
            }

            // Empty GUIDs are skipped entirely and leave no gap, and the separator goes only
            // between resolved messages. Example: A, empty, B gives "textA   textB". A found ID
            // with no non-empty GUIDs returns an empty string, not null.
            bool first_flg = true;
            string str = "";
            foreach (Guid id in ids)
            {
                if (id == Guid.Empty)
                {
                    continue;
                }

                if (!first_flg)
                {
                    str += "   ";
                }
                // Each GUID is resolved through message.get every time this is called.
                str += message.get(id);

                if (first_flg)
                {
                    first_flg = false;
                }
            }

            return str;

        }

        /// <summary>
        /// GuideIDから、ガイド文字列設定を取得する。
        /// </summary>
        /// <param name="guideID"></param>
        /// <returns>改行区切り文字列の取得結果。見つからなかった場合はnull</returns>
        public string getGuideStringVertical(string guideID)
        {
            var ids = findMessageIDs(guideID);
            if (ids == null)
            {
                return null;
            }

            // Same joining as getGuideString but with a newline between messages, so each message
            // gets its own line.
            bool first_flg = true;
            string str = "";
            foreach (Guid id in ids)
            {
                if (id == Guid.Empty)
                {
                    continue;
                }

                if (!first_flg)
                {
                    str += "\n";
                }
                str += message.get(id);

                if (first_flg)
                {
                    first_flg = false;
                }
            }

            return str;

        }


    }


}
