/*
 * Compares the player's total stack count of ItemID against Num on every update, not at start. A
 * match ends the action when IsSuccessActionEnd is set and raises up to two global bool flags, one
 * by Guid and one by name; a mismatch fails the action. With IsSuccessActionEnd off, the action is
 * not ended here, so the flags are set again on each update while the condition holds.
 */
using System;
using via;
using via.fsm;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// アイテムが指定した個数がインベントリに入っているかテスト
    /// </summary>
    [DisplayName("appFsm.ItemTest")]
    public class ItemTest : via.fsm.Action
    {
        [Description("チェックするアイテムID（文字列）")]
        public string ItemID;

        [Description("チェックする個数")]
        public int Num = 1;

        public enum CompareType
        {
            Equal,      // イコール
            LessThan,   // 以下
            GreaterThan,    // 以上
        };
        [Description("個数の比較タイプ\nEqual=イコール、LessThan=以下、GreaterThan=以上")]
        public CompareType NumCompareType = CompareType.GreaterThan;

        public bool IsSuccessActionEnd = true;
        [GlobalUserDataId]
        public Guid SuccessEndFsmBoolId = Guid.Empty;
        public string SuccessEndFsmBool = "";

        public override void start(ActionArg arg)
        {
        }
        public override void update(ActionArg arg)
        {
            itemTestSub(arg);
        }

        private bool itemTestSub(ActionArg arg)
        {
            // With no player or no Inventory, the count stays 0; e.g. Equal with Num 0 then
            // succeeds.
            int itemNum = 0;
            GameObject gobj = GameManager.getPlayer();
            if (gobj != null)
            {
                Inventory inventory = null;
                inventory = gobj.getComponent<Inventory>();
                if (inventory != null)
                {
                    itemNum = inventory.getTotalStackNum(this.ItemID, false);
                }
            }

            // True here means the comparison held. LessThan passes when the count is at most Num,
            // GreaterThan when it is at least Num; e.g. Num 3 with 5 items passes GreaterThan and
            // fails LessThan.
            bool nosatisfied = false;
            switch (NumCompareType)
            {
                case CompareType.Equal:
                    nosatisfied = (Num == itemNum);
                    break;
                case CompareType.LessThan:
                    nosatisfied = (Num >= itemNum);
                    break;
                case CompareType.GreaterThan:
                    nosatisfied = (Num <= itemNum);
                    break;
                default:
                    debug.errorLine("対応していない比較タイプ！[" + NumCompareType + "]");
                    break;
            }

            if (!nosatisfied)
            {
                arg.notifyActionFailed();
                return false;
            }
            else
            {
                if (IsSuccessActionEnd)
                {
                    arg.notifyActionEnd();
                }

                // An empty SuccessEndFsmBoolId or an empty SuccessEndFsmBool skips that flag; both
                // can be set at once.
                if (SuccessEndFsmBoolId != Guid.Empty)
                {
                    GameManager.setFsmGlobalBoolValueId(SuccessEndFsmBoolId, true, GameManager.getUserVariablesHub(arg));
                }

                if (SuccessEndFsmBool != "")
                {
                    GameManager.setFsmGlobalBoolValue(SuccessEndFsmBool, true);
                }



            }
            return true;
        }

    }
}
