/*
 * Sets the player's return state from an FSM action. The owner object comes from the MotFsm base
 * class, its IPlayerOrder is fetched, and ReturnState is passed on. Any missing step returns
 * quietly.
 */
namespace app.fsm;

using via;
using via.attribute;
using via.fsm;

/// <summary>
/// プレイヤーの復帰ステートを指定する
/// ※対象は自動取得
/// </summary>
[DisplayName("MotFsm.SetPlayerReturnState")]
public class SetPlayerReturnState : MotFsmActionBase {

    /// <summary>
    /// 復帰ステート
    /// </summary>
    [DataMember]
    [Description("復帰ステート")]
    private PlayerDefine.ReturnState ReturnState;

    /// <summary>
    /// fsm開始時にコールされる。
    /// 1回のみの処理はここに書く
    /// </summary>
    public override void start(ActionArg arg) {
        var targetObj = getOwnerObject(arg);
        if (targetObj == null) {
            return;
        }
        var playerOrder = Util.getCharacterOrder<IPlayerOrder>(targetObj);
        if (playerOrder == null) {
            return;
        }
        playerOrder.setReturnState(ReturnState);
    }
}
