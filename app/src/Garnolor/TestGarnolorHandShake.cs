/*
 * On each late update, once the referenced object and its Motion component are found, reads the
 * world matrix of one named joint from the motion layer at index 3 and takes its position; a
 * missing target or Motion ends the frame early.
 */
using via;
using via.motion;

namespace app.Garnolor
{
	public class TestGarnolorHandShake
		: DoomsUpdater
	{
		public GameObjectRef Target;

		protected override void doLateUpdate()
		{
			base.doLateUpdate();

			if (Target.Target == null)
			{
				return;
			}

			Motion motion = Target.Target.getComponent<Motion>();
			if (motion == null)
			{
				return;
			}

            int index = motion.getJointIndexByNameHash(str.makeHash("HandAdd_O"));
            mat4 mat = motion.Layer[3].getWorldMatrix(index);

			vec3 pos = MathEx.getPosition(mat);
		}
	}
}
