/*
 * Base for Em3100 FSM actions. start resolves the Em3100 object from the serialized reference,
 * falls back to an ObjectManager lookup, and caches the object's Em3100Think and status for
 * derived actions. Derived actions call base.start before using Think or Status.
 */
using System;
using via.attribute;
using via.behaviortree;
using via.fsm;
using via.userdata;
using via;

namespace app.fsm {
    public abstract class Em3100FsmActionBase : via.fsm.Action
    {
        #region field

        [DataMemberAttribute]
        GameObjectRef ObjRefEm3100;

        protected GameObject ObjEm3100;
        protected Em3100Think Think;
        protected IEm3100Status Status;

        #endregion

        #region public method
        public override void start(via.fsm.ActionArg arg)
        {
            base.start(arg);
            this.ObjEm3100 = this.ObjRefEm3100.Target;

            if (this.ObjEm3100 == null)
            {
                if (SingletonBehavior<ObjectManager>.Instance != null)
                {
                    this.ObjEm3100 = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(EnemyID.Em3100));
                }

                if (this.ObjEm3100 == null)
                {
                    debug.errorLine("[Em3100FsmActionBase]ObjEm3100 is not found !!");
                    // When neither source finds the object, Think and Status keep their previous
                    // values, which are null on a first start.
                    return;
                }
            }

            this.Think = this.ObjEm3100.getComponent<Em3100Think>();
            // Fetched as the concrete Em3100Status and held through the IEm3100Status interface.
            this.Status = this.ObjEm3100.getComponent<Em3100Status>();
        }
        #endregion



    }

} //end namespace app.fsm
