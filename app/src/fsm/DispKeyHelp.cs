/*
 * Opens a key help display for DispTime seconds through MenuManager. Unless told not to wait, it
 * ends the FSM action after its own countdown of the same length instead of asking the menu.
 */
namespace app.fsm
{
    using System;
    using via;
    using via.fsm;
    using via.attribute;

    [DisplayName("appFsm.DispKeyHelp")]
    public class DispKeyHelp : via.fsm.Action
    {
        [Description("キーヘルプ設定")]
        public KeyHelpPlayable.SettingData KeyHelpSetting = new KeyHelpPlayable.SettingData();

        [Description("表示秒数")]
        public float DispTime = 2.0f;

        [Description("キーヘルプ表示の終了を待たずにActionEndする")]
        public bool NoWaitActionEnd = false;

        private float _calcTime = 0.0f;

        public override void start(via.fsm.ActionArg arg)
        {
            SingletonBehavior<MenuManager>.Instance.openDispKeyHelpPlayable(KeyHelpSetting, DispTime);

            if (!NoWaitActionEnd)
            {
                _calcTime = DispTime;
            }
            else
            {
                arg.notifyActionEnd();
            }
        }

        public override void update(ActionArg arg)
        {
            if (!NoWaitActionEnd)
            {
                // Counts down by each frame's elapsed seconds, e.g. DispTime 2.0 at 60 frames per
                // second ends after about 120 updates.
                _calcTime -= 1.0f * via.Application.ElapsedSecond;
                if (_calcTime <= 0.0f)
                {
                    arg.notifyActionEnd();
                }
            }
        }
    }
}
