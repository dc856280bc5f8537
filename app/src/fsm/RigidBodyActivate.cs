/*
 * Finds a target object, first through the GameObjectRef and otherwise by character ID and
 * container. It then calls startActivate on the object's RigidBodyDynamics component and ends the
 * action once that succeeds. Start makes the first attempt, and update repeats the lookup only
 * while no object has been found, so a target that appears later is still activated.
 */
namespace app.fsm
{
    [via.attribute.DisplayName("appFsm.RigidBodyActivate")]
    public class RigidBodyActivate : via.fsm.Action
    {
        //=======================================================
        public via.GameObjectRef GameObj;
        protected via.GameObject GameObjObj;

        [via.attribute.DataMemberAttribute()]
        private ObjectID GameObjID = new ObjectID();

        [via.attribute.DataMemberAttribute()]
        private ObjectManager.SelectableContainerObjectName GameObjContainer = new ObjectManager.SelectableContainerObjectName();

        [via.attribute.DescriptionAttribute("アクティベートのOnOff")]
        public bool Activate = true;
        //=======================================================

        private app.Havok.RigidBodyDynamics rigidbody;

        public override void start(via.fsm.ActionArg arg)
        {
            setInit(arg);
        }
        public override void update(via.fsm.ActionArg arg)
        {
            if (arg.DoneAction)
            {
                return;
            }
            if (GameObjObj == null)
            {
                setInit(arg);
            }
        }
        private void setInit(via.fsm.ActionArg arg)
        {
            GameManager.getGameObject(GameObj, ref GameObjObj);
            // The character lookup is the fallback used only when the reference gives no object;
            // if both fail, GameObjObj stays null and update retries.
            if (GameObjObj == null)
            {
                GameManager.getCharacter(GameObjID, GameObjContainer, ref GameObjObj);
            }
            if (GameObjObj != null)
            {
                // RigidBodyDynamics
                this.rigidbody = GameObjObj.getComponent<app.Havok.RigidBodyDynamics>();
                if (this.rigidbody != null)
                {
                    this.rigidbody.startActivate();
                    arg.notifyActionEnd();
                }
                else
                {
                    // Once an object has been found, update no longer calls setInit, so a missing
                    // component is reported here rather than retried.
                    via.debug.errorLine("RigidBodyDynamicsのコンポーネントが無い！！ " + arg.OwnerGameObject.Name);
                }
            }
        }
    }
}
