/*
 * Starts the break on a MotionDestruct component with the configured MotionID, then ends the FSM
 * action. The target comes from the TargetObject reference first, and from a character lookup by
 * TargetID only when that reference does not resolve.
 */
namespace app.fsm;

using via;
using via.attribute;
using via.fsm;

[DisplayName("appFsm.SetMotionDestructBreak")]
[Description("FsmからMotionDestructを開始する")]
public class SetMotionDestructBreak : Action {
	/// <summary>
	/// 対象のGameObjectが無ければ対象のObejctIDを探す。爆破するオブジェクト
	/// </summary>
	[DataMember]
	private GameObjectRef TargetObject;

	/// <summary>
	/// MotionDestructの対象
	/// </summary>
	[DataMember]
	[Description("MotionDestructの対象")]
	private ObjectID TargetID = new ObjectID();

	/// <summary>
	/// MotionID
	/// </summary>
	[DataMember]
	[Description("MotionID")]
	private uint MotionID = 0;

	public override void start(ActionArg arg) {
		GameObject foundGameObject;
		foundGameObject = TargetObject.Target;
		if (foundGameObject == null) {
			GameManager.getCharacter(TargetID, ref foundGameObject);
			if (foundGameObject == null) {
				return;
			}
		}

		var motionDestruct = foundGameObject.getComponent<MotionDestruct>();
		if (motionDestruct == null) {
			return;
		}
		// setBreak receives the resolved object as well as MotionID, and the action is marked
		// ended only after that call.
		motionDestruct.setBreak(foundGameObject, MotionID);
		arg.notifyActionEnd();
	}
}
