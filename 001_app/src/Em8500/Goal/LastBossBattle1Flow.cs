namespace app.Em8500.Goal
{
    public class LastBossBattle1Flow : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
        }

        /// <summary>
        /// Returns false on every call.
        /// </summary>
        protected override bool processOwn()
        {
            return false;
        }
    }
}
