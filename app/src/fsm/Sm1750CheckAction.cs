/*
 * Asks the owner's Sm1750_ActionSupport whether the limit for the isOpen case applies. A true
 * checkLimit fails the action, and false ends it normally.
 */
using via.fsm;

namespace app.fsm;

/// <summary>
/// イベント基屋でやっていた内容をFSMの内容を実行する
/// </summary>
public class Sm1750CheckAction : Action {
	/// <summary>
	/// 開ける処理かどうか
	/// </summary>
	public bool isOpen;

	public override void start(ActionArg arg) {
		var comp = arg.OwnerGameObject.getComponent<Sm1750_ActionSupport>();
		if (comp != null) {
			if (comp.checkLimit(isOpen)) {
				arg.notifyActionFailed();
			} else {
				arg.notifyActionEnd();
			}
		}
	}
}
