/*
 * Turns one command chosen in the inspector into a single request to the async load manager for
 * the scene folder named by ControlKey, then ends the FSM action within the same start call. The
 * two standby commands share one manager method and differ only in the boolean they pass, and the
 * two activate commands do the same. Load and unload pass just the key.
 */
namespace app
{
    public class SceneFolderCtrlRequester : via.fsm.Action
    {
        public enum ControlTypeEnum
        {
            /// <summary>
            /// None matches no case in start, so the action ends without sending any request.
            /// </summary>
            None,            
            Standby_True,    //待機状態にする。
            Standby_False,   //待機状態をやめる。
            Activate,        // アクティベートする
            deActivate,      // デアクティベートする
            Load,            // ロードする
            UnLoad,          // アンロードする
        }

        [via.attribute.DescriptionAttribute("制御対象の名前（SceneFolderControlのPropertyに記載）")]
        public string ControlKey;
        [via.attribute.DescriptionAttribute("制御コマンド")]
        public ControlTypeEnum ControlType;

        public override void start(via.fsm.ActionArg arg)
        {
            // Without a manager instance there is nothing to send the request to, so the switch is
            // skipped.
            if(AsyncLoadManager.Instance == null)
            {
                return;
            }
            switch(ControlType)
            {
                case ControlTypeEnum.Standby_True:
                    AsyncLoadManager.Instance.requestStandby(ControlKey, true);
                    break;
                case ControlTypeEnum.Standby_False:
                    AsyncLoadManager.Instance.requestStandby(ControlKey, false);
                    break;
                case ControlTypeEnum.Activate:
                    AsyncLoadManager.Instance.requestActivate(ControlKey, true);
                    break;
                case ControlTypeEnum.deActivate:
                    AsyncLoadManager.Instance.requestActivate(ControlKey, false);
                    break;
                case ControlTypeEnum.Load:
                    AsyncLoadManager.Instance.requestLoad(ControlKey);
                    break;
                case ControlTypeEnum.UnLoad:
                    AsyncLoadManager.Instance.requestUnLoad(ControlKey);
                    break;
            }
            arg.notifyActionEnd();
        }
    }
}
