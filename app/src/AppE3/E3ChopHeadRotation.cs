/*
 * Spins the Neck joint of the owning object around a chosen local axis by a fixed step on every
 * late update, after animation has posed the skeleton. On awake, a nullable configuration argument
 * can set whether the behavior is enabled.
 */
using System;
using via;

namespace AppE3
{
    public class E3ChopHeadRotation : Behavior
    {
        public enum Axis
        {
            X, 
            Y, 
            Z
        }

        uint _NeckJointHash = via.str.makeHash("Neck");
        /// <summary>
        /// Maps the inspector enum to a unit axis; vec3.Zero is reached only for a value outside
        /// the three named members.
        /// </summary>
        private vec3 _Axis
        {
            get
            {
                switch( _RotationAxis )
                {
                case Axis.X: return vec3.AxisX;
                case Axis.Y: return vec3.AxisY;
                case Axis.Z: return vec3.AxisZ;
                default: return vec3.Zero;
                }
            }
        }

        /// <summary>
        /// Degrees added per lateUpdate call, not per second, because the step is not scaled by
        /// frame time; e.g. 1.0 at 60 frames a second turns 60 degrees each second.
        /// </summary>
        public float _RotationSpeed = 1.0f;
        public Axis _RotationAxis = Axis.X;

        override public void awake()
        {
            base.start();
            // A null result leaves Enabled as it was; any non-null value sets Enabled.
            bool? noDanmen = NoDanmenScript;
            if (noDanmen != null)
            {
                Enabled = (bool)(NoDanmenScript);
            }
        }
        override public void lateUpdate()
        {
            base.lateUpdate();
            var speed = math.deg2rad(_RotationSpeed);
            var quaternion = via.quaternion.makeRotationAxis(_Axis, speed);

            var joint = GameObject.Transform.getJointByHash(_NeckJointHash);
            if (joint)
            {
                // Multiplying onto the existing local rotation makes the turn build up frame after
                // frame instead of holding one fixed angle.
                joint.LocalRotation *= quaternion;
            }
        }

        private System.Nullable<bool> NoDanmenScript
        {
            get
            {
                string argName = "/Script/AppE3.E3ChopHeadRotation/NoDanmenScript:";
                System.Nullable<bool> defaultvalue = null;
                return E3Config.CheckArgument(argName, defaultvalue);
            }
        }
    }
}
