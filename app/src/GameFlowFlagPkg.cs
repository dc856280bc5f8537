using System;
using System.Collections.Generic;
using via.attribute;

namespace app
{
    /// <summary>
    /// ゲームフローの進行フラグ一式
    /// The global FSM bool flags that a GameFlowNode waits for.
    /// </summary>
    [Description("ゲームフロー進行フラグ一覧")]
    public class GameFlowFlagPkg : via.UserData
    {
        /// <summary>
        /// 使用するフラグ（グローバル変数のGUID）
        /// </summary>
        [DataMember]
        [GlobalUserDataId]
        [Description("使用するフラグ")]
        public List<Guid> UseFlags = new List<Guid>();
    }
}
