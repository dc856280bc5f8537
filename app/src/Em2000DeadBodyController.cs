/*
 * Em2000 dead body that skips the base pose and mesh copy. On start it breaks its MotionDestruct,
 * when present, with setBreak(null, 0).
 */
namespace app
{
    public class Em2000DeadBodyController : EnemyDeadbodyController
    {
        private MotionDestruct MotionDestruct;

		protected override void adjustBody()
		{
			//Em2000用 処理をオーバーライドしてなにもしないようにする。
		}

        protected override void doAwake()
        {
            base.doAwake();

            this.MotionDestruct = this.GameObject.getComponent<MotionDestruct>();
        }

        protected override void doStart()
        {
            base.doStart();

			if (this.MotionDestruct)
			{
				this.MotionDestruct.setBreak(null, 0);
			}
        }
    }
}
