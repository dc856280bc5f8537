/*
 * Maps an item chosen by the player to a state change on a target FSM. tryUseItem records the
 * choice on GameManager, searches ReactionSettings in list order and switches the FSM to the first
 * matching entry's state, returning its result. Items with no entry either count as success, with
 * no state change, or move the FSM to FailedStateName.
 */
using System.Collections.Generic;
using via;
using via.fsm;
using via.attribute;

namespace app
{
    public class ItemSelectReaction : via.Behavior
    {
        // リアクション設定リスト
        [Description("リアクション設定")]
        [DataMember]
        List<ReactionSetting> ReactionSettings = new List<ReactionSetting>();

        // 汎用失敗ステート名
        [Description("汎用失敗ステート名")]
        [DataMember]
        string FailedStateName = "";

        // FSM持ってるオブジェクト
        [Description("対象のFSMがあるオブジェクト")]
        [DataMember]
        GameObjectRef FsmObj;

        // 全てのアイテムを成功扱いにするか
        [Description("全てのアイテムを成功扱いにする？(失敗設定したもの以外)")]
        [DataMember]
        bool IsAllItemSuccess;

        // キャンセル時のステート名
        [DataMember]
        [Description("キャンセル時のステート名")]
        string CancelStateName = "";

        /// <summary>
        /// Fails without recording anything when the target or its FSM is missing; a null or empty
        /// ItemID selects CancelStateName and also skips the GameManager update.
        /// </summary>
        public Result tryUseItem(string ItemID)
        {
            GameObject targetObj = FsmObj.Target;
            if(targetObj == null)
            {
                return Result.Failed;
            }

            Fsm fsm = targetObj.getSameComponent<Fsm>();
            if(fsm == null)
            {
                return Result.Failed;
            }

            if(string.IsNullOrEmpty(ItemID))
            {
                fsm.setCurrentState(CancelStateName);
                return Result.Failed;
            }

            GameManager.Instance.LastSelectItemID = ItemID;
            GameManager.Instance.LastSelectItemResult = Result.Failed;

            // The first match wins, so any later entry with the same ItemID is never used.
            foreach(var setting in ReactionSettings)
            {
                if(setting.ItemID == ItemID)
                {
                    fsm.setCurrentState(setting.StateName);
                    GameManager.Instance.LastSelectItemResult = setting.Result;
                    return setting.Result;
                }
            }

            if (IsAllItemSuccess == true)
            {
                // This path leaves the FSM state unchanged and LastSelectItemResult at Failed.
                return Result.Success;
            }
            
            fsm.setCurrentState(FailedStateName);
            return ItemSelectReaction.Result.Failed;
        }

        /// <summary>
        /// Returns the ItemID of the first Success entry in list order, or null when none has
        /// Success.
        /// </summary>
        public string getSuccessReactionItem()
        {
            foreach (var setting in ReactionSettings)
            {
                if (setting.Result == Result.Success)
                {
                    return setting.ItemID;
                }
            }
            return null;
        }

        [Description("リアクション設定")]
        public class ReactionSetting
        {
            /// <summary>
            /// Supplies choices to the ItemID editor selector and is not saved.
            /// </summary>
            [IgnoreDataMember]
            [Browsable(false)]
            public List<string> ItemIDNames
            {
                get
                {
                    return ItemManager.ItemDataIDNames;
                }
            }

            [Description("遷移させるステート名")]
            public string StateName;

            [TextEnumSelector("ItemIDNames")]
            [Description("イベントで選択されたアイテムID")]
            public string ItemID = "NoName";

            [Description("アイテム選択の結果")]
            public Result Result = Result.Success;
        }

        public enum Result
        {
            Success,
            Failed,
        }
    }
}
