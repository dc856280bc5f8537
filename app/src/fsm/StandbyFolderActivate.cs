/*
 * Applies one of four operations to standby folder StandbyNo through the GameManager singleton,
 * then ends the action in the same call.
 */
using via;
using via.fsm;
using via.attribute;

namespace app.fsm;

/// <summary>
/// FSMからスタンバイ済みフォルダの状態を制御する
/// </summary>
[DisplayName("appFsm.StandbyFolderActivate")]
public class StandbyFolderActivate : Action {
    public enum ParamType {
        Activate,
        Deactivate,
        StandbyOn,
        StandbyOff,
    }

    /// <summary>
    /// アクティビティ
    /// </summary>
    public GameManager.StandbyFolderNo StandbyNo;
    /// <summary>
    /// アクティビティ
    /// </summary>
    public ParamType ActivateParam = ParamType.Activate;

    public override void start(ActionArg arg) {
        // Activate and Deactivate call their own GameManager methods. StandbyOn and StandbyOff
        // share setStandbyFolderStandby, passing true or false. Any other value only ends the
        // action.
        switch (ActivateParam) {
            case ParamType.Activate:
                SingletonBehavior<GameManager>.Instance.activateStandbyFolder(StandbyNo);
                break;
            case ParamType.Deactivate:
                SingletonBehavior<GameManager>.Instance.deactivateStandbyFolder(StandbyNo);
                break;
            case ParamType.StandbyOn:
                SingletonBehavior<GameManager>.Instance.setStandbyFolderStandby(StandbyNo, true);
                break;
            case ParamType.StandbyOff:
                SingletonBehavior<GameManager>.Instance.setStandbyFolderStandby(StandbyNo, false);
                break;
        }
        arg.notifyActionEnd();
    }
}
