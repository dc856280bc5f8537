/*
 * Opens the pharmacy dictionary menu; by default it keeps the handle and ends the action in update
 * once the menu is closed, otherwise it ends right after opening.
 */
using System;
using via;
using via.fsm;
using via.attribute;


namespace app.fsm
{
    // 薬の辞典のメニュー
    [DisplayName("appFsm.OpenMenuPharmacyDict")]
    public class OpenMenuPharmacyDict : via.fsm.Action
    {
        [DataMember]
        [Description("メニューが閉じられるまでActionEndを待つ？チェック無しの場合はメニュー開くと同時にActionEndが来る。")]
        private bool _IsActionEndWaitCloseMenu = true;

        private MenuHandle _MenuHandle;

        public override void start(ActionArg arg)
        {
            // The handle isn't checked for null here; when waiting, a null handle is stored and
            // isCloseMenu treats it as closed on the next update.
            MenuHandle handle = MenuManager.Instance.openPharmacyDictionary();
            if (_IsActionEndWaitCloseMenu == true)
            {
                _MenuHandle = handle;
            }
            else
            {
                arg.notifyActionEnd();
            }
        }

        public override void update(ActionArg arg)
        {
            if (isCloseMenu() == true)
            {
                _MenuHandle = null;
                arg.notifyActionEnd();
            }
        }

        private bool isCloseMenu()
        {
            if (_MenuHandle == null)
            {
                return true;
            }

            return _MenuHandle.isClosed();
        }

    }
}
