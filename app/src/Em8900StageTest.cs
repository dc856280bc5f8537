/*
 * Moves two joints sideways at run time. awake stores the rest local positions of joints "_02" and
 * "_03". Each update sets each joint to its rest position plus its public X offset, so offsets
 * never add up: with rest x 1.5 and LeftOffset 0.25, joint "_02" stays at 1.75.
 */
using via;
using via.attribute;
using via.motion;
using app.Em8900.Goal;

namespace app {
	public class Em8900StageTest : Behavior {
		public float LeftOffset;
		public float RightOffset;

		private via.vec3 LeftLocalPos;
		private via.vec3 RightLocalPos;

		public override void awake() {
			base.awake();
			this.LeftLocalPos = GameObject.Transform.getJointByName("_02").LocalPosition;
			this.RightLocalPos = GameObject.Transform.getJointByName("_03").LocalPosition;
		}
		public override void update() {
			base.update();

			Joint LeftUpperJoint = GameObject.Transform.getJointByName("_02");
			LeftUpperJoint.LocalPosition = this.LeftLocalPos + new via.vec3(this.LeftOffset, 0, 0);
			Joint RightUpperJoint = GameObject.Transform.getJointByName("_03");
			RightUpperJoint.LocalPosition = this.RightLocalPos + new via.vec3(this.RightOffset, 0, 0);
		}

	}
}
