/*
 * Opens or ends the credits through CreditsManager in one step: start picks the call from
 * ActionType and ends the action immediately, so update has nothing to do.
 */
using System;
using via;
using via.fsm;
using via.attribute;


namespace app.fsm{
    [DisplayName("appFsm.OpenCloseCreditsScene")]
    public class OpenCloseCreditsScene : via.fsm.Action
    {
        #region 定数

        public enum Action
        {
            Open = 0,
            End = 1,
        }

        #endregion


        #region フィールド

        /// <summary>
        /// The default 0 is Action.Open; any other value than Open or End makes start only end the
        /// action.
        /// </summary>
        public Action ActionType = 0;

        #endregion


        #region Action用メソッド

        public override void start(ActionArg arg)
        {
            if (ActionType == Action.Open)
            {
                CreditsManager.Instance.openCredits();
            }
            else if (ActionType == Action.End)
            {
                CreditsManager.Instance.endCredits();
            }

            // 1回で良いので、即終了させる。
            arg.notifyActionEnd();
        }

        // 常に呼ばれる処理を記述(1フレームごと)
        public override void update(ActionArg arg)
        {
        }

        #endregion
    }
}
