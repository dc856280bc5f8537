/*
 * Stops the Wwise container trigger named by TriggerId on the resolved target and ends the action.
 * The reference's target is passed by ref to getCharacter with the ID and container. A null
 * TriggerId, target or component returns before stopping anything.
 */
using via;
using via.attribute;
using via.fsm;

namespace app.fsm;
/// <summary>
/// コンテナの再生を止める
/// </summary>
[DisplayName("Wwise.StopPlayContainer")]
public class StopPlayContainer : Action {
	[DataMember]
	private ObjectID TargetID = new ObjectID();

	[DataMember]
	private ObjectManager.SelectableContainerObjectName TargetContainer = new ObjectManager.SelectableContainerObjectName();

	public GameObjectRef Target;

	public string TriggerId;

	public override void start(ActionArg arg) {
		var targetObj = Target.Target;
		GameManager.getCharacter(TargetID, TargetContainer, ref targetObj);

		if (targetObj == null || TriggerId == null) {
			return;
		}

		var comp = targetObj.getComponent<WwiseContainerApp>();
		if (comp == null) {
			return;
		}
		comp.stopTriggered(TriggerId);
		arg.notifyActionEnd();
	}
}
