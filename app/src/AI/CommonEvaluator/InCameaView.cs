/*
 * Is true while the target, or a chosen joint on it, is inside the camera view. When the
 * two-argument constructor finds the joint, its position replaces the object's transform position
 * in the test.
 */
using via;
using via.render;

namespace app.AI.CommonEvaluator
{
	//指定したオブジェクトがカメラ内にいるか
	public class InCameaView : ConditionBase
	{
		private GameObject Target = null;
		private Mesh       Mesh   = null;
		private Joint      Joint  = null;

		public InCameaView( GameObject target )
		{
			Target = target;
			Mesh   = target.getComponent<via.render.Mesh>();
		}

		public InCameaView( GameObject target, uint jointHash )
			: this( target )
		{
			Joint = target.Transform.getJointByHash( jointHash );
		}

		protected override bool condition()
		{
			vec3 pos = Target.Transform.Position;

			if( Joint != null )
			{
				pos = Joint.Position;
			}
			return CameraManager.Instance.isInCameraView( pos );
		}
	}
}
