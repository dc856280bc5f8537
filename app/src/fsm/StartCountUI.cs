/*
 * Starts a countdown on a UI object that holds both a UIEachDigitLabel and a UITimer.
 * _IsTargetInventory chooses the object: either the first inventory item matching
 * _TargetItemDataID or the directly set GameObject. If the object itself lacks the two behaviours,
 * its direct children are tried in order, and the first child with both is used. A failure is
 * logged, but the action always ends in start.
 */
using via;
using via.attribute;
using via.fsm;

namespace app.fsm;

/// <summary>
/// 指定したUIにカウントダウンを開始させるアクション
/// </summary>
[DisplayName("appFsm.StartCountUI")]
public class StartCountUI : Action {
    /// <summary>
    /// ターゲットのアイテムデータID
    /// </summary>
    [DataMember]
    [DynamicBrowsable("_IsTargetInventory", true)]
    [Description("ターゲットのアイテムデータID")]
    private string _TargetItemDataID = "";

    /// <summary>
    /// UIのゲームオブジェクト
    /// </summary>
    [DataMember]
    [DynamicBrowsable("_IsTargetInventory", false)]
    [Description("UIのビヘイビアが入っているGameObject")]
    private GameObjectRef _TargetGameObj = new GameObjectRef();

    /// <summary>
    /// カウント開始値
    /// </summary>
    [DataMember]
    [Description("カウント開始値")]
    private float _CountStartValue = 10;

    /// <summary>
    /// インベントリのアイテムが対象？
    /// チェックOFFの場合はGameObject直指定。
    /// </summary>
    [DataMember]
    [Description("インベントリのアイテムが対象？チェックOFFの場合はGameObject直指定。")]
    private bool _IsTargetInventory = false;

    public override void start(ActionArg arg) {
        // Stays true unless a countdown actually starts, including when no target object is found.
        bool isErrored = true;

        var targetObj = getTargetGameObj();
        if (targetObj != null) {
            if (!startCount(targetObj)) {
                foreach (var child in targetObj.Transform.Children) {
                    if (child == null) {
                        continue;
                    }
                    if (startCount(child.GameObject)) {
                        isErrored = false;
                        break;
                    }
                }
            } else {
                isErrored = false;
            }
        }
        if (isErrored) {
            debug.errorLine(arg.OwnerGameObject, "対象のGameObject/ビヘイビア(UIEachDigitLabel/UITImer)が見つかりませんでした。指定されたUIのカウントダウン開始に失敗しました。");
        }
        arg.notifyActionEnd();
    }

    private bool startCount(GameObject gameObj) {
        if (gameObj != null) {
            var targetLabelComp = gameObj.getComponent<UIEachDigitLabel>();
            var targetTimerComp = gameObj.getComponent<UITimer>();
            // Both behaviours are required. With either missing nothing is opened, and returning
            // false lets the caller try the next child.
            if (targetLabelComp && targetTimerComp) {
                // カウントダウン開始
                targetLabelComp.open();
                targetLabelComp.IsEnabelLabelUpdate = true;
                // The label is opened and allowed to update before the timer starts from
                // _CountStartValue, which is 10 by default.
                targetTimerComp.startCount(_CountStartValue);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// ターゲットになっているゲームオブジェクトを取得する
    /// </summary>
    /// <returns></returns>
    private GameObject getTargetGameObj() {
        if (_IsTargetInventory) {
            var plInventory = Inventory.getActivePlayerInventory();
            if (plInventory == null) {
                return null;
            }

            // Only the first match is used; a null or empty list yields no target.
            var itemList = plInventory.findItems(_TargetItemDataID, true);
            if (itemList == null || itemList.Count == 0) {
                return null;
            }
            return itemList[0].GameObject;

        } else {
            return _TargetGameObj.Target == null ? null : _TargetGameObj.Target;
        }
    }
}
