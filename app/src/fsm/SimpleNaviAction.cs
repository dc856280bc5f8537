/*
 * Points a SimpleNaviMove component at a target object, requests navigation and keeps the
 * component in MainComp. Each update ends the action once IsComplate is true. Empty references,
 * unresolved targets or a missing component end the action in start.
 */
using via;
using via.fsm;
using via.attribute;
using via.navigation;
using via.physics;
using app;

namespace app.fsm;
/// <summary>
/// SimpleNaviNPCを指定してターゲットを追尾させる
/// </summary>
public class SimpleNaviAction : Action {
	public GameObjectRef NaviChar;
	public GameObjectRef TargetObject;
	private SimpleNaviMove MainComp;

	public override void start(ActionArg arg) {
		if (NaviChar.IsEmpty || TargetObject.IsEmpty) {
			arg.notifyActionEnd();
		}

		if (NaviChar.Target != null && TargetObject.Target != null) {
			var simpleNaviMove = NaviChar.Target.getComponent<SimpleNaviMove>();
			if (simpleNaviMove != null) {
				simpleNaviMove.setNavigationTarget(TargetObject.Target);
				simpleNaviMove.requestNavigation();
				MainComp = simpleNaviMove;
			} else {
				arg.notifyActionEnd();
			}

		} else {
			arg.notifyActionEnd();
		}
	}

	public override void update(ActionArg arg) {
		if (arg.DoneAction) {
			return;
		}

		if (MainComp != null) {
			if (MainComp.IsComplate == true) {
				arg.notifyActionEnd();
			}
		}
	}
}
