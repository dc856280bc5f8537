/*
 * Shows a file-only menu for the configured title message ID, then ends the FSM action either at
 * once or when the menu closes. With an empty ID no menu is opened, so a waiting action ends on
 * its first update.
 */
namespace app.fsm
{
    using System;
    using via;
    using via.fsm;
    using via.attribute;

    [DisplayName("appFsm.DispFile")]
    public class DispFile : via.fsm.Action
    {
        [Description("表示するファイルのタイトルのメッセージID")]
        [MessageId]
        [DataMember]
        private Guid _DispFileMsgId = Guid.Empty;

        [Description("表示の終了を待たずにActionEndする？")]
        [DataMember]
        private bool _NoWaitActionEnd = false;

        MenuHandle _MenuHandle;

        public override void start(via.fsm.ActionArg arg)
        {
            if (_DispFileMsgId != Guid.Empty)
            {
                _MenuHandle = SingletonBehavior<MenuManager>.Instance.openFileOnlyMenu(_DispFileMsgId);

            }
            if (_NoWaitActionEnd)
            {
                _MenuHandle = null;
                arg.notifyActionEnd();
            }
        }

        public override void update(ActionArg arg)
        {
            if (!_NoWaitActionEnd)
            {
                // A null handle, as left by an empty message ID, ends the action the same way as a
                // closed menu.
                if (_MenuHandle == null || _MenuHandle.isClosed())
                {
                    _MenuHandle = null;
                    arg.notifyActionEnd();
                }
            }
        }
    }
}
