/*
 * Designer-edited user data listing combine recipes. Each Data pairs two source item IDs and their
 * required counts with a result item and count, and may be gated by a global FSM boolean
 * identified by EnableFlag. Most lookups filter recipes through isEnableData, which rejects
 * incomplete entries, unknown result items and entries whose flag is currently false;
 * getData(string) and the EnableFlag lookups skip that filter. Pair lookup ignores the order of
 * the two sources. Whether the player owns enough materials is answered separately by
 * isHaveItemInInventory and isExistCanCombineData.
 */
using System;
using System.Collections.Generic;

namespace app
{
    /// <summary>
    /// 合成データ
    /// </summary>
    public class ItemCombineData : via.UserData
    {
        #region   public 変数

        /// <summary>
        /// Returns the live list, including disabled recipes.
        /// </summary>
        public List<Data> Datas
        {
            get { return _Datas; }
        }
        [via.attribute.DescriptionAttribute("アイテム合成データ")]
        [via.attribute.DataMemberAttribute()]
        private List<Data> _Datas = new List<Data>();

        /// <summary>
        /// 合成データ
        /// </summary>
        [Serializable]
        [via.attribute.DynamicDisplayNameAttribute("DisplayName")]
        public class Data
        {
            [via.attribute.BrowsableAttribute(false)]
            [via.attribute.IgnoreDataMemberAttribute()]
            public List<string> ItemIDNames
            {
                // Supplies the choices for the fields below that carry
                // TextEnumSelectorAttribute("ItemIDNames").
                get { return ItemManager.ItemDataIDNames; }
            }

            [via.attribute.MultilineTextBoxAttribute()]
            [via.attribute.DataMemberAttribute()]
            private string _Comment = "";

            [via.attribute.IgnoreDataMemberAttribute()]
            [via.attribute.BrowsableAttribute(false)]
            private string DisplayName                    // 表示用
            {
                // Editor label named by DynamicDisplayNameAttribute: the comment text, with a
                // suffix appended when the recipe is not a trophy target.
                get { return _Comment + (IsTrophyTarget ? "" : " ※トロフィー非対象"); }
            }

            /// <summary>
            /// 種類ID(NotNull)
            /// </summary>
            public string DataID = "";

            /// <summary>
            /// 素材アイテム1のID
            /// </summary>
            [via.attribute.DescriptionAttribute("素材アイテム1のID")]
            [via.attribute.TextEnumSelectorAttribute("ItemIDNames")]
            public string SrcItemID1 = "";

            /// <summary>
            /// 素材アイテム1の必要数
            /// </summary>
            [via.attribute.DescriptionAttribute("素材アイテム1の必要数(最大スタック数を超えた数は設定不可)")]
            public int SrcItemNum1 = 1;

            /// <summary>
            /// 素材アイテム2のID
            /// </summary>
            [via.attribute.DescriptionAttribute("素材アイテム2のID")]
            [via.attribute.TextEnumSelectorAttribute("ItemIDNames")]
            public string SrcItemID2 = "";

            /// <summary>
            /// 素材アイテム2の必要数
            /// </summary>
            [via.attribute.DescriptionAttribute("素材アイテム2の必要数(最大スタック数を超えた数は設定不可)")]
            public int SrcItemNum2 = 1;

            /// <summary>
            /// 完成するアイテムのID
            /// </summary>
            [via.attribute.TextEnumSelectorAttribute("ItemIDNames")]
            [via.attribute.DescriptionAttribute("完成するアイテムのID")]
            public string ResultItemID = "";

            /// <summary>
            /// 完成するアイテムの数
            /// </summary>
            [via.attribute.DescriptionAttribute("完成するアイテムの数(最大スタック数を超えた数は設定不可)")]
            public int ResultItemNum = 1;

            /// <summary>
            /// 有効かどうかのフラグ
            /// </summary>
            [via.attribute.GlobalUserDataIdAttribute()]
            public System.Guid EnableFlag = System.Guid.Empty;

            /// <summary>
            /// トロフィーの対象？
            /// </summary>
            [via.attribute.DescriptionAttribute("トロフィーの対象？")]
            public bool IsTrophyTarget = true;
        }
        #endregion

        #region   public 関数

        /// <summary>
        /// 渡されたアイテムIDを素材アイテム1 もしくは 素材アイテム2とするデータを返却
        /// </summary>
        public List<Data> getDataFromSrcItemID(string srcItemID)
        {
            List<Data> ret = new List<Data>();

            // Null or empty IDs return an empty list, never null.
            if (string.IsNullOrEmpty(srcItemID))
            {
                return ret;
            }

            foreach (var v in _Datas)
            {
                if (isEnableData(v) == false)
                {
                    continue;
                }

                // A recipe that uses the ID in both slots is added once.
                if (v.SrcItemID1 == srcItemID || v.SrcItemID2 == srcItemID)
                {
                    ret.Add(v);
                }
            }

            return ret;
        }

        /// <summary>
        /// 合成可能かを返す
        /// </summary>
        public bool isCanCombine(List<Data> list, string srcItemID1, string srcItemID2)
        {
            if (getData(list, srcItemID1, srcItemID2) == null)
            {
                return false;
            }

            // 汎用的なメソッドであり、ここでアイテムの所持数チェックしないことに注意が必要。
            // 以前は、アイテムの所持数(isHaveItemInInventory())も返し値として返していたが、分かりにくいことと無駄な処理を省きたかったので、
            // アイテム合成を行うところで、アイテムの所持チェック(isExistCanCombineData() もしくは isHaveItemInInventory()）を行って下さい。
            return true;
        }

        /// <summary>
        /// 渡されたアイテムIDの作成データ取得
        /// </summary>
        public Data getData(List<Data> list, string srcItemID1, string srcItemID2)
        {
            if (string.IsNullOrEmpty(srcItemID1) || string.IsNullOrEmpty(srcItemID2))
            {
                return null;
            }

            // A null list searches every recipe.
            if (list == null)
            {
                list = _Datas;
            }

            // srcItemID1とsrcItemID2のペアが合ってるデータを返却する
            var check1 = false;
            // Matching ignores order and returns the first enabled recipe that fits. For recipe
            // (A, B) and query (B, A), SrcItemID1 is not B but SrcItemID2 is, so check1 becomes
            // false and SrcItemID1 is compared with A, which matches. Query (A, A) against (A, B)
            // sets check1, fails the SrcItemID2 test and moves on.
            foreach (var v in list)
            {
                if (isEnableData(v) == false)
                {
                    continue;
                }

                // When SrcItemID1 matches, the swapped pairing need not be tried. It could only
                // match if both query IDs equalled SrcItemID1, and then the direct test below
                // already succeeds.
                if (v.SrcItemID1 == srcItemID1)
                {
                    check1 = true;
                }
                else if (v.SrcItemID2 == srcItemID1)
                {
                    check1 = false;
                }
                else
                {
                    continue;
                }

                if (check1)
                {
                    if (v.SrcItemID2 == srcItemID2)
                    {
                        // 完全に合致した
                        return v;
                    }
                }
                else
                {
                    if (v.SrcItemID1 == srcItemID2)
                    {
                        // 完全に合致した
                        return v;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 作成するアイテムIDから、作成データの取得
        /// </summary>
        public Data getData(string resultItemID)
        {
            if (string.IsNullOrEmpty(resultItemID))
            {
                return null;
            }

            // Returns the first recipe that produces the item without the isEnableData check, so a
            // disabled recipe can be returned.
            foreach (var v in _Datas)
            {
                if (v.ResultItemID == resultItemID)
                {
                    // 合ってるものがあったら返却する
                    return v;
                }
            }

            return null;
        }

        /// <summary>
        /// アイテム合成データの指定の有効データフラグに対し、一致するアイテム作成のデータリストを返却する
        /// </summary>
        /// <param name="variableId">有効データフラグの値ID</param>
        /// <returns>有効データフラグが一致するデータのリスト</returns>
        public List<Data> getDatasFromEnableFlag(System.Guid variableId)
        {
            var ret = new List<Data>();

            // Empty is the value of recipes without a gate, so here it matches nothing rather than
            // every ungated recipe.
            if (variableId == System.Guid.Empty)
            {
                return ret;
            }

            foreach (var v in _Datas)
            {
                if (v.EnableFlag == variableId)
                {
                    ret.Add(v);
                }
            }

            return ret;
        }

        /// <summary>
        /// アイテム合成データから、有効フラグの設定されているデータのみを返却する
        /// </summary>
        public List<Data> getDatas()
        {
            var ret = new List<Data>();

            foreach (var v in _Datas)
            {
                // Selects recipes that have a gate, whatever the gate's current value.
                if (v.EnableFlag != System.Guid.Empty)
                {
                    ret.Add(v);
                }
            }

            return ret;
        }

        /// <summary>
        /// 現在のインベントリの所持品から、アイテム作成を行えるデータが１つ以上存在しているか
        /// </summary>
        public bool isExistCanCombineData(Inventory inventory)
        {
            // Stops at the first enabled recipe whose materials are held; a null inventory yields
            // false.
            foreach (var data in _Datas)
            {
                if (!isEnableData(data))
                {
                    continue;
                }

                if (!isHaveItemInInventory(inventory, data))
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// 有効なアイテム作成データか。内容が欠けていたり、作成フラグが未設定なもの判定
        /// </summary>
        public bool isEnableData(Data data)
        {
            if (data == null)
            {
                return false;
            }

            // Any blank ID, or a count of zero or less, disables the recipe. Only the result ID is
            // checked against ItemManager; the source IDs are not.
            if (string.IsNullOrWhiteSpace(data.DataID) ||
                string.IsNullOrWhiteSpace(data.SrcItemID1) || data.SrcItemNum1 <= 0 ||
                string.IsNullOrWhiteSpace(data.SrcItemID2) || data.SrcItemNum2 <= 0 ||
                string.IsNullOrWhiteSpace(data.ResultItemID) || data.ResultItemNum <= 0)
            {
                return false;
            }

            if (SingletonBehavior<ItemManager>.Instance.findItemData(data.ResultItemID) == null)
            {
                via.debug.errorLine("合成データで合成結果に設定されているアイテムIDが存在しません[" + data.ResultItemID + "]");
                return false;
            }

            // An empty EnableFlag means the recipe is always enabled; otherwise the global FSM
            // boolean with that ID must currently be true.
            if (data.EnableFlag != System.Guid.Empty)
            {
                if (!GameManager.getFsmGlobalBoolValueId(data.EnableFlag, null))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 渡されたインベントリ情報から、渡されたアイテム合成データの所持情報チェック
        /// </summary>
        public bool isHaveItemInInventory(Inventory inventory, Data checkData)
        {
            if (inventory == null || checkData == null)
            {
                return false;
            }

            string srcItemID;
            string dstItemID;
            int srcMaterialNum;
            int dstMaterialNum;

            // A recipe that uses the same item in both slots needs the sum from one total: A×2
            // plus A×1 requires 3 of A, while checking each slot alone would accept 2.
            if (checkData.SrcItemID1 == checkData.SrcItemID2)
            {
                // 同じアイテムを素材とする場合、数表記の特例処理
                srcItemID = checkData.SrcItemID1;
                dstItemID = null;
                srcMaterialNum = checkData.SrcItemNum1 + checkData.SrcItemNum2;
                dstMaterialNum = 0;
            }
            else
            {
                srcItemID = checkData.SrcItemID1;
                dstItemID = checkData.SrcItemID2;
                srcMaterialNum = checkData.SrcItemNum1;
                dstMaterialNum = checkData.SrcItemNum2;
            }

            int itemNum;
            itemNum = inventory.getTotalStackNum(srcItemID);
            if (itemNum < srcMaterialNum)
            {// 素材１が足りてない
                return false;
            }

            // dstItemID is null in the same-ID case, so only one total is read.
            if (!string.IsNullOrWhiteSpace(dstItemID))
            {
                itemNum = inventory.getTotalStackNum(dstItemID);
                if (itemNum < dstMaterialNum)
                {// 素材2が足りてない
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
