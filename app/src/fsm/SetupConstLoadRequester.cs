/*
 * Copies EnableConst onto the AsyncLoadManager singleton's primary requester when both exist. The
 * action ends either way, so a missing manager only skips the setting.
 */
namespace app.fsm;

using via.attribute;
using via.fsm;

public class SetupConstLoadRequester : Action {
    /// <summary>
    /// ターゲットにコンストするかどうか
    /// </summary>
    [Description("ターゲットにコンストするかどうか")]
    public bool EnableConst = true;

    public override void start(ActionArg arg) {
        if (SingletonBehavior<AsyncLoadManager>.Instance != null &&
            SingletonBehavior<AsyncLoadManager>.Instance.Primary != null) {
            SingletonBehavior<AsyncLoadManager>.Instance.Primary.EnableConst = EnableConst;
        }
        arg.notifyActionEnd();
    }
}
