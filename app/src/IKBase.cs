/*
 * Abstract base for the IK solver components: subclasses expose the root, middle and effector
 * joints and implement calc, and callers set Target, Transition and EffectorRotationType before
 * calling calc.
 */
using System;
using via;
using via.attribute;
using via.motion;

namespace app
{
	public abstract class IKBase : DoomsBehavior
	{
		public float TotalLength = 0;
		public float Transition = 0;
		public Transform Target = null;

		public EffectorRotation EffectorRotationType = EffectorRotation.Default;

		#region Abstract
		public abstract Joint JointRoot {get;}
		public abstract Joint JointMiddle {get;}
		public abstract Joint JointEffector {get;}
		public abstract void calc();
		#endregion

		#region Enum
		public enum EffectorRotation
		{
			/// <summary>
			/// Default and KeepWorldRotation share the value 0, so they compare equal.
			/// </summary>
			Default = 0,
			KeepWorldRotation = 0,
			KeepLocalRotation = 1,
			UseTargetRotation = 2
		}
		#endregion
	}
}
