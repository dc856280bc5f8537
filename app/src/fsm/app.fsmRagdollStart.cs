/*
 * Switches a character into ragdoll state: it finds the target object, takes its RagdollCharacter
 * component, starts the ragdoll and ends the action at once. The object is looked up through the
 * GameObjectRef first, then by ID and container. update repeats the lookup each frame only while
 * no object has been found.
 */
using via;
using via.fsm;
using via.attribute;
using app.Havok;

namespace app.fsm
{
    [DisplayName("appFsm.RagdollStart")]
    public class RagdollStart : Action
    {
        [DataMember]
        private ObjectID GameObjID = new ObjectID();

        [DataMember]
        private ObjectManager.SelectableContainerObjectName GameObjContainer = new ObjectManager.SelectableContainerObjectName();


        public GameObjectRef GameObj;
        protected GameObject GameObjObj;




        private RagdollCharacter ragdoll;

        public override void start(ActionArg arg)
        {
            setInit(arg);
        }

        public override void update(ActionArg arg)
        {
            if (arg.DoneAction)
            {
                return;
            }
            if (GameObjObj == null)
            {
                setInit(arg);
                return;
            }
        }

        private void setInit(ActionArg arg)
        {
            // The ID and container lookup runs only when the reference yields nothing.
            GameManager.getGameObject(GameObj, ref GameObjObj);
            if (GameObjObj == null)
            {
                GameManager.getCharacter(GameObjID, GameObjContainer, ref GameObjObj);
            }

            if (GameObjObj != null)
            {
                ragdoll = GameObjObj.getComponent<RagdollCharacter>();
                if (ragdoll != null)
                {
                    ragdoll.startRagdoll();
                    arg.notifyActionEnd();
                    return;
                }
                else
                {
                    // The action keeps running here, and update does not retry because the object
                    // is already resolved.
                    via.debug.errorLine("RagdollCharacterのコンポーネントが無い！！ " + arg.OwnerGameObject.Name);
                }
            }
        }
    }
}
