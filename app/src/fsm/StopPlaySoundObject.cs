/*
 * Stops playback on the resolved target's WwiseSoundObjectApp and ends the action. The reference's
 * target is handed by ref to getCharacter with TargetID and TargetContainer. A missing target or
 * component returns before stopping anything.
 */
using via;
using via.attribute;
using via.fsm;

namespace app.fsm;
/// <summary>
/// 音を止める
/// </summary>
[DisplayName("Wwise.StopPlaySoundObject")]
public class StopPlaySoundObject : Action {
	[DataMember]
	private ObjectID TargetID = new ObjectID();

	[DataMember]
	private ObjectManager.SelectableContainerObjectName TargetContainer = new ObjectManager.SelectableContainerObjectName();

	/// <summary>
	/// ターゲットのゲームオブジェクト
	/// </summary>
	public GameObjectRef Target;

	public override void start(ActionArg arg) {
		var targetObj = Target.Target;
		GameManager.getCharacter(TargetID, TargetContainer, ref targetObj);

		if (targetObj == null) {
			return;
		}

		var comp = targetObj.getComponent<WwiseSoundObjectApp>();
		if (comp == null) {
			return;
		}

		comp.stopPlay();
		arg.notifyActionEnd();
	}
}
