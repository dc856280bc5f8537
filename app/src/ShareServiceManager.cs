/*
 * A singleton behaviour whose awake only runs the base setup.
 */
using via;

namespace app {
	public class ShareServiceManager : SingletonBehavior<ShareServiceManager>	{
		protected override void doAwake() {
			base.doAwake();
		}
	}
}
