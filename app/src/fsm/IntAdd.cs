/*
 * A flow-machine action that adds AddNum to a global int variable found by ID. It reads and writes
 * the value through the owner's user variables hub, then ends.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.userdata;

namespace app.fsm
{
    /// <summary>
    /// GlobalUserDataで足し算
    /// コンテンツが被らないように分けておく
    /// </summary>
    [DisplayName("appFsm.IntAdd")]
    [FsmDisplayName("IntAdd AddNum={AddNum}")]
    public class IntAdd : via.fsm.Action
    {
        [GlobalUserDataId, Description("計算されるIntフラグ(u32,Uint32)")]
        public Guid IntFlag;

        [Description("加算する数")]
        public int AddNum = 1;

        public override void start(ActionArg arg)
        {
            setInit(arg);
        }

        private void setInit(ActionArg arg)
        {
            if (IntFlag != Guid.Empty)
            {
                int intValue = GameManager.getFsmGlobalIntValueId(IntFlag, GameManager.getUserVariablesHub(arg));
                // The step is read, add, write: a stored 3 with AddNum 1 becomes 4, and a negative
                // AddNum subtracts. An empty ID skips the change, but the action still ends.
                intValue += AddNum;
                GameManager.setFsmGlobalIntValueId(IntFlag, intValue, GameManager.getUserVariablesHub(arg));
            }

            arg.notifyActionEnd();
        }
    }

}
