/*
 * Each late update, this object copies a joint's position and rotation onto its own local position
 * and rotation. The joint is looked up once at start by name on the target object, and nothing
 * moves if it is not found.
 */
using app;
using via;
using via.attribute;
using via.wwise;

namespace AppE3
{
	[UpdateOrder(20)]
    internal class E3ConstJoint : Behavior
	{
		// ターゲットオブジェクト 
		public GameObjectRef TargetObject;
		
		// ジョイント名
		public string JointName = "";
		Joint _TargetJoint;
		
		public override void start()
		{
			if( TargetObject.Target == null ) return;
            // The lookup happens only here, so changing JointName or the target after start has no
            // effect.
            _TargetJoint = TargetObject.Target.Transform.getJointByName( JointName );
        }

		public override void lateUpdate()
		{
			if( _TargetJoint == null ) return;
			
			this.GameObject.Transform.LocalPosition = _TargetJoint.Position;
			this.GameObject.Transform.LocalRotation = _TargetJoint.Rotation;
		}
    }
}
