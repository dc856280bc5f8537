/*
 * Checks a global integer user variable against CompareNum once, when the action starts. The
 * action ends on a match and fails otherwise; there is no per-frame update.
 */
using System;
using via;
using via.fsm;
using via.attribute;

namespace app.fsm
{
    [FsmDisplayName("IntTest Type={NumCompareType} Num={CompareNum}")]
    [DisplayName("appFsm.IntTest")]
    public class IntTest : via.fsm.Action
    {
        [Description("比較されるIntフラグ(U32,UInt32)")]
        [GlobalUserDataId]
        public Guid IntFlag;

        [Description("比較する数")]
        public int CompareNum = 1;
        public enum CompareType
        {
            Equal,
            LessThan,
            GreaterThan,
        };
        [Description("比較タイプ\nEqual=イコール、LessThan=以下、GreaterThan=以上")]
        public CompareType NumCompareType = CompareType.GreaterThan;

        public override void start(ActionArg arg)
        {
            setInit(arg);
        }
        private void setInit(ActionArg arg)
        {
            bool isSuccess = false;
            // An empty IntFlag skips the lookup and leaves isSuccess false, so the action fails.
            if (IntFlag != Guid.Empty)
            {
                int value = GameManager.getFsmGlobalIntValueId(IntFlag, GameManager.getUserVariablesHub(arg));

                switch (NumCompareType)
                {
                    case CompareType.Equal:         isSuccess = (CompareNum == value);  break;
                    // LessThan passes when the stored value is at most CompareNum; e.g. CompareNum
                    // 3 passes for 2 or 3 and fails for 4. GreaterThan is the mirror and passes
                    // for values of at least CompareNum.
                    case CompareType.LessThan:      isSuccess = (CompareNum >= value);  break;
                    case CompareType.GreaterThan:   isSuccess = (CompareNum <= value);  break;
                    default:    debug.errorLine("対応していない比較タイプ！[" + NumCompareType + "]"); break;
                }
            }
            if (isSuccess)  arg.notifyActionEnd();
            else            arg.notifyActionFailed();
        }
    }
}
