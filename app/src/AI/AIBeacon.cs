/*
 * Abstract component base for beacons attached to a GameObject. It exposes a Base position: the
 * position of an attached joint when its name resolves, otherwise the object's own position. The
 * joint is resolved on awake, or straight away when the beacon is made through createBeacon.
 */
using System.Collections.Generic;

namespace app.AI
{
    public abstract class AIBeacon : DoomsBehavior
    {
        [via.attribute.BrowsableAttribute(false)]
        [via.attribute.IgnoreDataMember]
        public string[] JointNames = HumanJoint.Name.All;

        [via.attribute.DataMember]
        private bool _IsActive = true;

        [via.attribute.DataMember]
        [via.attribute.TextEnumSelector("JointNames")]
        private string _AttachJoint;

        private via.Joint _Joint;

        /// <summary>
        /// Falls back to the object's transform position when no joint name was set or the lookup
        /// found nothing.
        /// </summary>
        public via.vec3 Base
        {
            get
            {
                if(_Joint != null)
                {
                    return _Joint.Position;
                }
                else
                {
                    return GameObject.Transform.Position;
                }
            }
        }

        public bool Active
        {
            get { return _IsActive; }
            set { _IsActive = value; }
        }

        protected override void doAwake()
        {
            base.doAwake();

            setupBase();
        }

        /// <summary>
        /// A blank name or a failed lookup returns early and leaves any earlier joint in place.
        /// </summary>
        private void setupBase()
        {
            if (string.IsNullOrWhiteSpace(_AttachJoint))
            {
                return;
            }

            var joint = GameObject.Transform.getJointByName(_AttachJoint);
            if (joint != null)
            {
                this._Joint = joint;
            }
        }

        /// <summary>
        /// The joint name is assigned only after createComponent returns, so setupBase is run again
        /// here to resolve it before the beacon is handed back.
        /// </summary>
        public static T createBeacon<T>(via.GameObject target, string attachJointName) where T: AIBeacon
        {
            var newObj = target.createComponent<T>();
            newObj._AttachJoint = attachJointName;

            newObj.setupBase();

            return newObj;
        }

        List<AIChildBeacon> BeaconHolder = new List<AIChildBeacon>();
    }
}
