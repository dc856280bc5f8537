/*
 * Asks MenuManager to close the one-line tutorial for MessageID when the action starts, then ends
 * the action in the same call. It does not wait for the tutorial to disappear.
 */
using app;
using System;
using via;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// チュートリアル終了
    /// </summary>
    [DisplayName("appFsm.EndTutorial")]
#pragma warning disable 0659
    public class EndTutorial : via.fsm.Action
    {
        /// 終了させるチュートリアルのメッセージID。指定無しで問答無用でチュートリアルを消す。
        [MessageId]
        [Description("終了させるチュートリアルのメッセージID。指定無しで問答無用でチュートリアルを消す。")]
        public Guid MessageID = Guid.Empty;


        // =================================================
        /// スタート時
        /// @param arg FSMアクション情報
        public override void start(via.fsm.ActionArg arg)
        {
            // MenuManager.Instance is used without a null check, so it must exist when this runs.
            MenuManager.Instance.closeTutorial_OneLine(MessageID);
            arg.notifyActionEnd();
        }
    }
}
