/*
 * Marks a point at a fixed distance and angle from a joint, for use as an AI target or attack
 * point. setup stores the joint and a joint-local offset. After that, each update reads the
 * joint's current world matrix to recompute position, so the point follows the joint as it moves.
 */
using System;

namespace app.AI
{
    [via.attribute.MenuCategory("Behavior/AI/")]
    public class AIActionPointBeacon : AIChildBeacon
    {
        public enum StatusType
        {
            InActive,
            Active,
            Terminate,
        }

        public enum Type
        {
            TargetPoint,
            AttackPoint,
        }

        public enum Level
        {
            Lowest = 0,
            Middle = 50,
            Highest = 100,
        }

        public float ActiveDistance = 10.0f;
        public float TerminateDistance = 1.0f;

        public bool onlyFront = true;

        public Type type
        {
            get;
            protected set;
        }

        public via.vec3 position
        {
            get;
            protected set;
        }

        public via.vec3 offset
        {
            get;
            private set;
        }

        public via.Joint joint
        {
            get;
            private set;
        }

        public StatusType Status
        {
            get;
            private set;
        }

        /// <summary>
        /// The offset starts as (0, 0, distance) and is rotated by the given angle, converted from
        /// degrees to radians, placed in the middle slot of makeRotationRollPitchYaw. Both setup
        /// and the joint must be in place before the first update runs.
        /// </summary>
        public void setup(Type t,  via.GameObject parent, via.Joint jointObject, float distance, float yaw)
        {
            this.type = t;
            this.joint = jointObject;
            offset = via.vector.transform(new via.vec3(0, 0, distance),
                via.quaternion.makeRotationRollPitchYaw(0, via.math.deg2rad(yaw), 0));
        }

        protected override void update()
        {
            base.update();

            // transformCoord applies the joint's full world matrix, including translation, so the
            // local offset becomes a world position.
            position = via.vector.transformCoord(offset, joint.WorldMatrix);
        }
    }
}
