/*
 * Registers itself with the credits manager on start and unregisters on destroy, so the manager
 * can find the credits folder under its game object; both calls are skipped when no manager
 * exists.
 */
namespace app
{
    public class CreditsFolderActivator : via.Behavior
    {
        public override void start()
        {
            base.start();
            if (SingletonBehavior<CreditsManager>.Instance != null)
            {
                SingletonBehavior<CreditsManager>.Instance.setActivator(this);
            }
        }

        public override void onDestroy()
        {
            base.onDestroy();
            if (SingletonBehavior<CreditsManager>.Instance != null)
            {
                SingletonBehavior<CreditsManager>.Instance.destroyActivator(this);
            }
        }
    }
}
