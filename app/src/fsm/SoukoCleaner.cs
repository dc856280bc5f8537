/*
 * In start, destroys the objects Util.findChildren returns for targetName under the first object
 * tagged Souko, then ends the action on the first update. Nothing is destroyed when no object
 * carries the tag.
 */
using via;
using via.attribute;
using via.fsm;

namespace app.fsm;

/// <summary>
/// 2.5章だけの機能
/// 搬入口の要素を片付ける
/// </summary>
public class SoukoCleaner : Action {
	public string targetName = "";

	public override void start(ActionArg arg) {
		base.start(arg);

		var taggedObjects = ObjectManager.findObjectListWithTag("Souko");
		if(taggedObjects.Count > 0) {
			var baseObj = taggedObjects[0];
			var objArray = Util.findChildren(baseObj, targetName);
			foreach (var target in objArray) {
				GameObject.destroy(target);
			}
		}
	}

	public override void update(ActionArg arg) {
		base.update(arg);

		// すぐに終了
		arg.notifyActionEnd();
	}
}
