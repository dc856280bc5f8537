/*
 * Resolves a target object by reference, or by character ID and container, then writes the chosen
 * skip-hit flags onto its RigidBodyDestruct component. It can also request a break, and it ends
 * the action once the component is found. Update repeats the lookup only while the object is still
 * unresolved.
 */
namespace app.fsm
{
    [via.attribute.DisplayName("appFsm.RigidBodyDestractSet")]
    [via.attribute.DescriptionAttribute("RigidBodyDestructのパラメーターをセット")]
    public class RigidBodyDestractSet : via.fsm.Action
    {
        //=======================================================
        public via.GameObjectRef GameObj;

        protected via.GameObject GameObjObj;

        [via.attribute.DataMemberAttribute()]
        private ObjectID GameObjID = new ObjectID();

        [via.attribute.DataMemberAttribute()]
        private ObjectManager.SelectableContainerObjectName GameObjContainer = new ObjectManager.SelectableContainerObjectName();

        public bool IsSkipHitRay_On; // レイヒットによる破壊拒否／ON
        public bool IsSkipHitRay_Off; // レイヒットによる破壊拒否／OFF 

        public bool IsSkipHitSphere_On; // 球体ヒットによる破壊拒否／ON
        public bool IsSkipHitSphere_Off; // 球体ヒットによる破壊拒否／OFF

        public bool Break; // 物理破壊をリクエスト
        //=======================================================

        private app.Havok.RigidBodyDestruct rigidbody;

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
            if (GameObjObj == null)
            {
                GameManager.getCharacter(GameObjID, GameObjContainer, ref GameObjObj);
            }
            if (GameObjObj != null)
            {
                this.rigidbody = GameObjObj.getComponent<app.Havok.RigidBodyDestruct>();
                if (this.rigidbody != null)
                {
                    // Each On/Off pair is applied On first, then Off. If both are set, the flag
                    // ends up false; if neither is set, the component keeps its current value.
                    if (this.IsSkipHitRay_On)
                    {
                        this.rigidbody.IsSkipHitRay = true;
                    }
                    if (this.IsSkipHitRay_Off)
                    {
                        this.rigidbody.IsSkipHitRay = false;
                    }
                    if (this.IsSkipHitSphere_On)
                    {
                        this.rigidbody.IsSkipHitSphere = true;
                    }
                    if (this.IsSkipHitSphere_Off)
                    {
                        this.rigidbody.IsSkipHitSphere = false;
                    }
                    if (this.Break)
                    {
                        // The break request is sent only after the skip flags are written. It
                        // passes the Y axis for both vector arguments, the object's current
                        // position, the target itself, and zero.
                        this.rigidbody.setBreak(via.vec3.AxisY, GameObjObj.Transform.Position, via.vec3.AxisY, GameObjObj, 0);
                    }

                    arg.notifyActionEnd();
                }
                else
                {
                    // A found object without the component is logged here and, because GameObjObj
                    // is no longer null, is not looked up again.
                    via.debug.errorLine("RigidBodyDestructのコンポーネントが無い！！ " + arg.OwnerGameObject.Name);
                }

            }
        }
    }
}
