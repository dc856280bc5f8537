/*
 * Builds rings of action point beacons around named joints of this GameObject when it awakes, one
 * ring per serialized directive. Each ring's points are spaced evenly over 360 degrees and
 * registered with the inherited holder list. findBeacons later filters that list by beacon type.
 */
using System;
using System.Collections.Generic;

namespace app.AI
{
    public class AIActionPointHolder : AIBeaconHolder
    {
        [via.attribute.DataMember]
        private List<AroundDirective> aroundDirective = new List<AroundDirective>();

        /// <summary>
        /// One editor-configured ring: the joint to circle, how far out each point sits, how many
        /// points to make and the starting angle.
        /// </summary>
        [Serializable]
        public class AroundDirective
        {
            [via.attribute.BrowsableAttribute(false)]
            [via.attribute.IgnoreDataMember]
            public static readonly string[] JointNames = HumanJoint.Name.All;

            [via.attribute.DataMember]
            [via.attribute.TextEnumSelector("JointNames")]
            public string JointName;

            public float Range;
            public float Distance;
            public float CountOfDivides;
            public float AngleInitialOffset;
        }

        /// <summary>
        /// Builds a new list on every call from beacons of the given type, in holder order. The
        /// list is empty when none match.
        /// </summary>
        public List<AIActionPointBeacon> findBeacons(AIActionPointBeacon.Type type)
        {
            List<AIActionPointBeacon> FoundBeacons = new List<AIActionPointBeacon>();

            foreach(var beacon in Beacons)
            {
                if( beacon is AIActionPointBeacon)
                {
                    var apBeacon = beacon as AIActionPointBeacon;
                    if (apBeacon.type == type)
                    {
                        FoundBeacons.Add(apBeacon);
                    }
                }
            }

            return FoundBeacons;
        }

        protected override void doAwake()
        {
            base.doAwake();

            foreach(var directive in aroundDirective)
            {
                // Worked example: CountOfDivides 4 with AngleInitialOffset 10 gives a spacing of
                // 90 and angles 10, 100, 190 and 280. The count is a float and the loop runs while
                // index is below it, so 2.5 makes three beacons at 144-degree spacing.
                float calcAngleRange = 360.0f / directive.CountOfDivides;

                for (int index = 0; index < directive.CountOfDivides; ++index)
                {
                    // This GameObject is both owner and user, so the beacon belongs to and is
                    // measured against this same object.
                    var newBeacon = AIChildBeacon.create<AIActionPointBeacon>(GameObject, GameObject);
                    newBeacon.setup(AIActionPointBeacon.Type.TargetPoint, GameObject, GameObject.Transform.getJointByName(directive.JointName),
                        directive.Distance, directive.AngleInitialOffset + (calcAngleRange * index));

                    addBeacon(newBeacon);
                }
            }
        }
    }
}
