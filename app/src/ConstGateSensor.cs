/*
 * Each lateUpdate copies the target's world position and rotation onto this object, resolving the
 * target through update only while it is null.
 */
using via;
using via.render;
using via.attribute;

namespace app
{
	public class ConstGateSensor : Behavior
	{
		public ObjectSet ConstTarget = new ObjectSet();

		public override void lateUpdate ()
		{
			setupTarget();
		}

		void setupTarget()
		{
			if( ConstTarget.obj == null )
			{
				ConstTarget.update();
			}

			if( ConstTarget.obj != null  )
			{
				GameObject.Transform.Position = ConstTarget.obj.Transform.Position;
				GameObject.Transform.Rotation = ConstTarget.obj.Transform.Rotation;

			}
		}
	}
}
