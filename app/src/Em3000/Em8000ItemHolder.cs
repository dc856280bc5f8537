/*
 * Switches a held prop between the live item and its replica: setItemActivation resolves both
 * objects through setup on every call, then draws exactly one of them. Activating the item also
 * snaps it to the replica's position, rotation and scale, so it appears where the replica was. The
 * item comes from MyObjectItemRef or, when that reference is empty, from a Prop-group lookup by
 * NameCrest; the replica comes from MyObjectRefReplica.
 */
using via;
using via.attribute;
using via.behaviortree;
using via.motion;

namespace app.Em3000
{
    [UpdateOrder(120)]
    public class
        Em8000ItemHolder
            : DoomsBehavior
    {
        #region public methods properties

        public bool
            IsSuccessSetup
        {
            // True only when the most recent setItemActivation call found both the item and the
            // replica.
            get;private set;
        }

        public bool
            IsConstItemToReplica
        {
            // Holds the last activation flag that got past setup; when true, the item's transform
            // was copied from the replica.
            get;private set;
        }

        public GameObject
            ObjReplica
        {
            get
            {
                // Prefers the replica cached by setup, and falls back to the serialized
                // reference's target while nothing is cached.
                if (MyObjectReplica != null)
                    return MyObjectReplica;
                
                else
                    return MyObjectRefReplica.Target;
            }
        }

        public bool
            setItemActivation(bool activation)
        {
            // Setup runs again on every call, so the item is looked up afresh each time; on
            // failure neither object's flags change and false is returned.
            IsSuccessSetup
                = setup();

            if (!IsSuccessSetup)
            {
                debug.errorLine("[Em8000ItemHolder][setItemActivation]IsSuccessSetup is false !!");
                return false;
            }

            MyObjectItem.UpdateSelf
                = activation;

            MyObjectItem.DrawSelf
                = activation;

            MyObjectReplica.DrawSelf
                = !activation;

            IsConstItemToReplica
                = activation;

            if (IsConstItemToReplica)
            {
                MyObjectItem.Transform.Position
                    = MyObjectReplica.Transform.Position;

                MyObjectItem.Transform.Rotation
                    = MyObjectReplica.Transform.Rotation;

                MyObjectItem.Transform.LocalScale
                    = MyObjectReplica.Transform.LocalScale;
            }

            return true;
        }
        #endregion

        #region private called methods

        private bool
            setup()
        {
            if (ObjectManager.Instance == null)
                return false;

            if (MyObjectItemRef.IsEmpty)
            {
                GameObject tmp
                    = ObjectManager.Instance.findObject(new ObjectID(Group.Prop, NameCrest));

                MyObjectItem
                    = tmp;
            }

            else
                MyObjectItem
                        = MyObjectItemRef.Target;

            if (MyObjectItem == null)
            {
                debug.errorLine("[Em8000ItemHolder][setup]MyObjectItem is null !!");
                return false;
            }

            // An empty replica reference keeps whatever replica an earlier setup cached, so setup
            // fails here only if none was ever found.
            if (!MyObjectRefReplica.IsEmpty)
                MyObjectReplica
                    = MyObjectRefReplica.Target;

            if (MyObjectReplica == null)
            {
                debug.errorLine("[Em8000ItemHolder][setup]MyObjectReplica is null !!");
                return false;
            }

            return true;
        }
        #endregion

        #region private parameters

        [DescriptionAttribute(@"保持するアイテム")]
        [DataMember]
        GameObjectRef MyObjectItemRef;

        [DescriptionAttribute(@"アイテムのレプリカ")]
        [DataMember]
        GameObjectRef MyObjectRefReplica;

        string NameCrest = @"sm2011_TripleCrest01C";

        GameObject MyObjectItem;

        GameObject MyObjectReplica;

        #endregion
    }
}
