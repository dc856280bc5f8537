/*
 * Every frame, while an EnvCullingController instance exists, this requests a culling cut and
 * switches that controller's environment culling off, so culling stays disabled.
 */
using via;
using via.attribute;
using app;

namespace app
{ 
	public class DebugEnvCullingDiseble : via.Behavior
	{
        public override void update()
        {
            if(SingletonBehavior<EnvCullingController>.Instance != null )
            {
                EnvCullingController.requestCullingCut();
                SingletonBehavior<EnvCullingController>.Instance.EnableEnvCulling = false;
            }
        }
	}
}
