/*
 * FSM action that finds one game object and activates or deactivates it. start and each later
 * update retry the lookup until an object is found, and then the action ends itself. The
 * deprecated CollidersOff flag also switches off Colliders and RigidBody components on the object
 * and its children, and logs an error naming the FSM owner.
 */
using via;
using via.attribute;
using app;

namespace app.fsm {
  [via.attribute.FsmDisplayName("ActivateObject Activate={Activate}")]
  [via.attribute.DisplayName("appFsm.ActivateObject")]
  public class ActivateObject : via.fsm.Action {
    [DataMember]
    private ObjectID GameObjID = new ObjectID();
    [DataMember]
    private ObjectManager.SelectableContainerObjectName GameObjContainer = new ObjectManager.SelectableContainerObjectName();
    [via.attribute.Browsable(false)]
    public string GameObjName;
    public GameObjectRef GameObj;
    protected GameObject GameObjObj;

    public bool Activate;

    [via.attribute.Description("このオプションは廃止します。\nコリジョンのOnOffは「CollidersEnable」アクションを使用してください。")]
    [via.attribute.ReadOnly(true)]
    public bool CollidersOff;

    public override void start(via.fsm.ActionArg arg) {
      coreAction(arg);
    }
    /// <summary>
    /// DoneAction stops further lookups once the action has ended.
    /// </summary>
    public override void update(via.fsm.ActionArg arg) {
      if (arg.DoneAction) {
        return;
      }
      coreAction(arg);
    }
    
    private void coreAction(via.fsm.ActionArg arg) {
      // Lookup order: the GameObj reference first, then by ID with GameObjName when that is set,
      // otherwise with the container selection.
      GameManager.getGameObject(this.GameObj, ref this.GameObjObj);

      if (this.GameObjObj == null) {
        if (GameObjName != "") {
          GameManager.getCharacter(GameObjID, GameObjName, ref GameObjObj);
        }
        else {
          GameManager.getCharacter(GameObjID, GameObjContainer, ref GameObjObj);
        }
      }

      if (this.GameObjObj != null) {
        if (CollidersOff) {
          debug.errorLine("ActivateObjectのCollidersOff指定は廃止します。  "+arg.OwnerGameObject.Name);
          debug.errorLine("コリジョンのOnOffは「CollidersEnable」アクションを使用してください。");
          // Collidersがあればオンオフする
          var collder = GameObjObj.getComponent<via.physics.Colliders>();
          if (collder != null) {
            collder.Enabled = false;
          }
          // Children are handled apart from the object's own component, and each list is skipped
          // when null or empty.
          var coldersChild = Util.getComponentsInChildren<via.physics.Colliders>(GameObjObj);
          if (coldersChild != null && coldersChild.Length > 0) {
            foreach (var childCollder in coldersChild) {
              childCollder.Enabled = false;
            }
          }
          // RigidBodyがあればオンオフする
          var rigid = GameObjObj.getComponent<via.havok.RigidBody>();
          if (rigid != null) {
            rigid.Enabled = false;
          }
          var rigidsChild = Util.getComponentsInChildren<via.havok.RigidBody>(GameObjObj);
          if (rigidsChild != null && rigidsChild.Length > 0) {
            foreach (var childRigid in rigidsChild) {
              childRigid.Enabled = false;
            }
          }
          Util.setActive(this.GameObjObj, Activate);
        }
        else {
          Util.setActive(this.GameObjObj, Activate);
        }
        // Reached only once an object is found. If none is found, the action keeps running and
        // update tries again.
        arg.notifyActionEnd(); // 即座に終わる
      }
    }
  }
}
