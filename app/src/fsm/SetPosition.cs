/*
 * Moves a chosen game object onto the FSM owner's position and rotation, can turn it toward or
 * away from the player, and then ends the action. The target is cached in GameObjObj. start and
 * each later update retry coreAction until a target is found, so the action keeps running while
 * the object does not exist. When the target is the player, its camera is moved with it, and any
 * MovementController is warped last.
 */
namespace app.fsm;

using via;
using via.attribute;
using via.fsm;

[DisplayName("appFsm.SetPosition")]
public class SetPosition : Action {

    /// <summary>
    /// ゲームオブジェクトのゲームオブジェクト番号
    /// </summary>
    [DataMember]
    private ObjectID GameObjID = new ObjectID();

    /// <summary>
    /// ゲームオブジェクトのコンテナ名
    /// </summary>
    [DataMember]
    private ObjectManager.SelectableContainerObjectName GameObjContainer = new ObjectManager.SelectableContainerObjectName();

    public string GameObjName;

    public GameObjectRef GameObj;

    protected GameObject GameObjObj;

    /// <summary>
    /// 作動するか
    /// </summary>
    public bool SetActivate;

    public bool IsLookPlayer = false;

    public bool IsLookBackPlayer = false;

    public override void start(ActionArg arg) {
        coreAction(arg);
    }

    public override void update(ActionArg arg) {
        if (!arg.DoneAction) {
            coreAction(arg);
        }
    }

    private void coreAction(ActionArg arg) {

        // Lookup order is the reference first, then the character ID with either the name or the
        // container. A resolved reference therefore wins over the ID fields, and the name is used
        // whenever it is anything other than the empty string.
        if (GameObjObj == null) {
            GameManager.getGameObject(GameObj, ref GameObjObj);
        }
        if (GameObjObj == null) {
            if (GameObjName != "") {
                GameManager.getCharacter(GameObjID, GameObjName, ref GameObjObj);
            } else {
                GameManager.getCharacter(GameObjID, GameObjContainer, ref GameObjObj);
            }
        }

        if (GameObjObj != null) {
            GameObjObj.Transform.Position = arg.OwnerGameObject.Transform.Position;
            GameObjObj.Transform.Rotation = arg.OwnerGameObject.Transform.Rotation;

            if (GameObjObj == GameManager.getPlayer()) {
                var po = Util.getCharacterOrder<IPlayerOrder>(GameObjObj);
                if (po != null) {
                    po.setPositionWithCamera(GameObjObj.Transform.Position);
                    po.setRotationWithCamera(GameObjObj.Transform.Rotation);
                }
            }

            var pl = GameManager.getPlayer();
            if (pl != null && IsLookPlayer == true) {
                GameObjObj.Transform.lookAt(pl.Transform.Position, vec3.AxisY);
            } else if (pl != null && IsLookBackPlayer == true) {
                GameObjObj.Transform.lookAt(pl.Transform.Position, vec3.AxisY);
                var angleEuler = GameObjObj.Transform.EulerAngle;
                angleEuler.y = angleEuler.y + (float)System.Math.PI;
                GameObjObj.Transform.EulerAngle = angleEuler;
            }

            MovementController movementController = GameObjObj.getComponent<MovementController>();
            if (movementController != null) {
                movementController.warp();
            }

            arg.notifyActionEnd();
        }
    }
}
