/*
 * Ends the FSM action first, then asks the player's IPlayerOrder to play the ShakeType camera
 * shake. A missing player or order only skips the shake.
 */
using via;
using via.fsm;
using via.attribute;

namespace app.fsm;

/// <summary>
/// カメラを揺らす
/// </summary>
[DisplayName("appFsm.ShakeCamera")]
public class ShakeCamera : Action {
	/// <summary>
	/// カメラの揺れタイプ
	/// </summary>
	[DataMember]
	private PlayerDefine.ExternalShakeType ShakeType;

	public override void start(ActionArg arg) {
		arg.notifyActionEnd();

		var player = GameManager.getPlayer();
		if (player == null) {
			return;
		}
		var playerOrder = player.getComponent(typeof(IPlayerOrder)) as IPlayerOrder;
		if (playerOrder == null) {
			return;
		}
		playerOrder.playShakeCamera(ShakeType);
	}
}
