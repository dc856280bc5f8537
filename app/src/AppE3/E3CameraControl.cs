/*
 * Pins a camera to a named joint on another object. start looks the joint up once and sets
 * IsCameraConst only when the joint is found. After that, updateJointConstraint copies the joint's
 * position onto this object and getNeckJointPosition returns it; while no joint is bound, the
 * first does nothing and the second returns the zero vector.
 */
using via;
using via.navigation;

namespace AppE3 {
	public class E3CameraControl : Behavior {
		public GameObjectRef ConstObject;
		public string ConstJointName;

		private via.Joint _constJoint;

		[via.attribute.Hide]
		public bool IsCameraConst;

		public override void awake ()
		{
			base.awake ();
		}

		public override void start ()
		{
			base.start ();
			setupJointConstraint ();
		}

		void setupJointConstraint()
		{
			if( ConstObject.Target != null ){
				_constJoint = ConstObject.Target.Transform.getJointByName (ConstJointName);

				if (_constJoint != null) {
					IsCameraConst = true;
				}
			}
		}

		void updateJointConstraint()
		{
			if (IsCameraConst && _constJoint != null) {
				GameObject.Transform.Position = _constJoint.Position;
			}
		}

		public vec3 getNeckJointPosition()
		{
			if (IsCameraConst && _constJoint != null) {
				return _constJoint.Position;
			}

			return vec3.Zero;
		}

		public override void onDestroy ()
		{
			base.onDestroy ();
		}

		public override void editUpdate ()
		{
			base.editUpdate ();
		}
	}
}
