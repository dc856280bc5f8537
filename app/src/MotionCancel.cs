/*
 * Turns the object's Motion off while the object is farther than MaxDistance from the main camera,
 * and back on within that distance, checked every update.
 */
using via;
using via.attribute;
using via.motion;

namespace app
{
	//モーションキャンセルコンポーネント
	[UpdateOrder(0)]
	public class MotionCancel : DoomsBehavior
	{
		private Motion Motion;

		public float MaxDistance;

		[IgnoreDataMember, ReadOnly(false)]
		public float MaxDistanceSq;

		[IgnoreDataMember, ReadOnly(false)]
		public Transform TargetTransform;

		protected override void doAwake()
		{
			base.doAwake();
			this.Motion = this.GameObject.getComponent<Motion>();
			this.TargetTransform = SingletonBehavior<CameraManager>.Instance.mainCamera.GameObject.Transform;
			this.MaxDistanceSq = this.MaxDistance * this.MaxDistance;
		}

		protected override void doStart()
		{
		}
		
		public override void update()
		{
			// Only a MaxDistance of zero lands here, since a negative value squares to a positive
			// limit; the Motion is then left as it is.
			if(this.MaxDistanceSq <= 0.0f)
			{
				return;
			}

			var distance = MathEx.lengthSq(this.GameObject.Transform.Position - this.TargetTransform.Position);
			if(distance > this.MaxDistanceSq)
			{
				this.Motion.Enabled = false;
			}
			else
			{
				this.Motion.Enabled = true;
			}
		}
	}
}
